/*
 * Gives the host a navigation section control and exposes the add-in's configuration properties.
 * Initialize stores the host context in the shared Five9ApplicationContext singleton if none is
 * stored yet, then sets the current thread's UI culture from the host language id. CreateControl
 * hands back one cached host control until that control is disposed. Every configuration property
 * reads and writes through Five9ApplicationContext.Instance, so values set here are seen by all
 * components sharing that instance, and setters log the stored value after writing it.
 */
using System;
using log4net;
using System.Threading;
using System.Globalization;
using RightNow.AddIns.AddInViews;
using Quavanor.RightNow.Freedom.Cti;
using Quavanor.RightNow.Freedom.Cti.RightNow;
using Quavanor.RightNow.Freedom.Cti.UI;
using Quavanor.RightNow.Freedom.Cti.Properties;
using Quavanor.RightNow.Localization;
using System.Reflection;

namespace Quavanor.RightNow.Freedom.Cti.RightNow.AddIns
{
    /// <summary>
    /// Five9NavigationSectionFactory implements INavigationSectionFactory2 interface
    /// </summary>        
    public class Five9NavigationSectionFactory : INavigationSectionFactory2
    {
        /// <summary>
        /// The logger is named after this type; the two workspace factory classes also log under
        /// this name.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(Five9NavigationSectionFactory));
        
        /// <summary>
        /// Used by Oracle's Right Now System to get the Text property.
        /// </summary>
        public string Text
        {
            get
            {
                // Text and Tooltip both return the same localized title.
                return ELEMENT_NAME;
            }
        }

        /// <summary>
        /// Used by Oracle's Right Now System to get the Tooltip property
        /// </summary>
        public string Tooltip
        {
            get
            {
                return ELEMENT_NAME;
            }
        }

        /// <summary>
        /// Used by Oracle's Right Now System to get the Image16 property
        /// </summary>
        public System.Drawing.Image Image16
        {
            get
            {
                return Quavanor.RightNow.Freedom.Cti.Properties.Resources.Five9Icon;
            }
        }
        
        /// <summary>
        /// Evaluated once when the factory is constructed, so the culture set later in Initialize
        /// does not change this stored title.
        /// </summary>
        string ELEMENT_NAME = Five9Localization.GetLocalizedString("Rightnow.AddIns.Title");

        /// <summary>
        /// Holds the control handed back by CreateControl; null until its first call.
        /// </summary>
        private NavigationSectionElementHost _navigationSectionElementHost = null;

        /// <summary>
        /// Used by Oracle's RightNow System to get the control associated with the factory class.
        /// </summary>
        /// <param name="inDesignMode">Boolean to tell the if the RightNow server is in design mode.
        /// Always passed in as false for now</param>
        /// <returns>The control to be displayed as the navigation section</returns>
        public INavigationSection2 CreateControl(bool inDesignMode)
        {
            log.Info("NavigationSectionElementHost current thread locale:" + Thread.CurrentThread.CurrentUICulture.Name);
            log.Info("+++CreateControl: inDesignMode[" + inDesignMode + "]");            

            // A new host control is built only on the first call or after the previous one was
            // disposed; otherwise every call returns the same instance.
            if (_navigationSectionElementHost == null || _navigationSectionElementHost.IsDisposed)
            {
                log.Info("Creating NavigationSectionElementHost Control");
                _navigationSectionElementHost = new NavigationSectionElementHost();
            }
            return _navigationSectionElementHost;
        }

        /// <summary>
        /// Used by Oracle's Right Now System to tell us that the add-in has been loaded
        /// </summary>
        /// <param name="context">Context object to access to the Right Now API</param>
        /// <returns>True when the initialization is done</returns>
        public bool Initialize(IGlobalContext context)
        {
            // Logs the assembly version before any other initialization step.
            log.Info("Quavanor Navigation Section Factory version " + Assembly.GetExecutingAssembly().GetName().Version + " initializing...");                     
            // Only the first component to initialize, whether this factory or another add-in
            // class, stores its context and triggers OnLogin; later calls keep the stored context
            // and skip OnLogin.
            if (Five9ApplicationContext.Instance.RightNowGlobalContext == null)
            {
                Five9ApplicationContext.Instance.RightNowGlobalContext = context;      
                Five9ApplicationContext.Instance.OnLogin();
            }

            // Writes to the host log through the context passed in, not the stored one, which may
            // belong to another component.
            context.LogMessage("Quavanor Navigation Section Factory Initialized");
            log.Info("Quavanor Navigation Section Factory Initialized");

            log.Debug("Locale in current thread: " + Thread.CurrentThread.CurrentUICulture.Name);
            // The host language id is mapped to a culture name; a null or unknown name makes the
            // CultureInfo constructor throw, so Initialize would not return true.
            string currentlocale = LanguageIdMap.GetCultureNameFromLangId(context.LanguageId);
            log.Debug("Set current thread locale to OracleSvC locale: " + currentlocale);            
            // Affects only the calling thread's UI culture; other threads keep theirs.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(currentlocale);

            // Returns true on every path that reaches the end; exceptions from the steps above
            // propagate to the caller.
            return (true);
        }

        public bool CreateNewContactIfNotFound
        {
            get 
            {
                // Case-insensitive match on the shared setting: "contact" or "CONTACT" gives true,
                // while an empty, null or other object name gives false.
                return String.Compare("Contact", Five9ApplicationContext.Instance.Five9AddInSettings.CreateNewObjectIfNotFound, true) == 0;
            }
            set 
            {
                log.Info("ServerConfigProperty: CreateNewContactIfNotFound set to " + value);
                // True stores "Contact" and false stores an empty string, so setting false also
                // clears any other object name held in CreateNewObjectIfNotFound.
                if (value == true)
                {
                    CreateNewObjectIfNotFound = "Contact";
                }
                else
                {
                    CreateNewObjectIfNotFound = "";
                }                
            }
        }

        public string CreateNewObjectIfNotFound
        {
            get 
            {
                // Shares its storage with CreateNewContactIfNotFound, so a write through either
                // property is seen by both.
                return Five9ApplicationContext.Instance.Five9AddInSettings.CreateNewObjectIfNotFound;
            }
            set 
            {
                Five9ApplicationContext.Instance.Five9AddInSettings.CreateNewObjectIfNotFound = value;
                log.Info("ServerConfigProperty: CreateNewObjectIfNotFound set to " + Five9ApplicationContext.Instance.Five9AddInSettings.CreateNewObjectIfNotFound);
            }
        }

        public string FreedomURL
        {
            get
            {
                return Five9ApplicationContext.Instance.MainFreedomURL;
            }
            set
            {
                // The value passes through MainFreedomURL's normalization, so a suffix such as
                // ".EU" is stored and logged as the full expanded URL, and null or empty becomes
                // the default URL.
                Five9ApplicationContext.Instance.MainFreedomURL = value;
                log.Info("ServerConfigProperty: FreedomURL set to " + Five9ApplicationContext.Instance.MainFreedomURL);
            }
        }

        /// <summary>
        /// This and the properties below pass values straight through to the shared settings object
        /// without validation; each setter logs the value read back from the settings after storing
        /// it.
        /// </summary>
        public string IncidentIDFields
        {
            get
            {
                return Five9ApplicationContext.Instance.Five9AddInSettings.IncidentIDFields;
            }
            set
            {
                Five9ApplicationContext.Instance.Five9AddInSettings.IncidentIDFields = value;
                log.Info("ServerConfigProperty: IncidentIDFields set to " + Five9ApplicationContext.Instance.Five9AddInSettings.IncidentIDFields);
            }
        }

        public string ContactIDFields
        {
            get
            {
                return Five9ApplicationContext.Instance.Five9AddInSettings.ContactIDFields;
            }
            set
            {
                Five9ApplicationContext.Instance.Five9AddInSettings.ContactIDFields = value;
                log.Info("ServerConfigProperty: ContactIDFields set to " + Five9ApplicationContext.Instance.Five9AddInSettings.ContactIDFields);
            }
        }

        /// <summary>
        /// The report id is stored as given; zero or negative ids are not rejected here.
        /// </summary>
        public int MyCallsTodayReportId
        {
            get
            {
                return Five9ApplicationContext.Instance.Five9AddInSettings.MyCallsTodayReportId;
            }
            set
            {
                Five9ApplicationContext.Instance.Five9AddInSettings.MyCallsTodayReportId = value;
                log.Info("ServerConfigProperty: MyCallsTodayReportId set to " + Five9ApplicationContext.Instance.Five9AddInSettings.MyCallsTodayReportId);
            }
        }

        public string IdpLoginUrl
        {
            get
            {
                return Five9ApplicationContext.Instance.Five9AddInSettings.IdpLoginUrl;
            }
            set
            {
                Five9ApplicationContext.Instance.Five9AddInSettings.IdpLoginUrl = value;
                log.Info("ServerConfigProperty: IdpLoginUrl set to " + Five9ApplicationContext.Instance.Five9AddInSettings.IdpLoginUrl);
            }
        }

        /// <summary>
        /// The seconds value is stored as given, with no range check on zero or negative values.
        /// </summary>
        public int InteractionPopupTimeoutSec
        {
            get
            {
                return Five9ApplicationContext.Instance.Five9AddInSettings.InteractionPopupTimeoutSec;
            }
            set
            {
                Five9ApplicationContext.Instance.Five9AddInSettings.InteractionPopupTimeoutSec = value;
                log.Info("ServerConfigProperty: InteractionPopupTimeoutSec set to " + Five9ApplicationContext.Instance.Five9AddInSettings.InteractionPopupTimeoutSec);
            }
        }

        public bool EnableWildcardSearch
        {
            get
            {
                return Five9ApplicationContext.Instance.Five9AddInSettings.EnableWildcardSearch;
            }
            set
            {
                Five9ApplicationContext.Instance.Five9AddInSettings.EnableWildcardSearch = value;
                log.Info("ServerConfigProperty: EnableWildcardSearch set to " + Five9ApplicationContext.Instance.Five9AddInSettings.EnableWildcardSearch);
            }
        }

        public bool ScreenpopC2DSearch
        {
            get
            {
                return Five9ApplicationContext.Instance.Five9AddInSettings.ScreenpopC2DSearch;
            }
            set
            {
                Five9ApplicationContext.Instance.Five9AddInSettings.ScreenpopC2DSearch = value;
                log.Info("ServerConfigProperty: ScreenpopC2DSearch set to " + Five9ApplicationContext.Instance.Five9AddInSettings.ScreenpopC2DSearch);
            }
        }

        public bool LogPrivateNoteToIncident
        {
            get
            {
                return Five9ApplicationContext.Instance.Five9AddInSettings.LogPrivateNoteToIncident;
            }
            set
            {
                Five9ApplicationContext.Instance.Five9AddInSettings.LogPrivateNoteToIncident = value;
                log.Info("ServerConfigProperty: LogPrivateNoteToIncident set to " + Five9ApplicationContext.Instance.Five9AddInSettings.LogPrivateNoteToIncident);
            }
        }

        public int MultipleSearchContactReportId
        {
            get
            {
                return Five9ApplicationContext.Instance.Five9AddInSettings.MultipleSearchContactReportId;
            }
            set
            {
                Five9ApplicationContext.Instance.Five9AddInSettings.MultipleSearchContactReportId = value;
                log.Info("ServerConfigProperty: MultipleSearchContactReportId set to " + Five9ApplicationContext.Instance.Five9AddInSettings.MultipleSearchContactReportId);
            }
        }

        /// <summary>
        /// Like the other flags, this reads the shared settings on every get, so a change made
        /// through any holder of the singleton is seen here.
        /// </summary>
        public bool IncidentMandatoryForCallLog
        {
            get
            {
                return Five9ApplicationContext.Instance.Five9AddInSettings.IncidentMandatoryForCallLog;
            }
            set
            {
                Five9ApplicationContext.Instance.Five9AddInSettings.IncidentMandatoryForCallLog = value;
                log.Info("ServerConfigProperty: IncidentMandatoryForCallLog set to " + Five9ApplicationContext.Instance.Five9AddInSettings.IncidentMandatoryForCallLog);
            }
        }
    }
}
