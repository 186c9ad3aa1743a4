/*
 * Groups one or more tile sub-layers into a single selectable base map with a caption,
 * description, icon and optional default extent, and turns them into one map layer.
 */
using System.Collections.Generic;
using GeoStarCore;
namespace BaseMap
{
    internal class CWebmapLayer : List<CWebmapSubLayer>
    {
        public enum LayerType
        {
            enumWebTileService = 0,
            enumGeoStarTileService = 1
        }
        public CWebmapLayer()
        {
            this.TileType = LayerType.enumWebTileService;
        }
        public LayerType TileType { get; set; }
        public GeoStarCore.Envelope DefaultExtent { get; set; }
        public ILayer CreateLayer()
        {
            // A single sub-layer is returned directly, even if it yields null. Otherwise each
            // non-null child goes into a group layer, and an empty group (including zero
            // sub-layers) yields null.
            if (this.Count == 1)
            {
                return this[0].CreateLayer();
            }
            IMultiLayer vLayer = new MultiLayerClass();
            vLayer.Name = Caption;
            foreach (CWebmapSubLayer i in this)
            {
                ILayer vChildLayer = i.CreateLayer();
                if (vChildLayer != null)
                {
                    vLayer.Add(vChildLayer);
                }
            }
            if (vLayer.Count == 0) return null;
            return vLayer;
        }

        public string Caption { get; set; }
        public string Description { get; set; }
        public string Icon { get; set; }
    }
}
