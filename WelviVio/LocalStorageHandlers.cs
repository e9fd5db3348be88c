/*
 * Keeps a registry of page callback objects keyed by page id string and relays local storage
 * change events from one page to the other registered pages. Callers get the four delegates from
 * the getters and invoke them. The add delegate registers a callback and, when the page URL has a
 * dialogName query parameter, records which page that dialog belongs to. The set-raw delegate
 * sends an event's text to each registered page except the sender, and the two removal delegates
 * drop a page by its id or by its dialog name. Exceptions in every handler are caught and logged,
 * not thrown.
 */
using log4net;
using System;
using System.Collections.Generic;

namespace WelviVio
{
    public class LocalStorageHandlers
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(LocalStorageHandlers));
        private AddLocalStorageHandler addLocalStorageHandler;
        private RemoveLocalStorageHandler removeLocalStorageHandler;
        private LocalStorageSetRawHandler localStorageSetRawHandler;
        private RemovePageFromBrowserPagesHandler removePageFromBrowserPagesHandler;
        /// <summary>
        /// Maps a page id string to the callback given at registration; only callbacks whose
        /// runtime type is a COM object are invoked.
        /// </summary>
        private readonly Dictionary<string, object> browserPages = new Dictionary<string, object>();
        /// <summary>
        /// Maps a dialog name from the page URL query to the page id registered with it, so a page
        /// can be dropped knowing only its dialog.
        /// </summary>
        private readonly Dictionary<string, string> dialogNameToPageIdMap = new Dictionary<string, string>();

        public LocalStorageHandlers()
        {
            this.addLocalStorageHandler = new AddLocalStorageHandler(AddStorageEventListenerInternal);
            this.removeLocalStorageHandler = new RemoveLocalStorageHandler(RemoveLocalStorage);
            this.localStorageSetRawHandler = new LocalStorageSetRawHandler(OnLocalStorageSetRawInternal);
            this.removePageFromBrowserPagesHandler = new RemovePageFromBrowserPagesHandler(RemovePageFromBrowserPages);
        }

        public AddLocalStorageHandler getAddLocalStorageHandler()
        {
            return this.addLocalStorageHandler;
        }

        public RemoveLocalStorageHandler getRemoveLocalStorageHandler()
        {
            return this.removeLocalStorageHandler;
        }

        public LocalStorageSetRawHandler getLocalStorageSetRawHandler()
        {
            return this.localStorageSetRawHandler;
        }

        public RemovePageFromBrowserPagesHandler getRemovePageFromBrowserPagesHandler()
        {
            return this.removePageFromBrowserPagesHandler;
        }

        private void RemovePageFromBrowserPages(string dialogName)
        {
            try
            {
                log.InfoFormat("RemovePageFromBrowserPages, dialogName:{0}", dialogName);
                // Unknown dialog names are ignored. The mapping is removed first, then the page
                // entry goes through the id-based removal.
                if (dialogNameToPageIdMap.ContainsKey(dialogName))
                {
                    string pageIdStr = dialogNameToPageIdMap[dialogName];
                    dialogNameToPageIdMap.Remove(dialogName);
                    RemoveStorageEventListenerInternal(pageIdStr);
                }
            }
            catch (Exception ex)
            {
                log.ErrorFormat("Exception, ex:{0}", ex);
            }
        }

        private void AddStorageEventListenerInternal(object storageEventCallback, object pageId, object pageUrl)
        {
            try
            {
                // A null pageId throws here; the exception is logged and nothing is registered.
                var pageIdStr = pageId.ToString();
                // The first registration wins: a second add for the same id keeps the original
                // callback.
                if (!browserPages.ContainsKey(pageIdStr))
                {
                    browserPages.Add(pageIdStr, storageEventCallback);
                }

                log.InfoFormat("AddStorageEventListenerInternal, pageIdStr:{0}, pageUrl:{1}", pageIdStr, pageUrl);

                if (pageUrl != null)
                {
                    // The third argument is read as an absolute URL; for example, a URL ending in
                    // "?dialogName=Search" maps "Search" to this page id. A relative or malformed
                    // string makes the Uri constructor throw, which is logged after the callback
                    // is already stored.
                    var url = new Uri(pageUrl.ToString());
                    var queryParameters = System.Web.HttpUtility.ParseQueryString(url.Query);
                    string dialogName = queryParameters.Get("dialogName");
                    if (dialogName != null)
                    {
                        // As with pages, an existing dialog name keeps its first page id.
                        if (!dialogNameToPageIdMap.ContainsKey(dialogName))
                        {
                            dialogNameToPageIdMap.Add(dialogName, pageIdStr);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.ErrorFormat("Exception, ex:{0}", ex);
            }
        }

        private void RemoveLocalStorage(object pageId)
        {
          RemoveStorageEventListenerInternal(pageId);
        }

        private void RemoveStorageEventListenerInternal(object pageId)
        {
            try
            {
                var pageIdStr = pageId.ToString();
                log.InfoFormat("RemoveStorageEventListenerInternal, pageIdStr:{0}", pageIdStr);
                // Removing an id that was never registered does nothing, and the dialog map is not
                // touched here.
                if (browserPages.ContainsKey(pageIdStr))
                {
                    browserPages.Remove(pageIdStr);
                }
            }
            catch (Exception ex)
            {
                log.ErrorFormat("Exception, ex:{0}", ex);
            }
        }

        private void OnLocalStorageSetRawInternal(object jsonEvent, object pageId)
        {
            try
            {
                // With a null sender id, the empty string is compared instead, so the event
                // reaches every page not registered under an empty id.
                string pageIdStr = String.Empty;
                if (pageId != null)
                {
                    pageIdStr = pageId.ToString();
                }

                // The event is converted once, and the same string goes to each page; a null
                // jsonEvent throws here and no page is notified.
                var callbackJsonObject = jsonEvent.ToString();

                foreach (KeyValuePair<string, object> page in browserPages)
                {
                    if (!page.Key.Equals(pageIdStr))
                    {
                        // This per-page try keeps one failing callback from stopping delivery to
                        // the remaining pages.
                        try
                        {
                            dynamic browserPage = browserPages[page.Key];
                            if (browserPage != null)
                            {
                                // The COM object is called directly with the event text through
                                // dynamic dispatch.
                                if (browserPage.GetType().FullName.Equals("System.__ComObject"))
                                {
                                  browserPage(callbackJsonObject);
                                }
                            }

                        }
                        catch (Exception ex)
                        {
                            log.ErrorFormat("Exception: {0} \n jsonEvent:{1} \n pageId:{2} \n pageKey:{3}", ex, jsonEvent, pageId, page.Key);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.ErrorFormat("Exception: {0} \n jsonEvent:{1} \n pageId:{2}", ex, jsonEvent, pageId);
            }
        }

        /// <summary>
        /// The add handler reads the third argument as the page URL from which the dialog name is
        /// parsed.
        /// </summary>
        public delegate void AddLocalStorageHandler(object callback, object pageId, object dialogName);
        public delegate void RemoveLocalStorageHandler(object pageId);
        public delegate void LocalStorageSetRawHandler(object jsonEvent, object pageId);
        public delegate void RemovePageFromBrowserPagesHandler(string dialogName);
    }
}
