/*
 * Keeps a static registry of browser pages that share local-storage changes. Each page is stored
 * by its id with a callback object, and a second map links a dialog name, read from the page URL's
 * query string, to that page id. AddStorageEventListenerInternal registers a page.
 * OnLocalStorageSetRawInternal sends one page's raw storage event to every other registered page.
 * The remove methods drop pages by id, by dialog name, or for all dialog-mapped pages. Both
 * dictionaries are static, so all callers in the process share them.
 */
using log4net;
using RightNow.AddIns.AddInViews;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Windows;
using Quavanor.RightNow.Freedom.CtiLib;

namespace Quavanor.RightNow.Freedom.Cti.ProxyMethods
{
    public class LocalStorageHandlers
    {
        public delegate void AddLocalStorageHandler(object callback, object pageId, object dialogName);

        public delegate void LocalStorageSetRawHandler(object jsonEvent, object pageId);

        public delegate void RemoveLocalStorageHandler(object pageId);

        public delegate void RemovePageFromBrowserPagesHandler(string dialogName);

        private static readonly ILog log =
           LogManager.GetLogger(typeof(LocalStorageHandlers));

        /// <summary>
        /// Maps a page id string to the callback object for that page. The callback is held as
        /// dynamic and passed to the async invoker when events are relayed.
        /// </summary>
        private static readonly Dictionary<string, dynamic> browserPages = new Dictionary<string, dynamic>();
        /// <summary>
        /// Maps a dialog name to a page id string. More than one dialog name may point at the same
        /// page.
        /// </summary>
        private static readonly Dictionary<string, string> dialogNameToPageIdMap = new Dictionary<string, string>();

        public static void RemoveAllPages()
        {
            try
            {
                log.Debug("RemoveAllPages");

                // Only pages that have a dialog name entry are removed here. A page registered
                // without a dialogName in its URL stays in browserPages.
                foreach (var p in dialogNameToPageIdMap)
                {
                    RemoveStorageEventListenerInternal(p.Value);
                }

                dialogNameToPageIdMap.Clear();
            }
            catch (Exception err)
            {
                log.Error(err);
            }
        }

        public static void RemovePageFromBrowserPages(string dialogName)
        {
            try
            {
                log.Debug("RemovePageFromBrowserPages dialogName:" + dialogName);
                if (dialogNameToPageIdMap.ContainsKey(dialogName))
                {
                    var pageId = dialogNameToPageIdMap[dialogName];
                    dialogNameToPageIdMap.Remove(dialogName);
                    // The map entry is removed first, so the dialog name is gone even if listener
                    // removal fails.
                    RemoveStorageEventListenerInternal(pageId);
                }
            }
            catch (Exception err)
            {
                log.Error(err + "\n" + "dialogName:" + dialogName);
            }
        }

        public static void AddStorageEventListenerInternal(dynamic storageEventCallback, dynamic pageId, dynamic pageUrl)
        {
            try
            {
                log.DebugFormat("AddStorageEventListenerInternal pageId:{0} pageUrl:{1}", pageId, pageUrl);
                var pageKey = pageId.ToString();
                // The first registration for an id wins. A later call with the same id keeps the
                // original callback.
                if (!browserPages.ContainsKey(pageKey))
                {
                    browserPages.Add(pageKey, storageEventCallback);
                }

                if (pageUrl != null)
                {
                    string url = pageUrl.ToString();
                    // A relative or malformed URL throws here and is caught below. The page stays
                    // registered, because the Add above already ran, but it gets no dialog name.
                    var myUri = new Uri(url);

                    var parsedQuery = HttpUtility.ParseQueryString(myUri.Query);

                    // For example, a query of "?dialogName=Call1&x=2" yields "Call1". If the key
                    // is absent, the result is null and no mapping is added.
                    var dialogName = parsedQuery.Get("dialogName");

                    // If a dialog name is already mapped, it keeps its first page id.
                    if (dialogName != null && !dialogNameToPageIdMap.ContainsKey(dialogName))
                    {
                        dialogNameToPageIdMap.Add(dialogName, pageKey);
                    }
                }
            }
            catch (Exception err)
            {
                log.Error(err + "\n" + "pageId:" + pageId);
            }
        }

        public static void RemoveLocalStorage(dynamic pageId)
        {
            log.DebugFormat("RemoveLocalStorage pageId:{0}", pageId);
            try
            {
                string pageIdStr = pageId.ToString();
                // Every dialog name pointing at this page is removed.
                foreach (var dialogNameEntry in dialogNameToPageIdMap.Where(el => el.Value == pageIdStr).ToList())
                {
                    log.Debug("RemoveLocalStorage remove dialogName:" + dialogNameEntry.Key);
                    dialogNameToPageIdMap.Remove(dialogNameEntry.Key);
                }
            }
            catch (Exception err)
            {
                log.Error(err + "\n" + "pageId:" + pageId);
            }
            // This call sits outside the try, so the page's callback is removed even if the map
            // cleanup fails.
            RemoveStorageEventListenerInternal(pageId);
        }

        private static void RemoveStorageEventListenerInternal(dynamic pageId)
        {
            try
            {
                var pageKey = pageId.ToString();
                // An unknown id is ignored.
                if (browserPages.ContainsKey(pageKey))
                {
                    browserPages.Remove(pageKey);
                }
            }
            catch (Exception err)
            {
                log.Error(err + "\n" + "pageId:" + pageId);
            }
        }

        public static void OnLocalStorageSetRawInternal(dynamic jsonEvent, dynamic pageId)
        {
            try
            {
                string pageKey = string.Empty;
                // A null sender gives an empty key, so the event goes to every page whose id is
                // not the empty string.
                if (pageId != null)
                {
                    pageKey = pageId.ToString();
                }
                string message = jsonEvent.ToString();
                foreach (var page in browserPages)
                {
                    // Skips the sender, so a page does not receive its own change back.
                    if (!page.Key.Equals(pageKey))
                    {
                        // Each delivery has its own try, so one failing callback does not stop
                        // delivery to the rest.
                        try
                        {
                            var proxy = browserPages[page.Key];
                            Five9CtiUtilities.InvokeCallbackAsync(proxy, message);
                        }
                        catch (Exception e)
                        {
                            log.ErrorFormat("Exception: {0} \n jsonEvent:{1} \n pageId:{2} \n pageKey:{3}", e, jsonEvent, pageId, page.Key);
                        }
                    }
                }

            }
            catch (Exception err)
            {
                log.ErrorFormat("Exception: {0} \n jsonEvent:{1} \n pageId:{2}", err, jsonEvent, pageId);
            }
        }
    }
}
