// Stand-in for the host program's add-in SDK (namespace GeoStarDesktop6): the interfaces the
// add-in implements and calls, and the host's side that the example host and the tests drive.
using System.Collections.Generic;

namespace GeoStarDesktop6
{
    public enum geoEventTypeConstants
    {
        geoDealCommand,
        geoDealClose,
        geoDealMapProperty,
        geoDealMapExtent,
        geoDealRefresh
    }

    public interface IExtensibility
    {
        bool OnConnection(object appObj, string szAddInName);
        bool OnDisconnection();
        bool OnInstanceCreated(object appObj, object ObjList, string szInstanceName);
        bool OnInstanceDestroyed();
        bool OnStartupComplete(object appObj);
    }

    public interface IDesktopEvent
    {
        geoEventTypeConstants Type { get; }
        object EventValue { get; }
    }

    public interface IDealEvent
    {
        bool DealEvent(IDesktopEvent pEvent);
    }

    public interface ICommandControl
    {
        string Name { get; }
    }

    public interface IApplication
    {
        string ApplicationPath { get; }
    }

    /// <summary>
    /// A list of names, walked with foreach.
    /// </summary>
    public interface IList : System.Collections.IEnumerable
    {
    }

    public class ListClass : List<string>, IList
    {
    }

    /// <summary>
    /// One message that the add-in sent to the application.
    /// </summary>
    public class SentMessage
    {
        public geoEventTypeConstants Type;
        public string Target;
        public object Value;
    }

    /// <summary>
    /// The host application: its path, and every message sent to it, in order.
    /// </summary>
    public class ApplicationClass : IApplication
    {
        public ApplicationClass(string applicationPath)
        {
            ApplicationPath = applicationPath;
        }

        public string ApplicationPath { get; private set; }

        public List<SentMessage> Messages = new List<SentMessage>();
    }

    public class DesktopEventClass : IDesktopEvent
    {
        public DesktopEventClass(geoEventTypeConstants type, object eventValue)
        {
            Type = type;
            EventValue = eventValue;
        }

        public geoEventTypeConstants Type { get; private set; }
        public object EventValue { get; private set; }
    }

    public class CommandControlClass : ICommandControl
    {
        public CommandControlClass(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
