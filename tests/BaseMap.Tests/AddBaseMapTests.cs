/*
 * Drives the add-in as the desktop program would: each test writes a BaseMap.xml into a fresh
 * temporary folder, connects a CBaseMap to an ApplicationClass whose path lies in that folder,
 * then sends events through DealEvent. A command that opens the modal dialog is sent with a
 * Windows Forms timer that finds the open dialog, works its controls and closes it, so DealEvent
 * can return. Each test then checks the messages collected in app.Messages: their types, order,
 * target and values.
 */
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
        /// <summary>
        /// The CDATA keeps this markup as literal text, so the MapStyle value is the parsable
        /// "&lt;UrlRule/&gt;"; the escaped "&amp;lt;broken" used below reads as "&lt;broken", which
        /// does not parse.
        /// </summary>
        const string Style = "<![CDATA[<UrlRule/>]]>";

        /// <summary>
        /// The key names the element, so a map's SubLayers can also hold an empty element such as
        /// "&lt;Labels/&gt;", which the tests expect to count as the shared sub-layer of that name.
        /// </summary>
        static string SubLayer(string key, string name, string cachePath, string style = Style)
        {
            return "<" + key + "><Name>" + name + "</Name><MapStyle>" + style + "</MapStyle><Pyramid>P</Pyramid>" +
                   "<SpatialReference>EPSG:3857</SpatialReference><CachePath>" + cachePath + "</CachePath></" + key + ">";
        }

        /// <summary>
        /// Caption and key match, so the dialog lists the map under its key, and label1 shows
        /// "About " + key; "more" goes before DefaultExtent, for example
        /// "&lt;Visible&gt;false&lt;/Visible&gt;".
        /// </summary>
        static string Map(string key, string subLayers, string extent = "<XMin>1</XMin><XMax>2</XMax><YMin>3</YMin><YMax>4</YMax>", string more = "")
        {
            return "<" + key + "><Caption>" + key + "</Caption><Description>About " + key + "</Description>" + more +
                   "<DefaultExtent>" + extent + "</DefaultExtent><SubLayers>" + subLayers + "</SubLayers></" + key + ">";
        }

        static string NewFolder()
        {
            // The "N" format gives 32 hex digits without dashes, so every call makes a distinct
            // folder.
            string dir = Path.Combine(Path.GetTempPath(), "BaseMapTests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Writes the add-in's configuration into a new folder and returns the application path in it.
        /// Test folders are kept: every close event commits all the caches opened so far.
        /// </summary>
        static string WriteConfig(string showMap, string sharedSubLayers = "")
        {
            string dir = NewFolder();
            // Shared sub-layers sit beside ShowMap, and relative cache paths are expected to end
            // up under the "Cache" folder beside the configuration.
            File.WriteAllText(Path.Combine(dir, "BaseMap.xml"),
                "<Config><WebbaseMapIcon><IconArrange>List</IconArrange></WebbaseMapIcon><WebbaseMaps><Optional>" +
                "<CacheBaseFolder>Cache</CacheBaseFolder></Optional><SubLayers>" + sharedSubLayers +
                "</SubLayers><ShowMap>" + showMap + "</ShowMap></WebbaseMaps></Config>");
            // Host.exe need not exist; only its folder is used to find BaseMap.xml and to resolve
            // relative files.
            return Path.Combine(dir, "Host.exe");
        }

        static IDealEvent Connect(ApplicationClass app)
        {
            CBaseMap addin = new CBaseMap();
            // Connection must succeed before any event is sent.
            Assert.True(((IExtensibility)addin).OnConnection(app, "BaseMap"));
            return addin;
        }

        /// <summary>
        /// Sends an event as the host does; while it runs, a timer hands the open dialog to act and
        /// then closes the dialog if it is still open. Returns whether the event was handled.
        /// </summary>
        static bool Send(IDealEvent addin, geoEventTypeConstants type, object value, Action<Form> act = null)
        {
            // A Windows Forms timer ticks on this thread's message loop, which the modal dialog
            // pumps while DealEvent blocks, so the handler runs while the dialog is open.
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    // Until the dialog shows, each tick returns and polling repeats every 50 ms.
                    Form form = Application.OpenForms["FormAddBasemap"];
                    if (form == null) return;
                    // Stopping first keeps the action from running a second time while it pumps
                    // messages.
                    timer.Stop();
                    // The finally block ends the modal loop even if act throws; a button that
                    // already closed the dialog leaves it hidden, so there is no second Close.
                    try { act(form); }
                    finally { if (form.Visible) form.Close(); }
                };
                timer.Start();
                // act runs only once a dialog is open; close events are sent with no action
                // because they are expected to open none.
                return addin.DealEvent(new DesktopEventClass(type, value));
            }
        }

        static bool AddBaseMap(IDealEvent addin, string caption, string button = "buttonOK")
        {
            return Send(addin, geoEventTypeConstants.geoDealCommand, new CommandControlClass("AddBaseMap"), form =>
            {
                // Single throws unless exactly one listed item has this caption, so a hidden or
                // missing map fails the test here.
                Find<ListView>(form, "listView1").Items.Cast<ListViewItem>().Single(i => i.Text == caption).Selected = true;
                // PerformClick does nothing on a disabled button, and OK is enabled only while an
                // item is selected.
                Find<Button>(form, button).PerformClick();
            });
        }

        static T Find<T>(Form form, string name) where T : Control
        {
            // The search includes nested controls, and Single requires exactly one match.
            return (T)form.Controls.Find(name, true).Single();
        }

        static geoEventTypeConstants[] Types(ApplicationClass app)
        {
            return app.Messages.Select(m => m.Type).ToArray();
        }

        [Fact]
        public void AddingTwoSubLayerMapSendsMultiLayerExtentAndRefresh()
        {
            ApplicationClass app = new ApplicationClass(WriteConfig(
                Map("Street", SubLayer("Street", "Street", "Street.cache")) +
                Map("Imagery", SubLayer("Imagery", "Imagery", "Imagery.cache") + "<Labels/>"),
                SubLayer("Labels", "Labels", "Labels.cache")));

            // Imagery holds its own sub-layer plus a reference to the shared Labels, so the
            // multi-layer is expected to count 2.
            Assert.True(AddBaseMap(Connect(app), "Imagery"));

            Assert.Equal(new[] { geoEventTypeConstants.geoDealMapProperty, geoEventTypeConstants.geoDealMapExtent, geoEventTypeConstants.geoDealRefresh },
                         Types(app));
            Assert.All(app.Messages, m => Assert.Equal("View", m.Target));
            IMultiLayer layer = Assert.IsAssignableFrom<IMultiLayer>(app.Messages[0].Value);
            Assert.Equal("Imagery", layer.Name);
            Assert.Equal(2, layer.Count);
            Envelope extent = Assert.IsAssignableFrom<Envelope>(app.Messages[1].Value);
            // The extent follows DefaultExtent: XMin 1, XMax 2, YMin 3, YMax 4.
            Assert.Equal(new[] { 1.0, 2, 3, 4 }, new[] { extent.XMin, extent.XMax, extent.YMin, extent.YMax });
        }

        [Fact]
        public void CloseCommitsOpenedCachesWhereTheyLie()
        {
            string rooted = Path.Combine(NewFolder(), "Rooted.cache");
            // The "none" folder is never created, so this cache cannot open.
            string missing = Path.Combine(NewFolder(), "none", "Missing.cache");
            ApplicationClass app = new ApplicationClass(WriteConfig(Map("Mixed",
                SubLayer("Relative", "Relative", "Relative.cache") + SubLayer("Rooted", "Rooted", rooted) +
                SubLayer("Memory", "Memory", ":MEMORY:") + SubLayer("Missing", "Missing", missing) +
                SubLayer("Empty", "Empty", ""))));
            IDealEvent addin = Connect(app);
            Assert.True(AddBaseMap(addin, "Mixed"));
            string cacheFolder = Path.Combine(Path.GetDirectoryName(app.ApplicationPath), "Cache");
            // GetFiles throws on a missing folder, so adding is expected to create the Cache
            // folder but write no file until close.
            Assert.Empty(Directory.GetFiles(cacheFolder));
            Assert.False(File.Exists(rooted));

            // Close is handled without a dialog, so no action is given.
            Assert.True(Send(addin, geoEventTypeConstants.geoDealClose, null));

            // Only the relative cache lands under Cache, the rooted one lands at its own path,
            // ":MEMORY:" stays in memory whatever its case, and the missing folder stays absent.
            Assert.Equal(new[] { "Relative.cache" }, Directory.GetFiles(cacheFolder).Select(Path.GetFileName).ToArray());
            Assert.True(File.Exists(rooted));
            Assert.False(Directory.Exists(Path.GetDirectoryName(missing)));
        }

        [Fact]
        public void OtherCommandsAndNonCommandValuesAreNotHandled()
        {
            ApplicationClass app = new ApplicationClass(WriteConfig(Map("Street", SubLayer("Street", "Street", "Street.cache"))));
            IDealEvent addin = Connect(app);
            bool opened = false;

            // Either a different command name or a value that is not a command control must be
            // refused without opening the dialog.
            Assert.False(Send(addin, geoEventTypeConstants.geoDealCommand, new CommandControlClass("Other"), form => opened = true));
            Assert.False(Send(addin, geoEventTypeConstants.geoDealCommand, "AddBaseMap", form => opened = true));

            Assert.False(opened);
            Assert.Empty(app.Messages);
        }

        [Fact]
        public void DialogListsVisibleMapsWithSubLayersAndEnablesOkOnlyWithASelection()
        {
            string sub = SubLayer("Street", "Street", "Street.cache");
            ApplicationClass app = new ApplicationClass(WriteConfig(
                Map("Street", sub) + Map("Hidden", sub, more: "<Visible>false</Visible>") + Map("Empty", "")));
            string[] items = null;
            string description = null;
            bool[] okEnabled = null;

            Send(Connect(app), geoEventTypeConstants.geoDealCommand, new CommandControlClass("AddBaseMap"), form =>
            {
                ListView list = Find<ListView>(form, "listView1");
                Button ok = Find<Button>(form, "buttonOK");
                items = list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                // Reading Enabled before selecting, after selecting and after deselecting should
                // give false, true, false.
                bool before = ok.Enabled;
                list.Items[0].Selected = true;
                description = Find<Label>(form, "label1").Text;
                bool selected = ok.Enabled;
                list.Items[0].Selected = false;
                // No button is clicked; Send's finally closes the dialog, which is expected to
                // send nothing.
                okEnabled = new[] { before, selected, ok.Enabled };
            });

            Assert.Equal(new[] { "Street" }, items);
            Assert.Equal("About Street", description);
            Assert.Equal(new[] { false, true, false }, okEnabled);
            Assert.Empty(app.Messages);
        }

        [Fact]
        public void SingleSharedSubLayerIsSentAloneAndFailedOrCancelledMapsSendNothing()
        {
            ApplicationClass app = new ApplicationClass(WriteConfig(
                Map("Single", "<Shared/>") +
                Map("Broken", SubLayer("A", "A", "A.cache", "&lt;broken") + SubLayer("B", "B", "B.cache", "&lt;broken")),
                SubLayer("Shared", "Shared name", "Shared.cache")));
            IDealEvent addin = Connect(app);

            Assert.True(AddBaseMap(addin, "Single"));
            ILayer layer = Assert.IsAssignableFrom<ILayer>(app.Messages[0].Value);
            // A map with exactly one sub-layer sends that layer itself, not a multi-layer around
            // it.
            Assert.False(layer is IMultiLayer);
            Assert.Equal("Shared name", layer.Name);

            // Clearing leaves only what the broken and the cancelled adds send, which should be
            // nothing.
            app.Messages.Clear();
            // Both styles fail to parse, yet the command still counts as handled.
            Assert.True(AddBaseMap(addin, "Broken"));
            Assert.True(AddBaseMap(addin, "Single", "buttonCancel"));
            Assert.Empty(app.Messages);
        }

        [Fact]
        public void NoExtentIsSentWhenAValueIsMissingOrAMaximumIsNotAboveItsMinimum()
        {
            string sub = SubLayer("Street", "Street", "Street.cache");
            ApplicationClass app = new ApplicationClass(WriteConfig(
                Map("NoYMax", sub, "<XMin>1</XMin><XMax>2</XMax><YMin>3</YMin>") +
                Map("FlatX", sub, "<XMin>1</XMin><XMax>1</XMax><YMin>3</YMin><YMax>4</YMax>")));
            IDealEvent addin = Connect(app);

            foreach (string caption in new[] { "NoYMax", "FlatX" })
            {
                // The same add-in and application serve both captions, so each round starts from
                // an empty list.
                app.Messages.Clear();
                Assert.True(AddBaseMap(addin, caption));
                // The map property and the refresh are still sent; only the extent is left out.
                Assert.Equal(new[] { geoEventTypeConstants.geoDealMapProperty, geoEventTypeConstants.geoDealRefresh }, Types(app));
            }
        }
    }
}
