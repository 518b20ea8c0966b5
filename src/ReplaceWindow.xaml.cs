/*
 * A dialog whose OK button sets DialogResult to true, which closes it and makes ShowDialog return
 * true.
 */
using System.Windows;

namespace C_Regex
{
    /// <summary>
    /// ReplaceWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ReplaceWindow : Window
    {
        public ReplaceWindow()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
