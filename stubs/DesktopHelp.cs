// Stand-in for the host program's add-in helper (namespace DesktopHelp): reads the add-in's XML
// configuration beside the application, resolves files and hands messages to the application.
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Xml.Linq;
using GeoStarDesktop6;

namespace DesktopHelp
{
    public class CDesktopHelp
    {
        public IApplication m_App;
        private readonly XElement m_Config;

        /// <summary>
        /// Loads the configuration file named addinName + ".xml" in the application's folder.
        /// </summary>
        public CDesktopHelp(IApplication app, string addinName)
        {
            m_App = app;
            m_Config = XDocument.Load(AbsoluteFile(addinName + ".xml")).Root;
        }

        /// <summary>
        /// The element at a key such as "A\B\C", a path of elements under the root; null when absent.
        /// </summary>
        private XElement Find(string key)
        {
            XElement vElement = m_Config;
            foreach (string vName in key.Split('\\'))
            {
                vElement = vElement.Element(vName);
                if (vElement == null) return null;
            }
            return vElement;
        }

        public T ReadAddinValue<T>(string key, T defaultValue)
        {
            XElement vElement = Find(key);
            if (vElement == null) return defaultValue;
            if (typeof(T).IsEnum) return (T)Enum.Parse(typeof(T), vElement.Value.Trim());
            return (T)Convert.ChangeType(vElement.Value, typeof(T), CultureInfo.InvariantCulture);
        }

        public IList EnumAddinConfigChild(string key)
        {
            XElement vElement = Find(key);
            if (vElement == null) return null;
            ListClass vNames = new ListClass();
            foreach (XElement vChild in vElement.Elements())
            {
                vNames.Add(vChild.Name.LocalName);
            }
            return vNames;
        }

        public string AbsoluteFile(string path)
        {
            if (Path.IsPathRooted(path)) return path;
            return Path.Combine(Path.GetDirectoryName(m_App.ApplicationPath), path);
        }

        public Image GetImage(object file)
        {
            return Image.FromFile((string)file);
        }

        public void SendMessage(geoEventTypeConstants type, string target, object value)
        {
            ((ApplicationClass)m_App).Messages.Add(new SentMessage { Type = type, Target = target, Value = value });
        }
    }
}
