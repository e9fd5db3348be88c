/*
 * Opens web pages either as editor tabs in the host automation context or as separate WPF windows,
 * keyed by dialog name. A second request for the same name focuses the existing tab or window
 * instead of opening another. Windows are tracked in browserWindows, while the host tracks tabs.
 * CloseWebBrowser first invokes the page-removal callback from SetRemovePageCallback, which is
 * also handed to each new tab, and then drops the window or closes the tab.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Quavanor.RightNow.Freedom.CtiLib.UI;
using Quavanor.RightNow.Freedom.CtiLib;
using log4net;
using RightNow.AddIns.AddInViews;

namespace Quavanor.RightNow.Freedom.CtiLib.WebBrowserInteraction.Handlers {
    internal class WebBrowserComponent {
        private static readonly ILog log = LogManager.GetLogger(typeof(WebBrowserComponent));
        /// <summary>
        /// Maps each dialog name to its open window, shared by all callers of these static methods.
        /// </summary>
        private static Dictionary<string, Window> browserWindows = new Dictionary<string, Window>();
        /// <summary>
        /// The callback is held as object and invoked dynamically with one string, the dialog name;
        /// null means nobody is told.
        /// </summary>
        private static object removePageCallback;

        public static void SetRemovePageCallback(object removePageCallback) {
            WebBrowserComponent.removePageCallback = removePageCallback;
        }

        public static void OpenUrlInTab(string openURL, string pageName, string dialogName, object objectForScripting, byte[] postData, string headers) {
            // A null or empty URL or dialog name returns silently, without logging.
            if (string.IsNullOrEmpty(openURL) || string.IsNullOrEmpty(dialogName)) {
                return;
            }
            try {
                // The dialog name is the identity: an open editor with that name is focused, and
                // openURL is not loaded again.
                if (Five9CtiLibContext.Instance.RightNowGlobalContext.AutomationContext.IsEditorOpen(dialogName)) {
                    log.InfoFormat("Focus existing tab. Url: {0}, pageName: {1}, dialogName: {2} ", openURL, pageName, dialogName);
                    Five9CtiLibContext.Instance.RightNowGlobalContext.AutomationContext.FindAndFocus(dialogName);
                } else {
                    log.InfoFormat("Open new tab. Url: {0}, pageName: {1}, dialogName: {2} ", openURL, pageName, dialogName);
                    IContentPaneControl webBrowser = new WebBrowserElementHost(openURL, pageName, dialogName, objectForScripting, removePageCallback, postData, headers);
                    Five9CtiLibContext.Instance.RightNowGlobalContext.AutomationContext.OpenEditor(webBrowser);
                }
            } catch (Exception e) {
                log.Error("Unable to open URL", e);
            }
        }

        public static void OpenUrlInNewWindow(string openURL, string pageName, string dialogName, object objectForScripting) {
            if (string.IsNullOrEmpty(openURL) || string.IsNullOrEmpty(dialogName)) {
                return;
            }
            try {
                if (browserWindows.ContainsKey(dialogName)) {
                    log.InfoFormat("Focus window. Url: {0}, pageName: {1}, dialogName: {2} ", openURL, pageName, dialogName);
                    browserWindows[dialogName].Focus();
                } else {
                    log.InfoFormat("Create new window. Url: {0}, pageName: {1}, dialogName: {2} ", openURL, pageName, dialogName);
                    WebBrowser browser = new WebBrowser();
                    browser.HorizontalAlignment = HorizontalAlignment.Stretch;
                    browser.VerticalAlignment = VerticalAlignment.Stretch;
                    Window window = new Window();
                    window.Owner = Five9CtiLibContext.Instance.MainWpfWindow;
                    window.Content = browser;
                    window.Title = pageName;
                    window.Show();
                    // The window is added to the map right after Closed is attached, so
                    // window_Closed can look it up.
                    window.Closed += window_Closed;
                    browserWindows.Add(dialogName, window);
                    // Script-error hiding and the scripting object are set before Navigate, so
                    // they apply from the first page load.
                    Five9CtiUtilities.HideScriptErrors(browser, Five9CtiLibContext.Instance.HideJavascriptErrors);
                    browser.ObjectForScripting = objectForScripting;
                    browser.Navigate(openURL);
                }
            } catch (Exception e) {
                log.Error("Unable to open URL", e);
            }
        }

        private static void window_Closed(object sender, EventArgs e) {
            Window closedWindow = (Window)sender;
            // The title is only a fallback. The loop finds the real key because the title holds
            // pageName, which can differ from dialogName.
            string dialogName = closedWindow.Title;
            foreach (KeyValuePair<string, Window> entry in browserWindows) {
                if (entry.Value == closedWindow) {
                    dialogName = entry.Key;
                    break;
                }
            }
            // When the user closes a window, it reaches CloseWebBrowser here, which tells the
            // callback and drops the map entry.
            CloseWebBrowser(dialogName);
        }

        /// <summary>
        /// The hosting page is told first, for windows and tabs alike. After that, the window entry
        /// is removed, or the editor is closed. A window closed here is detached from window_Closed
        /// first, so the page is told only once.
        /// </summary>
        public static void CloseWebBrowser(string dialogName) {
            dynamic callback = removePageCallback;
            if (callback != null) {
                callback(dialogName);
            }
            if (browserWindows.ContainsKey(dialogName)) {
                browserWindows[dialogName].Closed -= window_Closed;
                browserWindows[dialogName].Close();
                browserWindows.Remove(dialogName);
                log.Info("Browser closed " + dialogName);
            } else {
                Five9CtiLibContext.Instance.RightNowGlobalContext.AutomationContext.CloseEditor(dialogName);
                log.Info("Tab closed " + dialogName);
            }
        }
    }
}
