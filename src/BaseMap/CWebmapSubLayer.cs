/*
 * Describes one tile service and builds a tile layer from it. CreateLayer configures a base-map
 * provider with the pyramid, spatial reference, URL rule, timeout, pre-download size and an
 * optional tile cache. The cache provider is looked up in, or stored into, the static dictionary
 * on CBaseMap keyed by CachePath, so sub-layers with the same path share one cache.
 */
using System;
using GeoStarCore;
using GeoGlobeDataManager;
using SOAENGINELib;
using GeoPyramidLib;

namespace BaseMap
{
    internal class CWebmapSubLayer
    {
        public CWebmapSubLayer()
        {
            // Default used until the config reader assigns OverTime.
            OverTime = 1000;
        }
        public string Key { get; set; }
        public string MapStyle { get; set; }
        public String Pyramid { get; set; }
        public String SpatialReference { get; set; }
        public String CachePath { get; set; }
        public string Name { get; set; }
        public Int32 OverTime { get; set; }
        public Int32 MaxCommitCount { get; set; }
        public Int32 PreDownloadSize { get; set; }

        public ITileProvider CacheProvider
        {
            get
            {
                // An empty CachePath means no cache. If Excute fails, the provider is null, and
                // that null is still stored, so later lookups for the same path return null
                // without retrying.
                if (String.IsNullOrEmpty(CachePath))
                {
                    return null;
                }
                ITileProvider vobj = null;
                if (GeoStarDesktop6.CBaseMap.m_CacheProvider.ContainsKey(CachePath))
                {
                    vobj = GeoStarDesktop6.CBaseMap.m_CacheProvider[CachePath];
                }
                else
                {
                    SOAENGINELib.IGDSOperator op = (new GeoGlobeTileProviderLib.AloneTileProviderClass()) as SOAENGINELib.IGDSOperator;
                    op.SetValue("DatasetPath", CachePath);
                    op.SetValue("MaxCommitCount", MaxCommitCount);
                    op.SetValue("SpatialReference", SpatialReference);
                    op.SetValue("TilePyramidModel", TilePyramidModel);
                    if (!op.Excute())
                    {
                        op = null;
                    }
                    vobj = op as ITileProvider;
                    // ":memory:" (compared case-insensitively) is never stored, so each read of
                    // this property creates a fresh provider for it.
                    if (string.Compare(CachePath, ":memory:", true) != 0)
                    {
                        GeoStarDesktop6.CBaseMap.m_CacheProvider[CachePath] = vobj;
                    }
                }
                return vobj;
            }
        }
        /// <summary>
        /// Builds a new pyramid object from the Pyramid string on each access, so every provider
        /// gets its own instance.
        /// </summary>
        private IPyramid TilePyramidModel
        {
            get
            {
                GeoMultiPyramid vBaseOpenTilePyramid = new GeoMultiPyramidClass();
                (vBaseOpenTilePyramid as IGeoMultiPyramid).ImportFromString(Pyramid);
                return vBaseOpenTilePyramid;
            }
        }
        public ILayer CreateLayer()
        {
            IGDSOperator vOper = (new GeoGlobeBaseMapProviderLib.BaseMapProviderClass()) as IGDSOperator;
            vOper.SetValue("TilePyramidModel", TilePyramidModel);
            vOper.SetValue("SpatialReference", SpatialReference);
            vOper.SetValue("UrlRule", MapStyle);
            vOper.SetValue("OverTime", OverTime);
            vOper.SetValue("PreDownloadSize", PreDownloadSize);
            vOper.SetValue("Cache", CacheProvider);
            // A failed Excute or Init, or any exception inside this block, yields null, which
            // CWebmapLayer skips or passes on.
            try
            {
                if (!vOper.Excute())
                {
                    return null;
                }
                TileLayer tileLayer = new TileLayerClass();
                if (!tileLayer.Init(vOper))
                {
                    return null;
                }
                ILayer tLayer = tileLayer as ILayer;
                tLayer.Name = this.Name;
                return tLayer;
            }
            catch
            {
            }
            return null;
        }
    }
}
