/*
 * Lists the configured web base maps and, on OK, adds the chosen one to the map view.
 * ShowAddBasemap reads the icon view, timeout and cache folder first, because parsing sub-layers
 * uses both OverTime and CacheBaseFolder. Shared sub-layers are parsed once from
 * WebbaseMaps\SubLayers into a dictionary keyed by name. Each entry under WebbaseMaps\ShowMap then
 * becomes a CWebmapLayer stored in a list item's Tag. After OK, the selected layer is built and
 * sent to the view, followed by its extent and a refresh.
 */
using System;
using System.Collections.Generic;
using GeoStarCore;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using GeoStarDesktop6;


namespace BaseMap
{
    partial class FormAddBasemap : Form
    {
        /// <summary>
        /// Disposed in Dispose. Each base map with an existing icon file adds one image keyed by
        /// its caption.
        /// </summary>
        ImageList m_ImageList = new ImageList();

        public FormAddBasemap()
        {
            InitializeComponent();
            SizeChanged += new EventHandler(FormAddBasemap_SizeChanged);
            listView1.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(listView1_ItemSelectionChanged);
            listView1.MouseDoubleClick += new MouseEventHandler(listView1_MouseDoubleClick);
        }

        private void listView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-clicking an item selects only that item and closes with OK, the same as the
            // OK button. Clicks on empty space do nothing.
            ListViewHitTestInfo info = listView1.HitTest(e.Location);
            if (info == null) return;
            if (info.Item == null) return;
            listView1.SelectedItems.Clear();
            info.Item.Selected = true;
            DialogResult = DialogResult.OK;
        }

        private void listView1_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            label1.Text = "";
            // OK is enabled only while an item is selected, which ShowAddBasemap relies on when it
            // reads SelectedItems[0].
            buttonOK.Enabled = listView1.SelectedItems.Count > 0;
            if (listView1.SelectedItems.Count == 0)
                return;

            CWebmapLayer vLayer = listView1.SelectedItems[0].Tag as CWebmapLayer;
            label1.Text = vLayer.Description;
        }

        private void FormAddBasemap_SizeChanged(object sender, EventArgs e)
        {
            // On each size change, rebuilds the layout using the list view's left offset as the
            // uniform gap. With a 543x306 client area and gap 12, Cancel moves to left 456, top
            // 271. OK moves to top 236, and the list becomes 519 wide and 212 high.
            int left = listView1.Left;
            buttonCancel.Left = this.ClientSize.Width - buttonCancel.Width - left;
            buttonCancel.Top = this.ClientSize.Height - buttonCancel.Height - left;
            buttonOK.Left = buttonCancel.Left;
            buttonOK.Top = buttonCancel.Top - left - buttonOK.Height;

            listView1.Width = ClientSize.Width - 2 * left;
            listView1.Height = buttonOK.Top - 2 * left;

            groupBox1.Top = buttonOK.Top;
            groupBox1.Width = buttonOK.Left - 2 * left;
            label1.Width = Math.Abs(groupBox1.ClientSize.Width - left);
        }

        /// <summary>
        /// An empty path (no cache), ":memory:" (any case) and rooted paths pass unchanged; relative
        /// paths resolve under CacheBaseFolder, so that folder must be set first.
        /// </summary>
        private string MakeCachePath(string str)
        {
            if (string.IsNullOrEmpty(str))
                return str;
            if (string.Compare(str, ":memory:", true) == 0)
                return str;
            if (Path.IsPathRooted(str))
                return str;
            return Path.Combine(CacheBaseFolder, str);
        }

        //读取配置信息，生成一个对象 可以为底图，也可以为底图的一个子图
        private CWebmapSubLayer WebsubLayer(DesktopHelp.CDesktopHelp vHelp, String strPath)
        {
            CWebmapSubLayer vMap = new CWebmapSubLayer();
            // Wraps the MapStyleCode text in angle brackets as the XML declaration, then adds a
            // newline and the MapStyle body. With neither key set, the result is an XML
            // declaration followed by <Root/>.
            vMap.MapStyle = "<" + vHelp.ReadAddinValue<string>(strPath + "\\MapStyleCode", "?xml version=\"1.0\" encoding=\"UTF-8\"?") + ">\n" +
                            vHelp.ReadAddinValue<string>(strPath + "\\MapStyle", "<Root/>");
            vMap.Pyramid = vHelp.ReadAddinValue<String>(strPath + "\\Pyramid", "");
            vMap.SpatialReference = vHelp.ReadAddinValue<String>(strPath + "\\SpatialReference", "");
            vMap.Name = vHelp.ReadAddinValue<String>(strPath + "\\Name", "");
            // Falls back to the form's OverTime, so that property must be set before any sub-layer
            // is read.
            vMap.OverTime = vHelp.ReadAddinValue<int>(strPath + "\\OverTime", OverTime);
            vMap.CachePath = MakeCachePath(vHelp.ReadAddinValue<String>(strPath + "\\CachePath", ""));
            // Commit count and pre-download size come from the shared Optional section, not from
            // this sub-layer's path, so every sub-layer gets the same values.
            vMap.MaxCommitCount = vHelp.ReadAddinValue<int>("WebbaseMaps\\Optional\\CacheMaxCommitCount",1);
            vMap.PreDownloadSize = vHelp.ReadAddinValue<Int32>("WebbaseMaps\\Optional\\PreDownloadSize", 1000);

            return vMap;
        }

        private void AddBaseMap(DesktopHelp.CDesktopHelp vHelp, Dictionary<String, CWebmapSubLayer> vDic, String strPath)
        {
            // 读取每个图层配置
            bool vVisible = vHelp.ReadAddinValue<bool>(strPath + "\\Visible", true);
            if (!vVisible)
            {
                return;
            }

            CWebmapLayer vBaseMap = new CWebmapLayer();
            vBaseMap.Caption = vHelp.ReadAddinValue<String>(strPath + "\\Caption", "");
            vBaseMap.Description = vHelp.ReadAddinValue<String>(strPath + "\\Description", "");
            vBaseMap.TileType = vHelp.ReadAddinValue<CWebmapLayer.LayerType>(strPath + "\\TileType", CWebmapLayer.LayerType.enumWebTileService);
            vBaseMap.Icon = vHelp.ReadAddinValue<String>(strPath + "\\Icon", "");
            vBaseMap.Icon = vHelp.AbsoluteFile(vBaseMap.Icon);

            // The defaults are inverted (min above max), so an extent is kept only when both axes
            // are configured with max above min. For example, XMin 70 and XMax 140 with default Y
            // bounds still fail the Y test, leaving DefaultExtent null.
            double vXMin = vHelp.ReadAddinValue<Double>(strPath + "\\DefaultExtent\\XMin",  180);
            double vXmax = vHelp.ReadAddinValue<Double>(strPath + "\\DefaultExtent\\XMax", -180);
            double vYMin = vHelp.ReadAddinValue<Double>(strPath + "\\DefaultExtent\\YMin",   90);
            double vYMax = vHelp.ReadAddinValue<Double>(strPath + "\\DefaultExtent\\YMax",  -90);
            if (vXmax > vXMin && vYMax > vYMin)
            {
                vBaseMap.DefaultExtent = new GeoStarCore.EnvelopeClass();
                vBaseMap.DefaultExtent.XMin = vXMin;
                vBaseMap.DefaultExtent.XMax = vXmax;
                vBaseMap.DefaultExtent.YMin = vYMin;
                vBaseMap.DefaultExtent.YMax = vYMax;
            }
            GeoStarDesktop6.IList vSubLayers = vHelp.EnumAddinConfigChild(strPath + "\\SubLayers");
            if (vSubLayers == null) return;
            foreach (String i in vSubLayers)
            {
                CWebmapSubLayer vSubLayer = null;
                // A name found among the shared sub-layers reuses that object. Otherwise the
                // sub-layer is read from this map's own SubLayers child of the same name.
                if (vDic.ContainsKey(i))
                {
                    vSubLayer = vDic[i];
                }
                if (vSubLayer == null)
                {
                    vSubLayer = WebsubLayer(vHelp, strPath + "\\SubLayers\\" + i);
                }
                if (vSubLayer != null)
                {
                    vBaseMap.Add(vSubLayer);
                }
            }
            // A base map with no SubLayers section or no sub-layers gets no list item.
            if (vBaseMap.Count == 0) return;
            int vImageIndex = -1;
            if (File.Exists(vBaseMap.Icon))
            {
                m_ImageList.Images.Add(vBaseMap.Caption,vHelp.GetImage((object)vBaseMap.Icon));
                // IndexOfKey returns the first image with this key, so maps with equal captions
                // show the same icon. -1 leaves the item without an image.
                vImageIndex = m_ImageList.Images.IndexOfKey(vBaseMap.Caption);
            }
            ListViewItem vItem = listView1.Items.Add(vBaseMap.Caption, vBaseMap.Caption, vImageIndex);
            vItem.Tag = vBaseMap;
        }

        Dictionary<string, CWebmapSubLayer> AllSubLayers(DesktopHelp.CDesktopHelp vHelp, GeoStarDesktop6.IList vList)
        {
            // Returns an empty dictionary when the section is missing. Otherwise each child name
            // becomes both the key and the sub-layer's Key.
            Dictionary<string, CWebmapSubLayer> vDic = new Dictionary<string, CWebmapSubLayer>();
            if (vList == null) return vDic;
            foreach (string str in vList)
            {
                CWebmapSubLayer vMap = WebsubLayer(vHelp, @"WebbaseMaps\SubLayers\" + str);
                if (vMap != null)
                {
                    vMap.Key = str;
                    vDic[str] = vMap;
                }
            }
            return vDic;
        }

        private void AddBaseMap()
        {
            DesktopHelp.CDesktopHelp vHelp = CBaseMap.m_Help;

            // The icon size is set before any base map adds its image.
            int vImageWidth = vHelp.ReadAddinValue<int>("WebbaseMapIcon\\Width", 64);
            int vImageHeight = vHelp.ReadAddinValue<int>("WebbaseMapIcon\\Height", 64);
            m_ImageList.ImageSize = new Size(vImageWidth, vImageHeight);

            // Parsed once so that every base map naming a shared sub-layer reuses the same object.
            Dictionary<string, CWebmapSubLayer> vSubLayers = AllSubLayers(vHelp, vHelp.EnumAddinConfigChild(@"WebbaseMaps\SubLayers"));

            GeoStarDesktop6.IList vBaseMaps = vHelp.EnumAddinConfigChild(@"WebbaseMaps\ShowMap");
            if (vBaseMaps == null) return;
            foreach (String i in vBaseMaps)
            {
                AddBaseMap(vHelp, vSubLayers,@"WebbaseMaps\ShowMap\" + i);
            }
        }

        /// <summary>
        /// //set the cache folder for the layer
        /// </summary>
        private String CacheBaseFolder { get; set; }
        private int OverTime { get; set; }

        public void ShowAddBasemap()
        {
            listView1.LargeImageList = m_ImageList;
            listView1.View = CBaseMap.m_Help.ReadAddinValue<View>("WebbaseMapIcon\\IconArrange",View.LargeIcon);
            OverTime = CBaseMap.m_Help.ReadAddinValue<int>("WebbaseMaps\\Optional\\Overtime", 1000);

            FileInfo vInfo = new FileInfo(CBaseMap.m_Help.m_App.ApplicationPath);

            // Defaults to the directory holding the application path. If checking or creating the
            // folder throws, that directory is used instead.
            CacheBaseFolder = CBaseMap.m_Help.AbsoluteFile(
                CBaseMap.m_Help.ReadAddinValue<String>("WebbaseMaps\\Optional\\CacheBaseFolder",
                vInfo.Directory.FullName));
            try
            {
                if (!Directory.Exists(CacheBaseFolder))
                {
                    System.IO.Directory.CreateDirectory(CacheBaseFolder);
                }
            }
            catch
            {
                //默认存储路径 
                CacheBaseFolder = vInfo.Directory.FullName;
            }
            // The list is filled only now, after CacheBaseFolder is settled, because relative
            // cache paths are combined with it.
            AddBaseMap();
            if (this.ShowDialog() != DialogResult.OK) return;
            // add map to datasets 
            CWebmapLayer vMapLayer = listView1.SelectedItems[0].Tag as CWebmapLayer;
            GeoStarCore.ILayer vLayer = vMapLayer.CreateLayer();
            if (vLayer == null) return;
            // Sends the layer to the view first, then the default extent if one was configured,
            // then a refresh.
            CBaseMap.m_Help.SendMessage(geoEventTypeConstants.geoDealMapProperty, "View", vLayer);
            if (vMapLayer.DefaultExtent != null)
            {
                CBaseMap.m_Help.SendMessage(geoEventTypeConstants.geoDealMapExtent, "View", vMapLayer.DefaultExtent);
            }

            CBaseMap.m_Help.SendMessage(geoEventTypeConstants.geoDealRefresh, "View", null);
        }
    }
}
