/*
 * Scans the files in one directory for regex matches. Files are filtered by extension, each file
 * is read whole as text, and its content goes through RegexClass.RegexAllResult with the given
 * pattern and option name. The text of every match from every file is gathered into one list, in
 * file order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace C_Regex
{
    public class FileClass
    {
        /// <summary>
        /// 匹配目录中的文本文件
        /// </summary>
        /// <param name="extension">文件后缀数组</param>
        /// <param name="directory">文件目录</param>
        /// <param name="express">匹配正则表达式</param>
        /// <param name="replace">替换为匹配后字符</param>
        /// <param name="isReplace">如果true则不输出匹配结果,否则输出结果</param>
        /// <returns>返回匹配结果</returns>
        public static List<string> MatchTextFile(string[] extension, string replace, string directory, bool isReplace,string express,string optionValue)
        {
            List<string> list = new List<string>();
            DirectoryInfo dirInfo = new DirectoryInfo(directory);
            // GetFiles lists only the top level of the directory, so files in subfolders are never
            // searched.
            FileInfo[] files = dirInfo.GetFiles();            
            RegexClass rc = new RegexClass();
            string content = string.Empty;
            foreach (FileInfo fInfo in files)
            {
                //列出符合扩展名的文件
                if (!(extension.Length <= 0 || extension.Contains(fInfo.Extension.TrimStart('.'))))
                {
                    continue;
                }

                using (StreamReader sReader = fInfo.OpenText())
                {
                    content = sReader.ReadToEnd();
                    //如果没选择替换方式,那么就是匹配符合条件的进行装入集合中
                    if (!isReplace)
                    {
                        System.Array array = rc.RegexAllResult(express, content,optionValue);
                        for (int i = 0; i < array.Length; i++)
                        {
                            // Each element is a Match, whose ToString yields the matched text.
                            list.Add(array.GetValue(i).ToString());
                        }
                    }
                }
            }
            return list;           
        }
        
    }
}
