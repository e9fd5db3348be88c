using System;
using System.Threading;
using System.Globalization;
using log4net;
using RightNow.AddIns.AddInViews;
using Quavanor.RightNow.Freedom.Cti;
using Quavanor.RightNow.Freedom.Cti.RightNow;
using Quavanor.RightNow.Localization;

namespace Quavanor.RightNow.Freedom.Cti.RightNow.AddIns
{
    /// <summary>
    /// A simple implementation of a ChatAutomation component.
    /// 
    /// This component will be instantiated and used by RightNow's chat server
    /// </summary>
    public class Five9ChatAutomationAddIn : IChatAutomationClient
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(Five9ChatAutomationAddIn));

        /// <summary>
        /// Static so other parts of the add-in can reach the chat session without a reference to
        /// this component; each set of ChatSession replaces the previous session.
        /// </summary>
        public static IChatSession ChatSessionInterface { get; private set; }

        /// <summary>
        /// ChatSession - an implementation of the IChatSession interface.
        /// 
        /// An IChatSession is provided at runtime which provides the interface
        /// for communicating between the RightNow Chat system and the agent.
        /// </summary>
        /// <exception cref="System.ArgumentNullException">Thrown if value is null</exception>
        public IChatSession ChatSession
        {            
            set
            {
                // value is read here, before it is stored, so a null value throws on this line and
                // ChatSessionInterface keeps its previous session.
                log.InfoFormat("RnChatViewModel set chat session: {0}, maximum simultaneous chats: {1}", value.ChatSessionId, value.MaximumEngagements);
                ChatSessionInterface = value;
            }
        }

        /// <summary>
        /// Method that will be called by RightNow administration UI to let it know that the add-in
        /// is running properly.
        /// </summary>
        /// <param name="context">Context object to provide access to the RightNow server</param>
        /// <returns>True when method completed</returns>
        public bool Initialize(IGlobalContext context)
        {
            log.Info("Five9ChatAutomationAddIn initializing.");
            // Whichever add-in initializes first stores its context and runs OnLogin; later ones
            // skip both, so OnLogin runs only once for the shared singleton.
            if (Five9ApplicationContext.Instance.RightNowGlobalContext == null)
            {
                Five9ApplicationContext.Instance.RightNowGlobalContext = context;
                Five9ApplicationContext.Instance.OnLogin();
            }
            context.LogMessage("Five9ChatAutomationAddIn initialized.");            
            log.Info("Five9ChatAutomationAddIn initialized.");            
            log.Debug("Locale in current thread: " + Thread.CurrentThread.CurrentUICulture.Name);
            string currentlocale = LanguageIdMap.GetCultureNameFromLangId(context.LanguageId);
            log.Debug("Set current thread locale to OracleSvC locale: " + currentlocale);            
            // Only the calling thread's UI culture changes. The CultureInfo constructor throws if
            // the mapped name is null or not a known culture, and Initialize then does not return
            // true.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(currentlocale);
            return (true);
        }
    }
}
