using System;
using System.Reflection;
using log4net;
using RightNow.AddIns.AddInViews;
using Quavanor.RightNow.Freedom.Cti.RightNow;

namespace Quavanor.RightNow.Freedom.Cti.RightNow.Events
{
    /// <summary>
    /// Summary description for LogoutEventHandler.
    /// The main purpose of this class is to perform finalization steps.
    /// </summary>
    public class LogoutEventHandler : IEventLogout
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(LogoutEventHandler));

        /// <summary>
        /// Initializes the event handler and keeps a reference to the global context.
        /// </summary>
        /// <param name="context">Context object for the add-in.</param>
        /// <returns>true if the add-in should continue to be loaded, false otherwise.</returns>
        public bool Initialize(IGlobalContext context)
        {
            log.Info("LogoutEventHandler version " + Assembly.GetExecutingAssembly().GetName().Version + " initializing...");

            // Whichever add-in initializes first stores its context and runs OnLogin; later ones
            // skip both.
            if (Five9ApplicationContext.Instance.RightNowGlobalContext == null)
            {
                Five9ApplicationContext.Instance.RightNowGlobalContext = context;
                Five9ApplicationContext.Instance.OnLogin();
            }
            context.LogMessage("LogoutEventHandler Initialized");
            log.Info("LogoutEventHandler Initialized");        
            
            return true;
        }

        /// <summary>
        /// The Notify method gets invoked when the add-in gets notified about the logout event.
        /// </summary>
        public void Notify()
        {
            // Relies on the shared context having been set by some add-in's Initialize; if it is
            // still null, this line throws.
            Five9ApplicationContext.Instance.RightNowGlobalContext.LogMessage("LogoutEventHandler notified of logout event");
            log.Info("LogoutEventHandler notified of logout event");

            // OnLogout may only queue itself on the WPF dispatcher and return, so the next log
            // entry can appear before OnLogout's own entry.
            Five9ApplicationContext.Instance.OnLogout();

            log.Info("LogoutEventHandler event processed");
        }
    }
}
