using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using Five9IEToolbar.Settings;

namespace Five9IEToolbar
{
    /// <summary>
    /// Browser toolbar button of an add-on variant. When the browser runs it, it starts the side
    /// window WelviVio.exe from the button's folder for the browser's current page, with the variant
    /// as the add-on name and the page that Storage holds for the variant.
    /// </summary>
    [ComVisible(true)]
    public class Five9IEToolbarButton : IObjectWithSite, IOleCommandTarget
    {
        private const string SIDE_WINDOW_EXE = "WelviVio.exe";
        private const int S_OK = 0;
        private const int E_FAIL = unchecked((int)0x80004005);
        private const uint OLECMDF_SUPPORTED = 1;
        private const uint OLECMDF_ENABLED = 2;

        private readonly string addonName;
        private object site;

        public Five9IEToolbarButton(string addonName)
        {
            this.addonName = addonName;
        }

        public int SetSite(object site)
        {
            this.site = site;
            return S_OK;
        }

        public int GetSite(ref Guid riid, out IntPtr ppvSite)
        {
            ppvSite = IntPtr.Zero;
            if (site == null)
            {
                return E_FAIL;
            }
            var unknown = Marshal.GetIUnknownForObject(site);
            try
            {
                return Marshal.QueryInterface(unknown, ref riid, out ppvSite);
            }
            finally
            {
                Marshal.Release(unknown);
            }
        }

        public int QueryStatus(ref Guid pguidCmdGroup, uint cCmds, OLECMD[] prgCmds, IntPtr pCmdText)
        {
            for (var i = 0; i < cCmds; i++)
            {
                prgCmds[i].cmdf = OLECMDF_SUPPORTED | OLECMDF_ENABLED;
            }
            return S_OK;
        }

        public int Exec(ref Guid pguidCmdGroup, uint nCmdID, uint nCmdexecopt, IntPtr pvaIn, IntPtr pvaOut)
        {
            if (site == null)
            {
                return E_FAIL;
            }
            // The site is the browser window; its LocationURL is the current page's address.
            string currentPage = ((dynamic)site).LocationURL;
            var sideWindow = Path.Combine(Path.GetDirectoryName(GetType().Assembly.Location), SIDE_WINDOW_EXE);
            var arguments = string.Format("\"{0}\" \"{1}\" \"{2}\"", addonName, Storage.GetPage(addonName), currentPage);
            Process.Start(new ProcessStartInfo(sideWindow, arguments) { UseShellExecute = false });
            return S_OK;
        }
    }
}
