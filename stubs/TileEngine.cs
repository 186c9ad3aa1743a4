// Stand-in for the host's tile engine: its operators (SOAENGINELib), tile pyramids
// (GeoPyramidLib), tile provider interfaces (GeoGlobeDataManager), the tile cache
// (GeoGlobeTileProviderLib) and the web base map provider (GeoGlobeBaseMapProviderLib).
// Nothing is downloaded: a cache holds no tiles, and committing it writes its file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using GeoGlobeDataManager;
using SOAENGINELib;

namespace SOAENGINELib
{
    public interface IGDSOperator
    {
        void SetValue(string name, object value);
        bool Excute();
    }

    /// <summary>
    /// Keeps the values an operator is given and whether its last run succeeded.
    /// </summary>
    public abstract class GDSOperator : IGDSOperator
    {
        private readonly Dictionary<string, object> m_Values = new Dictionary<string, object>();

        public bool Executed { get; private set; }

        public void SetValue(string name, object value)
        {
            m_Values[name] = value;
        }

        public bool Excute()
        {
            Executed = Run();
            return Executed;
        }

        protected object Value(string name)
        {
            object vValue;
            m_Values.TryGetValue(name, out vValue);
            return vValue;
        }

        protected abstract bool Run();
    }
}

namespace GeoPyramidLib
{
    public interface IPyramid
    {
    }

    public interface GeoMultiPyramid : IPyramid
    {
    }

    public interface IGeoMultiPyramid
    {
        void ImportFromString(string text);
    }

    public class GeoMultiPyramidClass : GeoMultiPyramid, IGeoMultiPyramid
    {
        public string Text { get; private set; }

        public void ImportFromString(string text)
        {
            Text = text;
        }
    }
}

namespace GeoGlobeDataManager
{
    public interface ITileProvider
    {
    }

    public interface ITileProviderTransaction
    {
        void CommitChanges();
    }

    public interface ITileProviderMetadata
    {
        void ReloadMetadata();
        void RecalculateMetaData(bool force);
    }
}

namespace GeoGlobeTileProviderLib
{
    /// <summary>
    /// A tile cache at its "DatasetPath": ":memory:" (any case) is held in memory, any other path
    /// is a file that CommitChanges writes. It does not open where a folder stands or where the
    /// file's folder is missing.
    /// </summary>
    public class AloneTileProviderClass : GDSOperator, ITileProvider, ITileProviderTransaction, ITileProviderMetadata
    {
        private string DatasetPath
        {
            get { return (string)Value("DatasetPath"); }
        }

        private bool InMemory
        {
            get { return string.Compare(DatasetPath, ":memory:", StringComparison.OrdinalIgnoreCase) == 0; }
        }

        protected override bool Run()
        {
            if (InMemory) return true;
            string path = Path.GetFullPath(DatasetPath);
            return !Directory.Exists(path) && Directory.Exists(Path.GetDirectoryName(path));
        }

        public void CommitChanges()
        {
            if (InMemory) return;
            File.WriteAllText(DatasetPath, string.Empty);
        }

        public void ReloadMetadata()
        {
        }

        public void RecalculateMetaData(bool force)
        {
        }
    }
}

namespace GeoGlobeBaseMapProviderLib
{
    /// <summary>
    /// Serves a web base map by its "UrlRule" style document over its "TilePyramidModel".
    /// </summary>
    public class BaseMapProviderClass : GDSOperator
    {
        protected override bool Run()
        {
            if (Value("TilePyramidModel") == null) return false;
            try
            {
                new XmlDocument().LoadXml((string)Value("UrlRule"));
                return true;
            }
            catch (XmlException)
            {
                return false;
            }
        }
    }
}
