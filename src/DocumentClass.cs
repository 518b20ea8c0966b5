/*
 * Reads the regex help text from disk in two forms. The HTML copy comes from a path two
 * directories above the current working directory and is null when that file is absent. The
 * plain-text copy comes from RegexExpress.txt in the working directory, with a fixed Chinese
 * notice returned when it is absent.
 */
using System.Text;
using System.IO;

namespace C_Regex
{
    public class DocumentClass
    {
        /// <summary>
        /// 读取Html版本的文档说明
        /// </summary>
        /// <returns></returns>
        public string ReadRegexInfo( )
        {
            // The relative path resolves against the process's current directory, so whether the
            // file is found depends on where the program is started from.
            if (!File.Exists("../../RegexDocument.html"))
                return null;
            return File.ReadAllText("../../RegexDocument.html", Encoding.UTF8);
        }


        /// <summary>
        /// 读取记事本版的文档说明
        /// </summary>
        /// <returns></returns>
        public string ReadRegexDocument()
        {
            string path = "RegexExpress.txt";
            if (File.Exists(path))
            {
                FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);//以只读的方式打开文本文件。
                StreamReader sr = new StreamReader(fs);
                string content = sr.ReadToEnd();
                sr.Dispose();
                fs.Dispose();
                sr.Close();
                fs.Close();
                return content;
            }
            return "文档丢失";
            
        }
        
    }

    

}
