/*
 * Checks CSystem's configuration readers, the XML loader and the four-digit temporary codes. The
 * loader fills the static TableConfig, which is shared by every test in the process.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using BranoRen.Commons.Common;
using Xunit;

namespace Tests
{
    public class CSystemTests
    {
        [Fact]
        public void ConfigValuesComeFromTheProgramsConfig()
        {
            Assert.Equal("hello", CSystem.GetAppConfig("Greeting"));
            Assert.Equal("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0}", CSystem.GetConnString("SqlConnString"));
            // The expected result is the SqlConnString value with its {0} replaced by the path.
            Assert.Equal("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=/data/a.mdb", CSystem.ConnStringAccess("/data/a.mdb"));
        }

        [Fact]
        public void LoadConfigXmlReadsEveryAddElement()
        {
            string path = Path.GetTempFileName();
            // The second add sits inside a group, so add elements are collected at any depth.
            File.WriteAllText(path, "<config><add key=\"a\" value=\"1\"/><group><add key=\"b\" value=\"2\"/></group></config>");
            Hashtable table = CSystem.LoadConfigXml(path);
            Assert.Equal(2, table.Count);
            // LoadConfigXml also stores its table in the static TableConfig that GetTableValue
            // reads; a missing key gives null.
            Assert.Same(table, CSystem.TableConfig);
            Assert.Equal("2", CSystem.GetTableValue("b"));
            Assert.Null(CSystem.GetTableValue("c"));

            File.WriteAllText(path, "<config/>");
            // A file with no add elements and a missing file both give null.
            Assert.Null(CSystem.LoadConfigXml(path));
            File.Delete(path);
            Assert.Null(CSystem.LoadConfigXml(path));
        }

        [Fact]
        public void GetTempcodeNeverRepeats()
        {
            string[] codes = Enumerable.Range(0, 200).Select(i => CSystem.GetTempcode).ToArray();
            Assert.Equal(codes.Length, codes.Distinct().Count());
            Assert.All(codes, c => Assert.InRange(int.Parse(c), 0, 9999));
            // 10001 reads are one more than the 10000 codes from 0 to 9999, and the one-minute
            // wait checks that reading past them still returns.
            Task<int> all = Task.Run(() => Enumerable.Range(0, 10001).Count(i => CSystem.GetTempcode != null));
            Assert.True(all.Wait(TimeSpan.FromMinutes(1)));
        }
    }
}
