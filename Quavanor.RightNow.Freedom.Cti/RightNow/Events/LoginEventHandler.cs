using System;
using System.Reflection;
using log4net;
using RightNow.AddIns.AddInViews;
using Quavanor.RightNow.Freedom.Cti.RightNow;

namespace Quavanor.RightNow.Freedom.Cti.RightNow.Events
{
     /// <summary>
    /// Summary description for LoginEventHandler.
    /// The main purpose of this class is to perform initialization steps.
    /// </summary>
    public class LoginEventHandler : IEventLogin
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(LoginEventHandler));
      
        /// <summary>
        /// Initializes the event handler and keeps a reference to the global context.
        /// </summary>
        /// <param name="context">Context object for the add-in.</param>
        /// <returns>true if the add-in should continue to be loaded, false otherwise.</returns>
        public bool Initialize(IGlobalContext context)
        {
            log.Info("LoginEventHandler version " + Assembly.GetExecutingAssembly().GetName().Version + " initializing...");

            // Whichever add-in initializes first stores its context and runs OnLogin; later ones
            // skip both. A login handler is therefore not the only path that triggers OnLogin.
            if (Five9ApplicationContext.Instance.RightNowGlobalContext == null)
            {
                Five9ApplicationContext.Instance.RightNowGlobalContext = context;      
                Five9ApplicationContext.Instance.OnLogin();            
            }
            context.LogMessage("LoginEventHandler Initialized");
            log.Info("LoginEventHandler Initialized");

            return true;
        }
    }
}
