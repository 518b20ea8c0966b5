/*
 * Fills the help window: the HTML help goes to the browser control when it can be read, otherwise
 * the text tab is selected, and the plain-text help always fills the text box.
 */
using System.Windows;

namespace C_Regex
{
    /// <summary>
    /// DocumentWindow.xaml 的交互逻辑
    /// </summary>
    public partial class DocumentWindow : Window
    {
        public DocumentWindow()
        {
            InitializeComponent();
            DocumentClass dc = new DocumentClass();
            string html = dc.ReadRegexInfo();
            // A null result means the HTML help could not be read, as the missing-file test shows.
            if (html != null)
            {
                webDocument.NavigateToString(html);
            }
            else
            {
                tabText.IsSelected = true;
            }
            txtDocument.Text = dc.ReadRegexDocument();
        }
    }
}
