using System;
using System.Drawing;
using RightNow.AddIns.AddInViews;
using log4net;
using System.Threading;
using System.Globalization;
using System.Reflection;
using Quavanor.RightNow.Localization;
using Quavanor.RightNow.Freedom.Cti.Properties;
using Quavanor.RightNow.Freedom.Cti.RightNow;

namespace Quavanor.RightNow.Freedom.Cti.RightNow.AddIns
{
    /// <summary>
    // Five9WorkspaceEventGeneratorFactoryAddIn - implements IWorkspaceComponentFactory2
    // Used to control access to dynamic workspaces that are assigned to object tabs
    // in Oracle's RightNow Agent Product
    /// </summary>    
    public class Five9WorkspaceEventGeneratorFactoryAddIn : IWorkspaceComponentFactory2
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(Five9NavigationSectionFactory));
        
        public Image Image16
        {
            get { return Quavanor.RightNow.Freedom.Cti.Properties.Resources.Five9Icon; }
        }

        public string Text
        {
            // Looked up on every get, so the text follows the UI culture of the reading thread at
            // that moment. The navigation title, by contrast, is fixed when its factory is built.
            get { return Five9Localization.GetLocalizedString("Rightnow.AddIns.WorkspaceEventGeneratorText"); }
        }

        public string Tooltip
        {
            get { return Five9Localization.GetLocalizedString("Rightnow.AddIns.WorkspaceEventGeneratorText"); }

        }
    

        /// <summary>
        /// CreateControl creates the control to be displayed as a tab in the Workspace.
        /// </summary>
        /// <param name="inDesignMode">Boolean to tell if the system is in design mode</param>
        /// <param name="context">Workspace record context</param>
        /// <returns></returns>
        public IWorkspaceComponent2 CreateControl(bool inDesignMode, IRecordContext context)
        {
            // A new component, with its own host, is created on each call; nothing is cached, so
            // each workspace gets a separate control.
            return new Five9WorkspaceEventGeneratorAddIn(inDesignMode, context);
        }


        public bool Initialize(IGlobalContext context)
        {
            log.Info("Quavanor Workspace Event Generator Factory version " + Assembly.GetExecutingAssembly().GetName().Version + " initializing...");                     
            // Whichever add-in initializes first stores its context and runs OnLogin; later ones
            // skip both.
            if (Five9ApplicationContext.Instance.RightNowGlobalContext == null)
            {
                Five9ApplicationContext.Instance.RightNowGlobalContext = context;      
                Five9ApplicationContext.Instance.OnLogin();
            }

            context.LogMessage("Quavanor Workspace Event Generator Factory Initialized");
            log.Info("Quavanor Workspace Event Generator Factory Initialized");
            
            log.Debug("Locale in current thread: " + Thread.CurrentThread.CurrentUICulture.Name);
            string currentlocale = LanguageIdMap.GetCultureNameFromLangId(context.LanguageId);
            log.Debug("Set current thread locale to OracleSvC locale: " + currentlocale);            
            // Only the calling thread's UI culture changes. The CultureInfo constructor throws on
            // a null or unknown culture name, and Initialize then does not return true.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(currentlocale);

            return (true);
        }
    }
}
