using System;
using RightNow.AddIns.AddInViews;
using log4net;
using System.Reflection;
using Quavanor.RightNow.Freedom.Cti.RightNow;

namespace Quavanor.RightNow.Freedom.Cti.RightNow.Events
{
    /// <summary>
    /// Summary description for ConsoleOpenEventHandler.
    /// The main purpose of this class is to perform initialization steps.
    /// </summary>
    public class ConsoleOpenEventHandler : IEventConsoleOpen
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ConsoleOpenEventHandler));
      
        /// <summary>
        /// Initializes the event handler and keeps a reference to the global context.
        /// </summary>
        /// <param name="context">Context object for the add-in.</param>
        /// <returns>true if the add-in should continue to be loaded, false otherwise.</returns>
        public bool Initialize(IGlobalContext context)
        {
            log.Info("ConsoleOpenEventHandler version " + Assembly.GetExecutingAssembly().GetName().Version + " initializing...");

            // Whichever add-in initializes first stores its context and runs OnLogin; later ones
            // skip both.
            if (Five9ApplicationContext.Instance.RightNowGlobalContext == null)
            {
                Five9ApplicationContext.Instance.RightNowGlobalContext = context;      
                Five9ApplicationContext.Instance.OnLogin();            
            }
            // Runs on every Initialize of this handler. If this handler set the context, it runs
            // after OnLogin.
            Five9ApplicationContext.Instance.OnConsoleOpen();
            context.LogMessage("ConsoleOpenEventHandler Initialized");
            log.Info("ConsoleOpenEventHandler Initialized");

            return true;
        }
    }
}
