/*
 * A dialog that runs a regex over the text files of one folder. The caller sets RegexExpress and
 * OptionValue before showing it. OK first checks that the folder exists. It then splits the
 * extension list and stores the FileClass matches in ResultList. The dialog closes with a true
 * result only when all of this succeeds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;

namespace C_Regex
{
    /// <summary>
    /// FileWindow.xaml 的交互逻辑
    /// </summary>
    public partial class FileWindow : Window
    {
        public string RegexExpress { get; set; }
        public string OptionValue { get; set; }
        public List<string> ResultList { get; set; }
        public FileWindow()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(txtDirectory.Text) || !Directory.Exists(txtDirectory.Text))
            {
                MessageBox.Show("文件目录不存在", "错误提示");
                return;
            }
            // Splits at commas, drops empty pieces and trims the rest, so "txt, ,log" gives
            // {"txt","log"}; an empty list matches every file in the folder, as the FileClass
            // tests show.
            string[] extension = Array.ConvertAll(txtExtension.Text.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries), s => s.Trim());
            try
            {
                ResultList = FileClass.MatchTextFile(extension, "", txtDirectory.Text, false, RegexExpress, OptionValue);
            }
            catch (ArgumentException exc)
            {
                // An invalid pattern raises ArgumentException; the dialog stays open and
                // ResultList is left unchanged.
                MessageBox.Show(exc.Message, "错误提示");
                return;
            }
            DialogResult = true;
        }
    }
}
