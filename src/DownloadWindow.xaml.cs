/*
 * A dialog whose OK button sets DialogResult to true, which closes it and makes ShowDialog return
 * true.
 */
using System.Windows;

namespace C_Regex
{
    /// <summary>
    /// DownloadWindow.xaml 的交互逻辑
    /// </summary>
    public partial class DownloadWindow : Window
    {
        public DownloadWindow()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
