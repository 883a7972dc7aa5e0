/*
 * Checks CTextHtml's HTML escaping and its file reading and writing in a named encoding.
 */
using System.IO;
using BranoRen.Commons.Common;
using Xunit;

namespace Tests
{
    public class CTextHtmlTests
    {
        [Fact]
        public void HtmlEncodeWritesMarkupSpacesAndLineBreaks()
        {
            // Markup characters become entities, the run of three spaces a single &nbsp;, the
            // blank line "</P><P>" and a single newline "<br>".
            Assert.Equal("&lt;b&gt;&quot;x&quot;&nbsp;y</P><P>z<br>w", CTextHtml.HtmlEncode("<b>\"x\"   y\n\nz\nw"));
        }

        [Fact]
        public void SetTextAndGetTextUseTheNamedEncoding()
        {
            string path = Path.GetTempFileName();
            CTextHtml.SetText(path, "中文", "gb2312");
            // GB2312 stores each of the two characters in 2 bytes with no byte order mark, giving
            // 4.
            Assert.Equal(4, new FileInfo(path).Length);
            Assert.Equal("中文", CTextHtml.GetText(path, "gb2312"));
            File.Delete(path);
            // A file that no longer exists reads as an empty string.
            Assert.Equal("", CTextHtml.GetText(path, "gb2312"));
        }
    }
}
