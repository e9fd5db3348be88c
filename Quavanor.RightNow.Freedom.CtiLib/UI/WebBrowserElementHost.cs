/*
 * Hosts a WPF web browser view inside a Windows Forms panel so it can act as a content pane
 * through the IContentPaneControl and IAddInControl contracts. The constructor builds the view and
 * docks it in an ElementHost. The pane's title comes from the page name and its unique ID from the
 * dialog name. When the pane closes, the stored callback is called with the dialog name.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using RightNow.AddIns.AddInViews;

namespace Quavanor.RightNow.Freedom.CtiLib.UI
{
    public class WebBrowserElementHost : Panel, IContentPaneControl, IAddInControl
    {
        private string pageName;
        private string dialogName;
        /// <summary>
        /// Held as object and invoked through dynamic dispatch in Closed, so any callable that
        /// accepts the dialog name works; null means nothing is notified.
        /// </summary>
        private object removePageCallback;
        private List<IEditorRibbonButton> _buttons = new List<IEditorRibbonButton>();

        public WebBrowserElementHost(string url, string pageName, string dialogName, object objectForScripting, 
            object removePageCallback, byte[] postData, string headers)
        {
            this.pageName = pageName;
            this.dialogName = dialogName;
            this.removePageCallback = removePageCallback;

            // Make the panel transparent
            BackColor = Color.Transparent;
            // Set the height to avoid error on rendering
            Height = 50;

            // The view gets the dialog name, which it applies as the page's window name, so
            // UniqueID and the window name match.
            var webBrowserView = new WebBrowserView(url, dialogName, objectForScripting, postData, headers);
            var host = new ElementHost();
            host.Child = webBrowserView;
            // Fill docking makes the browser follow the panel's size once the panel is laid out.
            host.Dock = DockStyle.Fill;
            this.Controls.Add(host);
        }

        #region IContentPaneControl Members

        public bool BeforeClose()
        {
            return true; // allow closing
        }

        public void Closed()
        {
            // Dynamic binding means the call resolves at run time, and a callback that cannot take
            // one string argument throws here.
            dynamic callback = removePageCallback;
            if (callback != null)
            {
                callback(dialogName);
            }
        }

        public Image Image16
        {
            get { return null; }
        }

        public override string Text
        {
            get { return pageName; }
        }

        /// <summary>
        /// Returns the live list, which starts empty; callers that add buttons change this pane's
        /// own list.
        /// </summary>
        public IList<IEditorRibbonButton> RibbonButtons
        {
            get { return _buttons; }
        }

        public string UniqueID
        {
            get { return dialogName; }
        }

        #endregion

        public System.Windows.Forms.Control GetControl() { return this; }
    }
}
