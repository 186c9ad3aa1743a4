/*
 * Static helpers that convert objects to strings, find the folder of the assembly holding this
 * class, read values from app.xml in that folder, split comma lists and test file size.
 * GetValueByXmlNode depends on MainPath, and GetXmlValue depends on GetValueByXmlNode. As a
 * result, each XML read loads the file from disk again.
 */
using System;
using System.Reflection;
using System.Xml;

namespace basemap
{
    public class PublicFunction
    {



     
        /// <summary>
        /// object转换为字符串
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string getString(object obj)
        {
            // Null gives an empty string instead of throwing.
            if (obj == null)
            {
                return "";
            }
            else
            {
                return obj.ToString();
            }
        }
        //获取Assemble对象
        public static Assembly CurAssembly
        {
            // An instance is created only to reach its assembly.
            get { return new PublicFunction().GetType().Assembly; }
        }

        //程序完整路径（包含文件名）
        public static string Location
        {
            get { return CurAssembly.Location; }
        }

        //路径目录
        public static string MainPath
        {
            get
            {
                string exepath = Location;
                // Cuts at the last backslash, so C:\app\bin\basemap.dll becomes C:\app\bin. A
                // location with no backslash makes LastIndexOf return -1, and Substring throws.
                return exepath.Substring(0, exepath.LastIndexOf("\\"));
            }
        }
        /// <summary>
        /// 通过文件流读取xml文件中的值
        /// </summary>
        /// <param name="XmlNodeName">节点名称</param>
        /// <returns>返回值</returns>
        public static string GetValueByXmlNode(string XmlNodeName)
        {

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(MainPath + "\\app.xml");

            XmlElement root = xmlDoc.DocumentElement;
            // The name is evaluated as an XPath relative to the root element. A missing node gives
            // null, and reading InnerText then throws.
            XmlNode xmln = root.SelectSingleNode(XmlNodeName);
            return xmln.InnerText;
        }
        /// <summary>
        /// 获取xml文件中的值并且转换成数组值
        /// </summary>
        /// <param name="XmlNodeName">节点名称</param>
        /// <returns>返回值类型为数组</returns>
        public static string[] GetXmlValue(string XmlNodeName)
        {
            // Node text "a,,b," yields {"a","b"}. Spaces around items are kept.
            string value = GetValueByXmlNode(XmlNodeName);
            //返回值都要以：逗号 来分隔并且去除数组中的空值

            string[] reList = value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            return reList;
        }
        /// <summary>
        /// 用逗号分割字符串变为数组
        /// </summary>
        /// <param name="XmlNodeName"></param>
        /// <returns></returns>
        public static string[] GetStringValue(string XmlNodeName)
        {

            string[] reList = new string[] { };
            // Null or empty input returns an empty array rather than throwing.
            if (!string.IsNullOrEmpty(XmlNodeName))
            {
                reList = XmlNodeName.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            }
            return reList;
        }


        /// <summary>
        /// 判断文件是否超过3M
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool FileMaxSize(string path)
        {
            System.IO.FileInfo fi = new System.IO.FileInfo(path);
            // The limit is 3 × 1024 × 1024 = 3,145,728 bytes, and a file of exactly that size
            // returns false. Reading Length throws if the file does not exist.
            if (fi.Length > 1024 * 1024 * 3)
            {
                return true;
            }
            else
            {
                return false;
            }


        }





    }
}
