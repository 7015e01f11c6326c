/*
 * Class_Log appends messages to a text log, optionally under a header with the date, the time, or
 * the time since start. Class我的配制 keeps string settings in a dictionary seeded with two directory
 * defaults. Its constructor then overlays values read from an XML file in the startup directory,
 * or writes the defaults out if that file is absent. Errors while loading or saving settings are
 * written through Class_Log instead of being thrown.
 */
using System;
using System.IO;
using System.Windows;
using System.Collections.Generic;
using Forms = System.Windows.Forms;
using System.Xml.Linq;

namespace 类 
{
    public class Class_Log
    {
        /// <summary>
        /// This is a relative path, resolved against the current directory at each write, so
        /// changing the current directory changes where the log goes.
        /// </summary>
        private static String Cy保存文件名 = "Log.txt";
        /// <summary>
        /// This is captured when the type is initialized, and 运行时间 measures from that moment.
        /// </summary>
        private static DateTime Cy运行时间 = DateTime.Now;
        public enum 时间格式
        {
            无,
            日期与时间,
            日期,
            时间,
            运行时间
        }

        public static void Add(String 消息)
        {
            // Append mode opens and closes the file on every call, so each message is on disk once
            // Add returns.
            using (StreamWriter sw = new StreamWriter(Cy保存文件名, true))
            {
                sw.WriteLine(消息);
            }
        }
        public static void Add(String[] 消息组)
        {
            // Each element gets its own "\n" and WriteLine adds another line end, so {"a","b"} is
            // written as "a\nb\n" plus a newline, leaving a blank line.
            String 消息="";
            foreach(String s in 消息组)
            {
                消息 += s +"\n";
            }
            Add(消息);
        }
        public static void Add(String 消息, 时间格式 时间)
        {
            String 头;
            // 无, and any value not listed, falls to default and gives an empty header.
            switch (时间)
            {
                case 时间格式.日期与时间:
                    头 = DateTime.Now.ToString();
                    break;
                case 时间格式.日期:
                    头 = DateTime.Now.ToShortDateString();
                    break;
                case 时间格式.时间:
                    头 = DateTime.Now.ToLongTimeString();
                    break;
                case 时间格式.运行时间:
                    // "T" is TimeSpan's constant format (as "c"), e.g. 运行时间【00:01:05.5000000】.
                    头 = DateTime.Now.ToString() + " 运行时间【" +  (DateTime.Now - Cy运行时间).ToString("T") + "】" ;
                    break;
                default:
                    头 = "";
                    break;
            }

            // With no header the message is written alone; otherwise the header goes on its own
            // line above it.
            if (头 == "")
            {
                Add(消息);
            }
            else
            {
                Add(头 + "\n" + 消息);
            }
        }
        public static void Add(String[] 消息组, 时间格式 时间)
        {
            String 消息 = "";
            foreach (String s in 消息组)
            {
                消息 += s + "\n";
            }
            Add(消息, 时间);
        }


    }

    public class Class我的配制
    {

        private Dictionary<String, String> m_配制;

        private String[] m_目录名 = new String[] { "程序目录", "保存属性目录" };
        /// <summary>
        /// The defaults are taken from the current directory when the object is built, pairing
        /// index for index with m_目录名.
        /// </summary>
        private String[] m_默认值 = new String[] { System.Environment.CurrentDirectory, System.Environment.CurrentDirectory + "\\Data" };
        private String m_文件名 = "Data.cfg";

        /// <summary>
        /// This relies on the key being present. 重置配制 adds it, but a dictionary assigned through 配制
        /// without it makes get throw KeyNotFoundException.
        /// </summary>
        public String 程序目录
        {
            get { return m_配制[m_目录名[0]]; }
            set { m_配制[m_目录名[0]] = value; }
        }
        public String 保存属性目录
        {
            get { return m_配制[m_目录名[1]]; }
            set { m_配制[m_目录名[1]] = value; }
        }


        public Dictionary<String, String> 配制
        {
            get { return m_配制; }
            set { m_配制 = value; }
        }

        public String 试读取(String key)
        {
            String value;
            // A missing key is stored as "" while value stays null, so the first call for a new
            // key returns null and later calls return "".
            if (!m_配制.TryGetValue(key, out value))
                m_配制.Add(key, "");
            return value;
        }
        public void 试保存(String key,String value)
        {
            
            if (!m_配制.ContainsKey(key))
                m_配制.Add(key, value);
            else
                m_配制[key] = value;
        }
        public Class我的配制()
        {
            m_文件名 = m_默认值[0] + "\\" + m_文件名;
            // The defaults go in before the file is read, so keys the file lacks keep their
            // default values.
            重置配制();
            if (!System.IO.File.Exists(m_文件名))
            {
                    Do创建();
            }
            else
            {
                try
                {
                    // Each child of the root becomes a key by element name, with its text as the
                    // value. A repeated name keeps the last value, and a parse error keeps
                    // whatever was read so far.
                    foreach (XElement Part in XElement.Load(m_文件名).Elements())
                    {
                        配制[Part.Name.ToString()] = Part.Value;
                    }
                }
                catch (Exception e)
                {
                    Class_Log.Add("读取配制错误：" + e.Message);
                }
            }

        }

        public void 保存配制()
        {
            XDocument xml = new XDocument(new XComment("窗体参数保存"));
            xml.Add(new XElement("configuration"));
            XElement element_xml = xml.Root;

            foreach(KeyValuePair<String,String> kv  in m_配制)
            {
                // SetElementValue adds or replaces a child named by the key. Keys must be valid
                // XML names, and this loop is outside the try, so a bad key throws to the caller.
                element_xml.SetElementValue(kv.Key, kv.Value);
            }
          
            try
            {
                xml.Save(m_文件名);
            }
            catch (Exception e)
            {
                Class_Log.Add("保存配制文件失败:" + e.Message);
            }

        }

        public void 重置配制()
        {
            // A fresh dictionary replaces the old one, dropping every key except the two directory
            // defaults.
            m_配制 = new Dictionary<string, string>();
            for (Int32 i = 0;i<m_目录名.Length;++i)
            {
                m_配制.Add(m_目录名[i], m_默认值[i]);
            }
        }




        void Do创建()
        {


            保存配制();

        }


    }

}
