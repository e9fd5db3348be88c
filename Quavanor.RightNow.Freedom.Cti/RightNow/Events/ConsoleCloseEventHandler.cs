using System;
using RightNow.AddIns.AddInViews;
using log4net;
using System.Reflection;
using Quavanor.RightNow.Freedom.Cti.RightNow;

namespace Quavanor.RightNow.Freedom.Cti.RightNow.Events
{
    /// <summary>
    /// Summary description for ConsoleCloseEventHandler.
    /// The main purpose of this class is to perform finalization steps.
    /// </summary>
    public class ConsoleCloseEventHandler : IEventConsoleClose
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ConsoleCloseEventHandler));

        /// <summary>
        /// Initializes the event handler and keeps a reference to the global context.
        /// </summary>
        /// <param name="context">Context object for the add-in.</param>
        /// <returns>true if the add-in should continue to be loaded, false otherwise.</returns>
        public bool Initialize(IGlobalContext context)
        {
            log.Info("ConsoleCloseEventHandler version " + Assembly.GetExecutingAssembly().GetName().Version + " initializing...");

            // Whichever add-in initializes first stores its context and runs OnLogin; later ones
            // skip both.
            if (Five9ApplicationContext.Instance.RightNowGlobalContext == null)
            {
                Five9ApplicationContext.Instance.RightNowGlobalContext = context;
                Five9ApplicationContext.Instance.OnLogin();
            }
            context.LogMessage("ConsoleCloseEventHandler Initialized");
            log.Info("ConsoleCloseEventHandler Initialized");        
            
            return true;
        }

        /// <summary>
        /// The Notify method gets invoked when the add-in gets notified about the console close event.
        /// </summary>
        /// <param name="reason">The CloseReason that triggered this event.  See the base interface documentation
        /// for additional information on the possible reasons.  There are a subset that are applicable to general
        /// add-ins, so those are called out here.  For a complete list, see the interface documentation item IEventConsoleClose.
        /// </param>
        public void Notify(System.Windows.Forms.CloseReason reason)
        {
            // Uses the shared context, which may not be the one passed to this handler's
            // Initialize. It must already be set, or this line throws before OnConsoleClose is
            // reached.
            Five9ApplicationContext.Instance.RightNowGlobalContext.LogMessage("ConsoleCloseEventHandler notified of ConsoleClose event");
            log.Info("ConsoleCloseEventHandler notified of ConsoleClose event"); 

            // Always runs after the console-close log message has been written to the RightNow
            // log.
            Five9ApplicationContext.Instance.OnConsoleClose();

            log.Info("ConsoleCloseEventHandler event processed");
        }
    }
}
