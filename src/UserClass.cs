/*
 * Loads user-defined named regex patterns from UserRegex.txt into a dictionary mapping name to
 * pattern. A missing file, or any exception while reading, yields an empty dictionary, so the
 * caller never has to handle a failure. An alternative reader builds the same kind of dictionary
 * from an XML file's root children.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;

namespace C_Regex
{
    public class UserClass
    {
        /// <summary>
        /// 读取用户自定义正则表达式，返回一个字典类型
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.IDictionary<string, string> GetUserRegexExpress()
        {
            string path="UserRegex.txt";           
            if(!System.IO.File.Exists(path))
            {
                return new Dictionary<string, string>();
            }
            try{
                return GetUserRegex(path);
            }
            catch{
                return new Dictionary<string, string>();
            }
        }
        private Dictionary<string, string> GetUserRegex(string filePath)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            // The file is read as UTF-8, one entry per line, with the name and the pattern
            // separated by '#'.
            TextReader trd = new StreamReader(filePath, Encoding.UTF8);            
            string[] array = null;
            while(trd.Peek()>0)
            {
                string s = trd.ReadLine();
                // "Email#\w+@\w+" gives name "Email" and pattern "\w+@\w+". For "A#x#y" only "x"
                // is kept, because pieces after the second '#' are dropped.
                array = s.Split('#');
                // Lines without a '#' are skipped, and the first line with a given name wins over
                // later duplicates.
                if (array.Length > 1 && !dict.ContainsKey(array[0]))
                {
                    dict.Add(array[0], array[1]);
                }
            }
            trd.Dispose();
            trd.Close();
            return dict;
            
        }
        private Dictionary<string, string> GetXmlElement(string xmlPath)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            XmlDocument xmlDocHelper = new XmlDocument();
            xmlDocHelper.Load(xmlPath);
            XmlElement xmlRootElement = xmlDocHelper.DocumentElement;
            XmlNodeList xmlNodeList = xmlRootElement.ChildNodes;
            foreach (XmlNode node in xmlNodeList)
            {
                try
                {
                    // Only child elements with a Title attribute are taken; the pattern is the
                    // value of their first child node.
                    if (node is XmlElement && node.Attributes["Title"] != null)
                    {
                        if (!dict.ContainsKey(node.Attributes["Title"].Value))
                        {
                            dict.Add(node.Attributes["Title"].Value, node.ChildNodes[0].Value);
                        }
                    }
                }
                catch
                {
                    // An element without child nodes throws when its value is read, and is skipped
                    // here instead of aborting the load.
                    continue;
                }
            }
            return dict;
        }

    }
}
