/*
 * Keeps the state that all the add-in components share in one lazily created instance: the host
 * global context, add-in settings, the main URL and a lazily created proxy. The first read of
 * Instance runs the constructor. The constructor configures log4net from a file beside the
 * assembly before anything logs, then loads saved settings. Components store the host context here
 * when they first initialize and call OnLogin. The logout handler calls OnLogout, which moves
 * itself onto the WPF dispatcher thread before clearing stored pages.
 */
namespace Quavanor.RightNow.Freedom.Cti
{
    using System;
    using System.IO;
    using log4net;
    using log4net.Config;
    using global::RightNow.AddIns.AddInViews;
    using System.Reflection;
    using System.Windows;
    using Quavanor.RightNow.Freedom.Cti.RightNow;

    /// <summary>
    /// Summary description for Five9ApplicationContext.
    /// This class is implemented as a Singleton and serves as a storage for state items
    /// that are to be shared throughout the application instance.
    /// </summary>    
    public class Five9ApplicationContext
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(Five9ApplicationContext));
        private static Five9ApplicationContext _instance = null;
        /// <summary>
        /// The {0} slot takes the lowercased domain suffix passed to MainFreedomURL.
        /// </summary>
        private const string FREEDOM_URL_TEMPLATE = "https://app.quavanor{0}/clients/integrations/rn.main.html";
        
        // Stores interface to Quavanor RightNow object
        public IGlobalContext RightNowGlobalContext { get; set; }

        public Five9AddInSettings Five9AddInSettings = new Five9AddInSettings();

        /// <summary>
        /// Null until MainFreedomURL is first set; the getter does no defaulting.
        /// </summary>
        public string _freedomUrl;

        public string MainFreedomURL
        {
            get
            {
                return _freedomUrl;
            }                
            set
            {
                // Null or empty falls back to the default suffix, which also keeps value[0] below
                // in range.
                if (string.IsNullOrEmpty(value))
                {
                    value = ".com";
                }
                // A leading dot marks a domain suffix to expand into the template, so ".EU" goes
                // in as ".eu" after the host prefix; any other value is kept verbatim as a full
                // URL.
                if (value[0] == '.')
                {
                    _freedomUrl = string.Format(FREEDOM_URL_TEMPLATE, value.ToLower());
                }
                else
                {
                    _freedomUrl = value;
                }
            }
        }


        private AssemblyProxyCtiLib _ctiLibProxy;

        public AssemblyProxyCtiLib CtiLibProxy
        {
            get
            {
                // Created on the first read and reused from then on.
                if (_ctiLibProxy == null)
                {
                    _ctiLibProxy = new AssemblyProxyCtiLib();
                }
                return _ctiLibProxy;
            }
        }

        /// <summary>
        /// Instance returns the singleton Five9ApplicationContext object
        /// </summary>
        public static Five9ApplicationContext Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new Five9ApplicationContext();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Constructor that is marked protected to prevent directly constructing a
        /// singleton instance.
        /// </summary>
        protected Five9ApplicationContext()
        {
            // Configure logging
            string extensionDir = System.IO.Path.GetDirectoryName(typeof(Five9ApplicationContext).Assembly.Location);
            // log4net.config must sit in the same directory as the add-in assembly.
            FileInfo logConfigFile = new FileInfo(extensionDir + @"\log4net.config");
            XmlConfigurator.Configure(logConfigFile);

            log.Info("Quavanor RightNow Adapter version " + Assembly.GetExecutingAssembly().GetName().Version + " initializing...");
            
            // When the singleton is constructed, it loads the Five9Settings object
            Five9Settings.Load();
        }        

        /// <summary>
        /// Only logs; the add-in components call it from whichever Initialize first finds
        /// RightNowGlobalContext unset.
        /// </summary>
        public void OnLogin()
        {
            log.Info("+++OnLogin()");
        }

        public void OnLogout()
        {                        
            // When called off the UI thread, it queues itself on the application dispatcher and
            // returns at once, so the page removal always runs on the dispatcher thread;
            // Application.Current must exist.
            if (!Application.Current.Dispatcher.CheckAccess())
            {
                Application.Current.Dispatcher.BeginInvoke((Action)OnLogout);
                return;
            }

            log.Info("+++OnLogout()");
            ProxyMethods.LocalStorageHandlers.RemoveAllPages();
        }

        public void OnConsoleOpen()
        {
            log.Info("+++OnConsoleOpen()");
        }

        public void OnConsoleClose()
        {
            log.Info("+++OnConsoleClose()");
        }
    }
}
