/*
 * Downloads a web page and returns its body as a string, decoding the bytes as GB2312 whatever
 * charset the page declares.
 */
using System;
using System.Text;
using System.Net;
using System.IO;

namespace C_Regex
{
    public class NetClass
    {
        public string DownloadHtmlPage(string url)
        {
            try
            {
                WebRequest wq = WebRequest.Create(url);
                HttpWebResponse wr = (HttpWebResponse)wq.GetResponse();
                using (Stream sm = wr.GetResponseStream()) 
                {
                    using (StreamReader sr = new StreamReader(sm, Encoding.GetEncoding("gb2312"))) 
                    {
                        return  sr.ReadToEnd();
                    }   
                }
            }
            catch(Exception e)
            {
                // Any failure is rethrown as a plain Exception whose message is the full text of
                // the original, type and stack included.
                throw new Exception(e.ToString());
            }
        }
    }
}
