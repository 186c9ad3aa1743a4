/*
 * Add-in entry point. On connection it creates the shared desktop helper used by the base-map
 * dialog, and it handles two desktop events. The AddBaseMap command opens the dialog. The close
 * event flushes every cached tile provider held in the static cache dictionary.
 */
using System;
using System.Collections.Generic;
using GeoStarDesktop6;
using System.Windows.Forms;
using GeoGlobeDataManager;
using GeoGlobeTileProviderLib;
using GeoStarCore;
using BaseMap;

namespace GeoStarDesktop6
{
    public class CBaseMap : IExtensibility, IDealEvent
    {
        internal static DesktopHelp.CDesktopHelp m_Help = null;
        /// <summary>
        /// Keyed by cache path and shared by all sub-layers, so the provider for a path is opened
        /// once. It may hold null for paths whose provider failed to open.
        /// </summary>
        internal static Dictionary<string, ITileProvider> m_CacheProvider = new Dictionary<string, ITileProvider>();

        #region IExtensibility 成员

        bool IExtensibility.OnConnection(object appObj, string szAddInName)
        {
            m_Help = new DesktopHelp.CDesktopHelp(appObj as IApplication, szAddInName);//初始化
            return true;
        }

        private void Close()
        {
            // For each non-null provider, commits pending changes, then reloads and recalculates
            // its metadata. Entries stay in the dictionary afterwards.
            foreach (ITileProvider obj in m_CacheProvider.Values)
            {
                if (obj == null) continue;
                ITileProviderTransaction trans = obj as ITileProviderTransaction;
                trans.CommitChanges();
                ITileProviderMetadata meta = obj as ITileProviderMetadata;
                meta.ReloadMetadata();
                meta.RecalculateMetaData(true);
            }
        }

        bool IExtensibility.OnDisconnection()
        {
            return true;
        }

        bool IExtensibility.OnInstanceCreated(object appObj, object ObjList, string szInstanceName)
        {
            return true;
        }

        bool IExtensibility.OnInstanceDestroyed()
        {
            return true;
        }

        bool IExtensibility.OnStartupComplete(object appObj)
        {
            return true;
        }

        #endregion

        #region IDealEvent 成员

        private void ShowAddbaseMap()
        {
            // Disposing the form after the modal dialog returns also disposes its image list.
            using (FormAddBasemap frm = new FormAddBasemap())
            {
                frm.ShowAddBasemap();
            }
        }

        private bool DealCommand(ICommandControl vCmd)
        {
            if (vCmd == null) return false;
            // Returns false for a null or unrecognised command, and true once AddBaseMap has been
            // handled.
            switch (vCmd.Name)
            {
                case "AddBaseMap":
                    {
                        ShowAddbaseMap();
                    }
                    break;
                default:
                    return false;
            }
            return true;
        }
        bool IDealEvent.DealEvent(IDesktopEvent pEvent)
        {
            switch (pEvent.Type)
            {
                case geoEventTypeConstants.geoDealClose:
                    Close();
                    break;
                case geoEventTypeConstants.geoDealCommand:
                    return DealCommand(pEvent.EventValue as ICommandControl);
                default: break;
            }
            // Every event other than a command, including close, reports true.
            return true;
        }

        #endregion
    }

}
