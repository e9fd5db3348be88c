using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SHDocVw;
using WelviVio;
using WelviVio.MsgBus;

namespace Five9IEToolbar
{
    /// <summary>
    /// The side window's toolbar: a web browser fills it and loads Url. The page's object for
    /// scripting bridges it to the message bus and to the shared local storage.
    /// </summary>
    public class Five9ToolbarControl : UserControl
    {
        private readonly WebBrowser browser;

        public Five9ToolbarControl()
        {
            browser = new WebBrowser
            {
                Dock = DockStyle.Fill,
                ObjectForScripting = new Five9ToolbarScriptingObject()
            };
            Controls.Add(browser);
        }

        /// <summary>
        /// The browser window that the side window stands beside, if one was found.
        /// </summary>
        public InternetExplorer IE { get; set; }

        public Uri Url
        {
            get { return browser.Url; }
            set { browser.Url = value; }
        }
    }

    /// <summary>
    /// The page's object for scripting: the message bus port and the shared local storage handlers.
    /// </summary>
    [ComVisible(true)]
    public class Five9ToolbarScriptingObject
    {
        private readonly ExternalPort externalPort = new ExternalPort();
        private readonly LocalStorageHandlers localStorageHandlers = new LocalStorageHandlers();

        public void OnMessageFromAddon(object callback)
        {
            externalPort.OnMessageFromAddon(callback);
        }

        public void PostMessageToAddon(object data)
        {
            externalPort.PostMessageToAddon(data);
        }

        public LocalStorageHandlers.AddLocalStorageHandler getAddLocalStorageHandler()
        {
            return localStorageHandlers.getAddLocalStorageHandler();
        }

        public LocalStorageHandlers.RemoveLocalStorageHandler getRemoveLocalStorageHandler()
        {
            return localStorageHandlers.getRemoveLocalStorageHandler();
        }

        public LocalStorageHandlers.LocalStorageSetRawHandler getLocalStorageSetRawHandler()
        {
            return localStorageHandlers.getLocalStorageSetRawHandler();
        }

        public LocalStorageHandlers.RemovePageFromBrowserPagesHandler getRemovePageFromBrowserPagesHandler()
        {
            return localStorageHandlers.getRemovePageFromBrowserPagesHandler();
        }
    }
}
