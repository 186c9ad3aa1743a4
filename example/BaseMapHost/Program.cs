// Example host: plays the desktop program's part for the add-in, opens its dialog and prints
// what the add-in sends to the map view.
using System;
using System.Reflection;
using GeoStarCore;
using GeoStarDesktop6;

namespace BaseMapHost
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // ApplicationClass keeps this executable's location as its path, and CDesktopHelp
            // resolves relative files such as "BaseMap.xml" against that location's folder, so the
            // configuration must lie beside the executable.
            ApplicationClass app = new ApplicationClass(Assembly.GetExecutingAssembly().Location);
            CBaseMap addin = new CBaseMap();
            ((IExtensibility)addin).OnConnection(app, "BaseMap");

            // The event value must be an ICommandControl named "AddBaseMap"; the tests expect
            // another name, or a plain string, not to be handled.
            bool handled = ((IDealEvent)addin).DealEvent(new DesktopEventClass(
                geoEventTypeConstants.geoDealCommand, new CommandControlClass("AddBaseMap")));
            Console.WriteLine("DealEvent returned " + handled);
            // SendMessage appends to app.Messages in the order sent, so this prints everything the
            // add-in sent while handling the command.
            foreach (SentMessage message in app.Messages)
            {
                Console.WriteLine(message.Type + " " + message.Target + Describe(message.Value));
            }

            ((IDealEvent)addin).DealEvent(new DesktopEventClass(geoEventTypeConstants.geoDealClose, null));
            ((IExtensibility)addin).OnDisconnection();
        }

        static string Describe(object value)
        {
            // IMultiLayer derives from ILayer, so it must be tested first, or a multi-layer would
            // print as a plain layer without its count.
            IMultiLayer multiLayer = value as IMultiLayer;
            if (multiLayer != null) return ": multi-layer " + multiLayer.Name + ", " + multiLayer.Count + " layers";
            ILayer layer = value as ILayer;
            if (layer != null) return ": layer " + layer.Name;
            Envelope extent = value as Envelope;
            if (extent != null) return ": extent XMin " + extent.XMin + ", XMax " + extent.XMax + ", YMin " + extent.YMin + ", YMax " + extent.YMax;
            // Any other value, including null, adds nothing after the target.
            return "";
        }
    }
}
