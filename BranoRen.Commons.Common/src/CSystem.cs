/*
 * Static access to configuration and a process-wide temporary code. AppSettings and connection
 * strings come from the application config. LoadConfigXml reads key and value pairs from a
 * separate XML file into a shared Hashtable, which TableConfig and GetTableValue then read. That
 * table is null until LoadConfigXml runs, so lookups before then return null.
 */
using System;
using System.Configuration;
using System.Collections;
using System.Xml;
using System.IO;
using System.Runtime.CompilerServices;

namespace BranoRen.Commons.Common
{
    /// <summary>
    /// 系统工具消息
    /// </summary>
    public class CSystem
    {
        /// <summary>
        /// Replaced on every LoadConfigXml call, even one that fails partway or returns null.
        /// </summary>
        private static Hashtable m_XmlTable;

        public static Hashtable TableConfig
        {
            get { return m_XmlTable; }
        }

        /// <summary>
        /// Records every code already handed out, so a code is not repeated until the list is
        /// cleared.
        /// </summary>
        private static ArrayList m_numList = new ArrayList();
        /// <summary>
        /// 系统通讯临时号码
        /// </summary>
        public static string GetTempcode
        {
            // Synchronized makes concurrent callers take turns, since the getter reads and changes
            // the shared list.
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                Random rd = new Random();
                // Once all 10000 possible codes are used the list empties, so codes can repeat
                // after that point.
                if (m_numList.Count >= 10000) m_numList.Clear();
                int num = rd.Next(10000);
                // Redraws until an unused number appears; with 9999 codes taken it keeps drawing
                // until it hits the last free one. Codes are not zero-padded, so 42 returns "42".
                while (m_numList.Contains(num))
                {
                    num = rd.Next(10000);
                }
                m_numList.Add(num);
                return num.ToString();
            }
        }
        /// <summary>
        /// 获取配置文件项
        /// </summary>
        public static string GetAppConfig(string key)
        {
            // Returns null when the key is missing.
            return ConfigurationManager.AppSettings[key];
        }
        /// <summary>
        /// 读取conn_String的连接字符串
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetConnString(string key)
        {
            // A missing key throws NullReferenceException, because the indexer gives null before
            // ToString.
            return System.Configuration.ConfigurationManager.ConnectionStrings[key].ToString();
        }
        /// <summary>
        /// 根据数据库存放路径形参
        /// </summary>
        /// <returns></returns>
        public static string ConnStringAccess(string path)
        {
            string tpConn_String = GetConnString("SqlConnString");
            // The stored connection string is used as a format template, so each {0} in it is
            // replaced by the given path.
            return string.Format(tpConn_String, path);
        }

        /// <summary>
        /// 载入配置文件
        /// </summary>
        /// <param name="Path"></param>
        /// <returns></returns>
        public static Hashtable LoadConfigXml(string Path)
        {
            try
            {

                //加载XML资源
                XmlDocument doc = new XmlDocument();

                //加载资源不使用缓存
                using (XmlTextReader read = new XmlTextReader(Path))
                {
                    // Whitespace nodes are dropped, and the null resolver means no external DTDs
                    // or entities are fetched.
                    read.WhitespaceHandling = WhitespaceHandling.None;
                    read.XmlResolver = null;
                    doc.Load(read);
                }

                //读取所有节点 得到集合
                XmlNodeList nodeList = doc.GetElementsByTagName("add");

                // The old table is replaced before parsing, so a failure below leaves only the
                // entries added before the error.
                m_XmlTable = new Hashtable();


                for (int index = 0; index < nodeList.Count; index++)
                {

                    // Every add element anywhere in the file is read. A duplicate key, or a
                    // missing key or value attribute, throws, and the catch turns that into a null
                    // result.
                    m_XmlTable.Add(nodeList[index].Attributes["key"].Value, nodeList[index].Attributes["value"].Value);

                }
                // A file with no add elements returns null, although m_XmlTable is left as an
                // empty table.
                if (m_XmlTable.Count > 0) return m_XmlTable;
                return null;
            }
            catch { return null; }
        }

        /// <summary>
        /// 读取配置文件中的与XML匹配ＩＤ的结果
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetTableValue(string key)
        {

            // Returns null both before any table is loaded and when the key is absent.
            if (m_XmlTable != null && m_XmlTable[key] != null) return m_XmlTable[key].ToString();
            else return null;
        }
    }     

}
