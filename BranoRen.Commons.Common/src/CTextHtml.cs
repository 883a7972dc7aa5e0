/*
 * Text helpers for HTML: a small encoder that escapes a few symbols and turns line breaks into
 * tags, plus reading and writing whole files in a named encoding.
 */
using System;
using System.Text;
using System.IO;

namespace BranoRen.Commons.Common
{
    public class CTextHtml
    {
        /// <summary>
        /// 编码,输出Html文件不将符号进行HTML编码。
        /// </summary>
        /// <param name="strContent">文本内容</param>
        /// <returns></returns>
        public static string HtmlEncode(string strContent)
        {
            // Only angle brackets, runs of three spaces and double quotes are escaped; an
            // ampersand stays as it is. A null string throws.
            strContent = strContent.Replace(">", "&gt;");
            strContent = strContent.Replace("<", "&lt;");
            // Each run of exactly three spaces becomes a single &nbsp;, and shorter runs are kept.
            strContent = strContent.Replace("   ", "&nbsp;");
            strContent = strContent.Replace("\"", "&quot;");
            // The double newline is replaced before the single newline, so "a\n\nb" becomes
            // "a</P><P>b" instead of two <br> tags.
            strContent = strContent.Replace("\n\n", "</P><P>");
            // Each CRLF becomes two BR tags, so "a\r\n\r\nb" becomes "a<BR><BR><BR><BR>b"; the \r
            // between the two \n prevents the paragraph rule above from matching.
            strContent = strContent.Replace("\r\n", "<BR><BR>");
            strContent = strContent.Replace("\n", "<br>");

            return strContent;
        }
        /// <summary>
        ///  读取Html层
        /// </summary>
        /// <param name="_path"></param>
        /// <param name="_encoding"></param>
        /// <returns></returns>
        public static string GetText(string _path, string _encoding)
        {
            // An unknown encoding name throws here, outside the try, but a missing or unreadable
            // file returns the empty string.
            System.Text.Encoding encoding = System.Text.Encoding.GetEncoding(_encoding);
            StreamReader sr = null;
            string html = "";
            try
            {
                sr = new StreamReader(_path, encoding);
                html = sr.ReadToEnd();
                sr.Close();
                return html;
            }
            catch
            {
                if (sr != null) sr.Close();
                return System.String.Empty;
            }
        }
        /// <summary>
        /// 写入Html层
        /// </summary>
        /// <param name="url"></param>
        /// <param name="_content"></param>
        /// <param name="_encoding"></param>
        public static void SetText(string url, string _content, string _encoding)
        {
            System.Text.Encoding encoding = System.Text.Encoding.GetEncoding(_encoding);

            // Creates the file or overwrites all of its current content.
            File.WriteAllText(url, _content, encoding);
        }
    }
}
