/*
 * Hosts a web browser control that loads the agent web application from the configured main URL
 * and exposes the CTI library proxy to page script. When the URL's path contains main.html, a
 * background task first probes it with a HEAD request. On a 200 answer, the UI dispatcher adds the
 * addon query values, plus an escaped idpLoginUrl when one is configured, and navigates; on any
 * other outcome a misconfiguration message box is shown. Other URLs are loaded directly, and a
 * Navigating handler rewrites the first later move to main.html that lacks an addon query.
 */
using log4net;
using System;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Shell32;
using Quavanor.RightNow.Localization;
using Quavanor.RightNow.Freedom.CtiLib;

namespace Quavanor.RightNow.Freedom.Cti.UI
{
    [Export]
    public partial class NavigationSectionView : UserControl
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(NavigationSectionView));
        /// <summary>
        /// Sent as the value of the addon query parameter.
        /// </summary>
        private const string ADDON_NAME = "ora";
        /// <summary>
        /// Substring of a URL's local path that marks the agent page, checked both in the
        /// constructor and in the Navigating handler.
        /// </summary>
        private const string AGENT_PATH = "main.html";

        public NavigationSectionView()
        {
            InitializeComponent();

            string mainUrl = Five9ApplicationContext.Instance.MainFreedomURL;
            // With no main URL the browser stays blank and none of the setup below runs, not even
            // the scripting object.
            if (string.IsNullOrEmpty(mainUrl))
            {
                log.Error("Main Freedom URL is not set. No agent application will be loaded");
                return;
            }

            Five9CtiUtilities.HideScriptErrors(wbMain, Five9Settings.Settings.HideJavascriptErrors);
            wbMain.AllowDrop = false;
            wbMain.ObjectForScripting = Five9ApplicationContext.Instance.CtiLibProxy;
            log.InfoFormat("Navigate webbrowser to {0}", mainUrl);
            // Throws UriFormatException for a relative or malformed URL, so a bad setting fails
            // the constructor itself.
            Uri mainUri = new Uri(mainUrl);
            if (mainUri.LocalPath.Contains(AGENT_PATH))
            {
                // The HEAD probe blocks on network I/O, so it runs off the UI thread, and the
                // browser is only touched back on the dispatcher.
                Task.Factory.StartNew(() =>
                {
                    if (IsValidUrl(mainUrl))
                    {
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            //prepare main URL for agent page
                            string url = AddAddonQueriesToUrl(mainUrl);

                            if (!string.IsNullOrEmpty(Five9ApplicationContext.Instance.Five9AddInSettings.IdpLoginUrl))
                            {
                                if (!IsAbsoluteUrl(Five9ApplicationContext.Instance.Five9AddInSettings.IdpLoginUrl))
                                {
                                    ShowMessageBox(Five9Localization.GetLocalizedString("MessageBox.IdpLoginError.Caption"), Five9Localization.GetLocalizedString("MessageBox.IdpLoginError.Content"));
                                }
                                else
                                {
                                    // The URL already carries a query from AddAddonQueriesToUrl,
                                    // so '&' is the right separator here.
                                    url = string.Format("{0}&idpLoginUrl={1}", url, Uri.EscapeDataString(Five9ApplicationContext.Instance.Five9AddInSettings.IdpLoginUrl));
                                }
                            }

                            wbMain.Navigate(new Uri(url));
                        }));
                    }
                    else
                    {
                        ShowMessageBox(Five9Localization.GetLocalizedString("MessageBox.ImproperConfiguration.Caption"), Five9Localization.GetLocalizedString("MessageBox.ImproperConfiguration.Content"));
                    }
                });
            }
            else
            {
                wbMain.Navigating += new NavigatingCancelEventHandler(wbMain_Navigating);
                wbMain.Navigate(mainUri);
            }
        }

        private void wbMain_Navigating(object sender, NavigatingCancelEventArgs e)
        {
            log.InfoFormat("Navigating to host:{0}, localPath:{1}", e.Uri.Host, e.Uri.LocalPath);
            // A URL that was already rewritten contains "addon" in its query and passes through,
            // which stops an endless cancel-and-redirect loop.
            if (e.Uri.LocalPath.Contains(AGENT_PATH) && !e.Uri.Query.Contains("addon"))
            {
                e.Cancel = true;
                string url = AddAddonQueriesToUrl(e.Uri.ToString());
                wbMain.Navigate(url);
                log.InfoFormat("This is agent main page. Cancel navigating to:{0} and navigate to:{1}", e.Uri.ToString(), url);
                //after cancelling and redirecting, the event is called again 
                //early return is not enough - we need to remove the event handler
                wbMain.Navigating -= new NavigatingCancelEventHandler(wbMain_Navigating);
            }
        }

        private string AddAddonQueriesToUrl(string url)
        {
            // ParseQueryString decodes the existing query into an editable collection. Assigning a
            // key replaces any earlier value instead of duplicating it, and ToString re-encodes
            // the whole query.
            UriBuilder ub = new UriBuilder(url);
            var query = HttpUtility.ParseQueryString(ub.Query);
            query["addon"] = Uri.EscapeUriString(ADDON_NAME);
            query["addon_version"] = Uri.EscapeUriString(Five9CtiUtilities.GetCurrentVersion());

            ub.Query = query.ToString();
            return ub.ToString();
        }

        /// <summary>
        /// Check if the URL is valid.
        /// Reference: http://msdn.microsoft.com/en-us/library/ex3tzb4e(v=vs.110).aspx
        /// </summary>
        /// <param name="url">url string</param>
        /// <returns>true if return a valid response (200), false otherwise</returns>
        private bool IsValidUrl(string url)
        {
            log.Info("IsValidUrl: " + url);
            //validate the server certificate
            ServicePointManager.ServerCertificateValidationCallback += ValidateServerCertificate;

            try
            {
                HttpWebRequest request = System.Net.WebRequest.Create(url) as HttpWebRequest;
                request.Method = "HEAD";

                // GetResponse throws WebException for error statuses such as 404, so those are
                // caught below and return false; only a 200 answer returns true.
                var response = request.GetResponse() as HttpWebResponse;
                HttpStatusCode statusCode = response.StatusCode;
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

        private bool ValidateServerCertificate(object sender, X509Certificate certification, X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
        }

        private void ShowMessageBox(string caption, string content)
        {
            // BeginInvoke queues the box without waiting for it, so the background task can raise
            // it and carry on.
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                MessageBox.Show(content, caption, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }));
        }

        private bool IsAbsoluteUrl(string urlString)
        {
            if(string.IsNullOrEmpty(urlString))
            {
                return true;
            }
            return urlString.StartsWith("http://", StringComparison.InvariantCultureIgnoreCase)
                || urlString.StartsWith("https://", StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
