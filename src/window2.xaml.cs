/*
 * Main WPF window of the regex tester. Clicking a button reads the pattern box, the source text
 * box and the option name of the selected cmbRegexOptions item, then passes them to a shared
 * RegexClass. The result is written into the txtResultString rich text box. Patterns can be filled
 * in from two lists: built-in patterns declared in XAML and user patterns loaded through
 * UserClass. Dialog windows supply replacement text, a URL whose page becomes the source text, or
 * a file search whose result list is shown. The optionValue field is rewritten from the combo box
 * before every regex call.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Input;
using System.Text;

namespace C_Regex
{
    /// <summary>
    /// Window2.xaml 的交互逻辑
    /// </summary>
    public partial class Window2 : Window
    {
        private RegexClass RC;
        /// <summary>
        /// The selected option item's Name is passed to RegexClass's option method, so item names
        /// must spell a RegexOptions member exactly; any other name runs with None.
        /// </summary>
        string optionValue = "None";
        private NetClass nc = null;
        private UserClass uc = null;
        public Window2()
        {
            InitializeComponent();
            RC = new RegexClass();
            nc = new NetClass();
            uc = new UserClass();
            //添加用户自定义正则
            IDictionary<string, string> dict = uc.GetUserRegexExpress();
            ComboBoxItem comboboxNone = new ComboBoxItem();
            // The placeholder item has no Tag, so selecting it clears the pattern box through
            // cbxUserExpress_SelectionChanged.
            comboboxNone.Content = "不选择";
            comboboxNone.Name = "";            
            cbxUserExpress.Items.Add(comboboxNone);
            ComboBoxItem comboBoxItem;
            foreach (KeyValuePair<string, string> j in dict)
            {
                comboBoxItem = new ComboBoxItem();
                comboBoxItem.Content = j.Key;
                // The pattern travels in Tag while the name is shown as Content, matching how
                // cbxUserExpress_SelectionChanged reads it back.
                comboBoxItem.Tag = j.Value;                
                cbxUserExpress.Items.Add(comboBoxItem);
            }
            // The placeholder guarantees at least one item, so index 0 is always selected and the
            // selection handler runs once at startup.
            if (cbxUserExpress.Items.Count > 0)
            {
                cbxUserExpress.SelectedIndex = 0;
            }
 
        }
        #region 正常操作事件

        private void btnRegexSingle_Click(object sender, RoutedEventArgs e)
        {
            ComboBoxItem comboItem = cmbRegexOptions.Items[cmbRegexOptions.SelectedIndex] as ComboBoxItem;
            // Here the option is read before the input check, so a missing selection fails before
            // any prompt is shown.
            optionValue = comboItem.Name;
            if(!CheckInputString(txtRegexExpress.Text,GetTextBoxTextSource(null)))
            {
                return;
            }
            TextRange documentContent = new TextRange(txtResultString.Document.ContentStart, txtResultString.Document.ContentEnd);
            // Single-match output is drawn at size 12 in a near-black brush, replacing any larger
            // pass/fail styling left by btnIsSuccess_Click.
            txtResultString.Foreground = new SolidColorBrush(Color.FromRgb(16, 0, 0));
            txtResultString.FontSize = 12;
            
            // An invalid pattern is told in a MessageBox, as in every handler that runs the pattern.
            try
            {
                // When there is no match the result box becomes empty, because RegexSingleResult
                // returns an empty string.
                documentContent.Text = RC.RegexSingleResult(txtRegexExpress.Text, GetTextBoxTextSource(null), optionValue);
            }
            catch (ArgumentException exc)
            {
                MessageBox.Show(exc.Message, "错误提示");
            }
        }
        private void btnRegexAll_Click(object sender, RoutedEventArgs e)
        {
            if (!CheckInputString(txtRegexExpress.Text,GetTextBoxTextSource(null)))
            { 
                return;
            }
            ComboBoxItem comboItem = cmbRegexOptions.Items[cmbRegexOptions.SelectedIndex] as ComboBoxItem;
            optionValue = comboItem.Name;
            try
            {
           Array   array = RC.RegexAllResult(txtRegexExpress.Text, GetTextBoxTextSource(null), optionValue);
           OutputMatchResult(array);
            }
            catch (ArgumentException exc)
            {
                MessageBox.Show(exc.Message, "错误提示");
            }
        }

        private void btnIsSuccess_Click(object sender, RoutedEventArgs e)
        {
            if(!CheckInputString(txtRegexExpress.Text, GetTextBoxTextSource(null)))
            { 
                return;
            }
            ComboBoxItem comboItem = cmbRegexOptions.Items[cmbRegexOptions.SelectedIndex] as ComboBoxItem;
            optionValue = comboItem.Name;
            bool result;
            try
            {
                result = RC.RegexResultSuccess(txtRegexExpress.Text, GetTextBoxTextSource(null), optionValue);
            }
            catch (ArgumentException exc)
            {
                MessageBox.Show(exc.Message, "错误提示");
                return;
            }
            TextRange documentContent = new TextRange(txtResultString.Document.ContentStart, txtResultString.Document.ContentEnd);
                       
            // The pass/fail message is drawn at size 20 in a colour chosen by the result, and
            // later output handlers reset the size to 12.
            if (result)
            {
                txtResultString.Foreground = new SolidColorBrush(Color.FromRgb(16,88,033));
                txtResultString.FontSize = 20;
                documentContent.Text = "验证通过!";
            }
            else
            {
                txtResultString.Foreground = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                txtResultString.FontSize = 20;
                documentContent.Text = "未通过验证!";
            }
        }

        /// <summary>
        /// Validation used before running the pattern against the source text; it returns false
        /// after showing a prompt.
        /// </summary>
        public bool CheckInputString(string strExpress, string inputString)
        {
            if (string.IsNullOrEmpty(strExpress))
            {
                MessageBox.Show("请填写正则表达式", "提示");
                return false;
            }
            else if (string.IsNullOrEmpty(inputString) || inputString == "\r\n")
            {
                MessageBox.Show("请填写要进行匹配的文本", "提示");
                return false;
            }
            return true;
        }
        #endregion

        private void cmbSystemRegex_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The common patterns are the items declared in window2.xaml, each carrying its pattern in Tag.
            ComboBoxItem item = cmbSystemRegex.Items[cmbSystemRegex.SelectedIndex] as ComboBoxItem;
            // Items without a Tag clear the pattern box.
            if (item.Tag != null)
            {
                txtRegexExpress.Text = item.Tag.ToString();
            }
            else
            {
                if (txtRegexExpress != null)
                {
                    txtRegexExpress.Text = "";
                }
            }

        }

        /// <summary>
        /// Works as both getter and setter: null or empty leaves the source box unchanged and
        /// returns its text, while a non-empty value is written first and then returned.
        /// </summary>
        private string GetTextBoxTextSource(string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                txtSourceText.Text = value;
            }
            return txtSourceText.Text;
        }
        /// <summary>
        /// Shows Match or Group elements one per line using their ToString text, and skips empty
        /// ones. For example, a* on "baa" yields matches "", "aa" and "", and only "aa" is shown.
        /// </summary>
        private void OutputMatchResult(Array array)
        {
            TextRange documentContent = new TextRange(txtResultString.Document.ContentStart, txtResultString.Document.ContentEnd);
            if (array.Length == 0)
            {
                documentContent.Text = "";
                return;
            }
            StringBuilder sbMatchText = new StringBuilder();
            for (int i = 0; i < array.Length; i++)
            {
                if (array.GetValue(i).ToString() != "")
                {
                    sbMatchText.AppendLine(array.GetValue(i).ToString());
                }
            }
            txtResultString.Foreground = new SolidColorBrush(Color.FromRgb(16, 16, 16));
            txtResultString.FontSize = 12;
            documentContent.Text = sbMatchText.ToString(); 
        }
        /// <summary>
        /// Used for file-search results; unlike the Array overload, empty strings are not skipped.
        /// </summary>
        private void OutputMatchResult(List<string> list)
        {
            TextRange documentContent = new TextRange(txtResultString.Document.ContentStart, txtResultString.Document.ContentEnd);
            if (list.Count == 0)
            {
                documentContent.Text = "";
                return;
            }
            StringBuilder sbMatchText = new StringBuilder();
            foreach(string item in list)            
                sbMatchText.AppendLine(item);            
            txtResultString.Foreground = new SolidColorBrush(Color.FromRgb(16, 16, 16));
            txtResultString.FontSize = 12;
            documentContent.Text = sbMatchText.ToString();
        }

        private void btnReplaceText_Click(object sender, RoutedEventArgs e)
        {
            if (!CheckInputString(txtRegexExpress.Text, GetTextBoxTextSource(null)))
            {
                return;
            }
            // The replacement is run only when the dialog ends with DialogResult true. The
            // replacement text is then read from the dialog's text box after it closes.
            ReplaceWindow replaceWindow = new ReplaceWindow();
            replaceWindow.ShowDialog();
            if (replaceWindow.DialogResult == true)
            {
                ComboBoxItem comboItem = cmbRegexOptions.Items[cmbRegexOptions.SelectedIndex] as ComboBoxItem;
                optionValue = comboItem.Name;
                string replaceResult;
                try
                {
                    replaceResult = RC.RegexReplaceText(txtRegexExpress.Text, GetTextBoxTextSource(null), optionValue, replaceWindow.txtReplaceText.Text);
                }
                catch (ArgumentException exc)
                {
                    MessageBox.Show(exc.Message, "错误提示");
                    return;
                }
                TextRange documentContent = new TextRange(txtResultString.Document.ContentStart, txtResultString.Document.ContentEnd);
                txtResultString.Foreground = new SolidColorBrush(Color.FromRgb(16, 16, 16));
                txtResultString.FontSize = 12;
                // Only the result box receives the replaced text; the source box keeps the
                // original input.
                documentContent.Text = replaceResult;
            }
        }

        private void lblHelpDocument_MouseDown(object sender, MouseButtonEventArgs e)
        {
            DocumentWindow documentWindow = new DocumentWindow();
            // Show is non-modal, so each click opens another help window alongside this one.
            documentWindow.Show();    
        }

        private void cbxUserExpress_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {            
            ComboBoxItem comboBoxItem = cbxUserExpress.Items[cbxUserExpress.SelectedIndex] as ComboBoxItem;
            
                txtRegexExpress.Text = comboBoxItem.Tag==null ? "" : comboBoxItem.Tag.ToString();
            
        }

        private void btnClearAllData_Click(object sender, RoutedEventArgs e)
        {
            txtRegexExpress.Clear();
            TextRange documentContent = new TextRange(txtResultString.Document.ContentStart, txtResultString.Document.ContentEnd);
            // Formatting left by earlier results is cleared before the text is emptied.
            documentContent.ClearAllProperties();
            documentContent.Text = "";
            txtSourceText.Text = "";  
        }

        private void btnDownloadHtml_Click(object sender, RoutedEventArgs e)
        {
            DownloadWindow downWindow = new DownloadWindow();
            downWindow.ShowDialog();
            if (downWindow.DialogResult == true)
            {
                try
                {
                    string content = nc.DownloadHtmlPage(downWindow.txtUrl.Text);//获取HTM内容        
                    if (content != null)
                    {
                        // An empty page is not written into the source box, because
                        // GetTextBoxTextSource ignores empty values.
                        GetTextBoxTextSource(content);
                    }
                }
                catch (Exception exc)
                {
                    // All exceptions are caught here, and the full exception text, stack included,
                    // is shown.
                    MessageBox.Show(exc.ToString(), "错误提示");
                }
            }            
        }

        private void btnMatchGroups_Click(object sender, RoutedEventArgs e)
        {
            if (!CheckInputString(txtRegexExpress.Text, GetTextBoxTextSource(null)))
            {
                return;
            }
            ComboBoxItem comboItem = cmbRegexOptions.Items[cmbRegexOptions.SelectedIndex] as ComboBoxItem;
            optionValue = comboItem.Name;
            try
            {
                Array array = RC.MatchGroups(txtRegexExpress.Text, GetTextBoxTextSource(null), optionValue);
                // Only the groups of the first match are listed. Empty groups, such as an optional
                // group that did not take part in the match, are left out by OutputMatchResult.
                OutputMatchResult(array);
            }
            catch (ArgumentException exc)
            {
                MessageBox.Show(exc.Message, "错误提示");
            }
        }

        private void btnFileOperation_Click(object sender, RoutedEventArgs e)
        {
            FileWindow file = new FileWindow();
            // Only the pattern is required, because the text to search comes from files chosen in
            // FileWindow rather than from the source box.
            if (string.IsNullOrEmpty(txtRegexExpress.Text))
            {
                MessageBox.Show("正则表达式不能为空");
                return;
            }
            file.RegexExpress = txtRegexExpress.Text;
            ComboBoxItem comboItem = cmbRegexOptions.Items[cmbRegexOptions.SelectedIndex] as ComboBoxItem;
            // The pattern and the option name are handed to the dialog through properties before
            // ShowDialog, which blocks until it closes.
            file.OptionValue = comboItem.Name;
            if (file.ShowDialog() == true)
            {
                if (file.ResultList != null)
                {
                    // The list is shown only when the dialog returns true and has a ResultList
                    // set.
                    OutputMatchResult(file.ResultList);
                }
            }
        }
    }
}
