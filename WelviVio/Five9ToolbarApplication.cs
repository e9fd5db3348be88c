/*
 * Opens a narrow Windows Forms window that hosts a toolbar control, which loads an HTTPS page and
 * is linked to an Internet Explorer window that is already open. The constructor works in a set
 * order. First it writes IE emulation values to the registry. Then it finds the IE window whose
 * URL matches the one passed in. Last, it builds the toolbar URL, checks it with a HEAD request,
 * sets cookies in IE and points the control at the URL. The matched IE window is passed to the
 * control and also supplies the originPage parameter.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SHDocVw;
using mshtml;
using System.Net;
using System.Web.Script.Serialization;
using System.Reflection;

using log4net;

using Five9IEToolbar;
using Five9IEToolbar.Settings;

using System.IO;
using Microsoft.Win32;
using System.Diagnostics;
using System.Drawing;

namespace WelviVio
{
    public class Five9ToolbarApplication : Form
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(Five9ToolbarApplication));

        private SHDocVw.InternetExplorer ie;

        private System.ComponentModel.IContainer components;

        private Five9ToolbarControl five9IEToolbar;

        /// <summary>
        /// This is a per-user key, and each value under it is named after an executable file name.
        /// </summary>
        private readonly string ieEmulationRegistryKey = @"HKEY_CURRENT_USER\SOFTWARE\Microsoft\Internet Explorer\MAIN\FeatureControl\FEATURE_BROWSER_EMULATION";
        private readonly string ieEmulationExecName = @"WelviVio.exe";
        private readonly string ieEmulationExec32Name = @"WelviVio32.exe";
        /// <summary>
        /// Only existing values below this number are raised to it. A higher value is left as it
        /// is.
        /// </summary>
        private readonly int ie11EmulationRegistryValue = 11001;

        public Five9ToolbarApplication(string addonName, string toolbarHtml, string ieLocationURL, string cookies)
        {
            InitializeComponent();

            // The window is 200 pixels wide and as tall as the working area of the screen that
            // holds it.
            var wWidth = 200;
            var wHeight = Screen.GetWorkingArea(this).Height;
            ClientSize = new System.Drawing.Size(wWidth, wHeight);

            log.InfoFormat("Five9ToolbarApplication. addonName:{0}, toolbarHtml:{1}, ieLocationURL:{2}, cookies:{3}",
                addonName, toolbarHtml, ieLocationURL, string.IsNullOrEmpty(cookies) ? string.Empty : "***");

            // The emulation values are set before the control first navigates. The IE window is
            // found before CreateApp, because CreateApp reads its document URL.
            SetUpIeEmulation();
            ie = GetIEInstance(ieLocationURL);
            CreateApp(addonName, toolbarHtml, cookies);
        }

        private void CreateApp(string addonName, string toolbarHtml, string cookies)
        {
            log.Debug("CreateApp");
            string addon_version = Uri.EscapeUriString(Assembly.GetExecutingAssembly().GetName().Version.ToString());
            addon_version = addon_version.Remove(addon_version.LastIndexOf('.'));
            // toolbarHtml is added as it stands, with no escaping.
            string toolbarUrl = "https://" + Storage.FreedomHost + "/clients/integrations/" + toolbarHtml;
            toolbarUrl += "?addon=" + Uri.EscapeUriString(addonName);
            toolbarUrl += "&addon_version=" + addon_version;
            toolbarUrl += "&allusers=" + Storage.AllUsers;

            string idpLoginUrl = Storage.IdpLoginUrl;
            if (!string.IsNullOrEmpty(idpLoginUrl))
            {
                // EscapeDataString also encodes reserved characters such as '&' and '?', so a full
                // URL can be sent as one parameter value.
                toolbarUrl += "&idpLoginUrl=" + Uri.EscapeDataString(idpLoginUrl);
            }

            // ie is null when no IE window matched, and then originPage is left out.
            if (ie != null && !String.IsNullOrEmpty(ie.Document.URL))
            {
                toolbarUrl += "&originPage=" + Uri.EscapeDataString(ie.Document.URL);
            }
            log.Info("Open url in toolbar: " + toolbarUrl);

            var lbl = new Label()
            {
                Text = "Please Wait ...",
                AutoSize = true,
            };
            this.Controls.Add(lbl);
            lbl.BringToFront();

            // The control receives the IE reference even when it is null.
            five9IEToolbar.IE = ie;

            // This runs a network request synchronously inside the constructor. If it fails, the
            // warning box appears and the "Please Wait" label stays on the form.
            if (IsValidUrl(toolbarUrl))
            {
                log.Debug("set five9IEToolbar.Toolbar.Url to " + toolbarUrl);
                // Cookies are written before Url is set, so the first page load already carries
                // them.
                SetCookie(cookies);
                five9IEToolbar.Url = new Uri(toolbarUrl);
                this.Controls.Remove(lbl);
            }
            else
            {
                MessageBox.Show("Improper configuration. Please check with administrator.", "Quavanor Plus Adapter Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        private void SetCookie(string cookies)
        {
            if (String.IsNullOrEmpty(cookies))
                return;

            /*
             * Cookie format:
                cookie1^cookieValue1^^..^^cookie3URL^cookie3Value^.
             */
            string[] cookieArray = cookies.Trim().Split(new string[] { "^^" }, StringSplitOptions.None);
            foreach (string cookie in cookieArray)
            {
                var brokenCookie = cookie.Split('^');
                if (brokenCookie.Length == 2)
                {
                    log.Info(string.Format("Set IE Cookie for {0}", brokenCookie[0]));
                    try
                    {
                        // A malformed URL throws here. The catch below logs it and moves on to the
                        // next entry.
                        var cookieUrl = new Uri(brokenCookie[0]);
                        CookieContainer cc = CookieHelper.GetIECookieContainer(cookieUrl, brokenCookie[1]);
                        foreach ( var c in cc.GetCookies( cookieUrl ) )
                        {
                            CookieHelper.SetIECookie(cookieUrl.AbsoluteUri, c.ToString());
                        }
                    }
                    catch (Exception ex)
                    {
                        log.Warn("Could not set cookies for: " + brokenCookie[0], ex);
                    }
                }
                else
                {
                    log.Info(string.Format("Set IE Cookie: broken part of {0} fields", brokenCookie.Length));
                }
            }
        }

        private bool IsValidUrl(string url)
        {
            log.Info("IsValidUrl: " + url);
            // The handler is attached only while this request runs and is removed in finally, even
            // when the request throws.
            ServicePointManager.ServerCertificateValidationCallback += ValidateServerCertificate;
            try
            {
                var httpWebRequest = WebRequest.Create(url) as HttpWebRequest;
                httpWebRequest.Method = "HEAD";
                // GetResponse throws a WebException for error status codes, so those end up in the
                // catch block and return false.
                var response = httpWebRequest.GetResponse() as HttpWebResponse;
                var statusCode = response.StatusCode;
                response.Close();
                log.Info("Response StatusCode:" + statusCode);
                return statusCode == HttpStatusCode.OK;
            }
            catch (Exception e)
            {
                log.Error("Exception:" + e);
                return false;
            }
            finally
            {
                ServicePointManager.ServerCertificateValidationCallback -= ValidateServerCertificate;
            }
        }

        private bool ValidateServerCertificate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certification, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            log.Debug("ValidateServerCertificate");
            // Only certificates with no policy errors are accepted.
            return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
        }

        private InternetExplorer GetIEInstance(string ieLocationURL)
        {
            // Only an empty string returns at once. Otherwise every shell window is checked, and
            // the first one whose URL matches exactly, with case counted, is returned.
            if (ieLocationURL == string.Empty) return null;

            ShellWindows shellWindows = new ShellWindows();
            foreach (InternetExplorer ieItem in shellWindows)
            {
                if (ieItem.LocationURL.Equals(ieLocationURL))
                {
                    return ieItem;
                }
            }
            return null;
        }

        public void SetUpIeEmulation()
        {
            try
            {
                // A missing value or key reads as 7000, which is below the target, so it gets written.
                if ((int)(Registry.GetValue(ieEmulationRegistryKey, ieEmulationExecName, 7000) ?? 7000) < ie11EmulationRegistryValue)
                {
                    Registry.SetValue(ieEmulationRegistryKey, ieEmulationExecName, this.ie11EmulationRegistryValue, RegistryValueKind.DWord);
                }
                if ((int)(Registry.GetValue(ieEmulationRegistryKey, ieEmulationExec32Name, 7000) ?? 7000) < ie11EmulationRegistryValue)
                {
                    Registry.SetValue(ieEmulationRegistryKey, ieEmulationExec32Name, this.ie11EmulationRegistryValue, RegistryValueKind.DWord);
                }
            }
            catch (Exception e)
            {
                // Errors are logged but not rethrown, so building the form continues without the
                // registry values.
                log.Error("Exception occured while updating IE emulation mode:" + e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The ClientSize of 284 by 262 set here is replaced by the constructor after this method
        /// runs.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Five9ToolbarApplication));
            this.five9IEToolbar = new Five9ToolbarControl();
            this.SuspendLayout();
            // 
            // five9IEToolbar
            // 
            this.five9IEToolbar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.five9IEToolbar.IE = null;
            this.five9IEToolbar.Location = new System.Drawing.Point(0, 0);
            this.five9IEToolbar.MinimumSize = new System.Drawing.Size(20, 20);
            this.five9IEToolbar.Name = "five9IEToolbar";
            this.five9IEToolbar.Size = new System.Drawing.Size(284, 262);
            this.five9IEToolbar.TabIndex = 0;
            // 
            // Five9ToolbarApplication
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Controls.Add(this.five9IEToolbar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Five9ToolbarApplication";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Quavanor Adapter";
            this.ResumeLayout(false);
        }
    }
}
