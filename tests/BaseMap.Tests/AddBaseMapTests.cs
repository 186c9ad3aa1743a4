using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GeoStarCore;
using GeoStarDesktop6;
using Xunit;

// The add-in keeps its caches in a static table and shows a modal dialog: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BaseMap.Tests
{
    public class AddBaseMapTests
    {
        const string Style = "<![CDATA[<UrlRule/>]]>";

        static string SubLayer(string key, string name, string cachePath, string style = Style)
        {
            return "<" + key + "><Name>" + name + "</Name><MapStyle>" + style + "</MapStyle><Pyramid>P</Pyramid>" +
                   "<SpatialReference>EPSG:3857</SpatialReference><CachePath>" + cachePath + "</CachePath></" + key + ">";
        }

        static string Map(string key, string subLayers, string extent = "<XMin>1</XMin><XMax>2</XMax><YMin>3</YMin><YMax>4</YMax>", string more = "")
        {
            return "<" + key + "><Caption>" + key + "</Caption><Description>About " + key + "</Description>" + more +
                   "<DefaultExtent>" + extent + "</DefaultExtent><SubLayers>" + subLayers + "</SubLayers></" + key + ">";
        }

        /// <summary>
        /// Writes the add-in's configuration into a new folder and returns the application path in it.
        /// </summary>
        static string WriteConfig(string showMap, string sharedSubLayers = "")
        {
            string dir = Path.Combine(Path.GetTempPath(), "BaseMapTests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "BaseMap.xml"),
                "<Config><WebbaseMapIcon><IconArrange>List</IconArrange></WebbaseMapIcon><WebbaseMaps><Optional>" +
                "<CacheBaseFolder>Cache</CacheBaseFolder></Optional><SubLayers>" + sharedSubLayers +
                "</SubLayers><ShowMap>" + showMap + "</ShowMap></WebbaseMaps></Config>");
            return Path.Combine(dir, "Host.exe");
        }

        /// <summary>
        /// Connects a CBaseMap as the host does and sends it an event; while the event runs, a timer
        /// hands the open dialog to act. Returns whether the event was handled.
        /// </summary>
        static bool Send(ApplicationClass app, geoEventTypeConstants type, object value, Action<Form> act = null)
        {
            CBaseMap addin = new CBaseMap();
            ((IExtensibility)addin).OnConnection(app, "BaseMap");
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    Form form = Application.OpenForms["FormAddBasemap"];
                    if (form == null) return;
                    timer.Stop();
                    try { act(form); }
                    finally { if (form.Visible) form.Close(); }
                };
                timer.Start();
                return ((IDealEvent)addin).DealEvent(new DesktopEventClass(type, value));
            }
        }

        static bool AddBaseMap(ApplicationClass app, string caption)
        {
            return Send(app, geoEventTypeConstants.geoDealCommand, new CommandControlClass("AddBaseMap"), form =>
            {
                Find<ListView>(form, "listView1").Items.Cast<ListViewItem>().Single(i => i.Text == caption).Selected = true;
                Find<Button>(form, "buttonOK").PerformClick();
            });
        }

        static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        [Fact]
        public void AddingTwoSubLayerMapSendsMultiLayerExtentAndRefresh()
        {
            ApplicationClass app = new ApplicationClass(WriteConfig(
                Map("Street", SubLayer("Street", "Street", "Street.cache")) +
                Map("Imagery", SubLayer("Imagery", "Imagery", "Imagery.cache") + "<Labels/>"),
                SubLayer("Labels", "Labels", "Labels.cache")));

            Assert.True(AddBaseMap(app, "Imagery"));

            Assert.Equal(new[] { geoEventTypeConstants.geoDealMapProperty, geoEventTypeConstants.geoDealMapExtent, geoEventTypeConstants.geoDealRefresh },
                         app.Messages.Select(m => m.Type).ToArray());
            Assert.All(app.Messages, m => Assert.Equal("View", m.Target));
            IMultiLayer layer = Assert.IsAssignableFrom<IMultiLayer>(app.Messages[0].Value);
            Assert.Equal("Imagery", layer.Name);
            Assert.Equal(2, layer.Count);
            Envelope extent = Assert.IsAssignableFrom<Envelope>(app.Messages[1].Value);
            Assert.Equal(new[] { 1.0, 2, 3, 4 }, new[] { extent.XMin, extent.XMax, extent.YMin, extent.YMax });
        }
    }
}
