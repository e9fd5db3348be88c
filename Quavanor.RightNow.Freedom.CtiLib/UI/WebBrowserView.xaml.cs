/*
 * Wraps a WPF WebBrowser that goes to a URL, posting form data with extra headers when any is
 * given, exposes a scripting object to the page, and names the page's window after each load. The
 * constructor stores the navigation arguments and sets up the browser. Navigation itself happens
 * in the pane's loaded handler, and the window name is set whenever a document finishes loading.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using mshtml;
using System.ComponentModel.Composition;

namespace Quavanor.RightNow.Freedom.CtiLib.UI
{
    /// <summary>
    /// Interaction logic for WebBrowserView.xaml
    /// </summary>
    [Export]
    public partial class WebBrowserView : UserControl
    {
        /// <summary>
        /// URL to be navigated.
        /// </summary>
        private String _url;

        /// <summary>
        /// Form data.
        /// </summary>
        private byte[] _postData;

        /// <summary>
        /// Headers.
        /// </summary>
        private string _headers;

        public WebBrowserView(string url, string name, dynamic objectForScripting, byte[] postData, string headers)
        {
            InitializeComponent();
            _url = url;
            _postData = postData;
            _headers = headers;
            // hid javascript errors if needed
            Five9CtiUtilities.HideScriptErrors(wbWindow, Five9CtiLibContext.Instance.HideJavascriptErrors);
            // create com visible host
            wbWindow.ObjectForScripting = objectForScripting;
            // Runs after every completed load, so the name is set again after each navigation, not
            // only the first.
            wbWindow.LoadCompleted += (sender, e) => { SetWindowName(wbWindow, name); };
        }

        private void WebBrowserPane_Loaded(object sender, RoutedEventArgs e)
        {
            if (_postData != null)
            {
                // An empty target frame name keeps the page in this browser; the POST body and
                // headers are sent only on this branch.
                wbWindow.Navigate(_url, string.Empty, _postData, _headers);
            }
            else
            {
                wbWindow.Navigate(_url);
            }
        }

        private void SetWindowName(WebBrowser browser, string name)
        {
            // The window name is reached through the MSHTML document's parent window.
            HTMLDocument doc = browser.Document as HTMLDocument;
            IHTMLWindow2 win = (IHTMLWindow2)doc.parentWindow;
            win.window.name = name;
        }
    }
}
