/*
 * Gives the browser page one COM-visible object whose calls are passed by name to CtiLib's
 * ScriptingObject, created through reflection. Before that object exists, the constructor fills
 * CtiLib's shared context from the console context, the add-in settings and the workstation
 * settings. The forwarding methods return nothing and catch every failure, so any results go back
 * through the callbacks the page passes in.
 */
using System;
using System.Runtime.InteropServices;
using log4net;
using Quavanor.RightNow.Freedom.CtiLib;
using Quavanor.RightNow.Freedom.Cti.ProxyMethods;
using Quavanor.RightNow.Freedom.Cti.RightNow.AddIns;

namespace Quavanor.RightNow.Freedom.Cti.RightNow
{
    /// <summary>
    /// The object for scripting of the agent page and of the pages opened from it. Each call of the
    /// page is forwarded by name to CtiLib's ScriptingObject; the shared local storage is handed out
    /// as delegates. Creating it hands CtiLib the console context and the settings.
    /// </summary>
    [ComVisible(true)]
    public class AssemblyProxyCtiLib
    {
        private const string SCRIPTING_OBJECT_TYPE = "Quavanor.RightNow.Freedom.CtiLib.WebBrowserInteraction.ScriptingObject";
        private static readonly ILog log = LogManager.GetLogger(typeof(AssemblyProxyCtiLib));

        private readonly Type type;
        private readonly object instance;
        /// <summary>
        /// These delegates point at static LocalStorageHandlers methods and are created once per
        /// proxy. Each getter below therefore hands out the same delegate instance every time it is
        /// called.
        /// </summary>
        private readonly LocalStorageHandlers.AddLocalStorageHandler addLocalStorageHandler = LocalStorageHandlers.AddStorageEventListenerInternal;
        private readonly LocalStorageHandlers.RemoveLocalStorageHandler removeLocalStorageHandler = LocalStorageHandlers.RemoveLocalStorage;
        private readonly LocalStorageHandlers.LocalStorageSetRawHandler localStorageSetRawHandler = LocalStorageHandlers.OnLocalStorageSetRawInternal;
        private readonly LocalStorageHandlers.RemovePageFromBrowserPagesHandler removePageFromBrowserPagesHandler = LocalStorageHandlers.RemovePageFromBrowserPages;

        public AssemblyProxyCtiLib()
        {
            var ctiLibContext = Five9CtiLibContext.Instance;
            ctiLibContext.RightNowGlobalContext = Five9ApplicationContext.Instance.RightNowGlobalContext;
            // Add-in settings are copied to the context by matching property name only. A setting
            // with no property of that name on Five9CtiLibContext is skipped silently.
            foreach (var setting in typeof(Five9AddInSettings).GetProperties())
            {
                var target = typeof(Five9CtiLibContext).GetProperty(setting.Name);
                if (target != null)
                {
                    target.SetValue(ctiLibContext, setting.GetValue(Five9ApplicationContext.Instance.Five9AddInSettings, null), null);
                }
            }
            // This takes whatever Five9Settings holds at the moment. If Five9Settings.Load has not
            // run yet, CtiLib gets the default false.
            ctiLibContext.HideJavascriptErrors = Five9Settings.Settings.HideJavascriptErrors;

            // The context is fully filled before the ScriptingObject is created. Passing true to
            // CreateInstance also allows a non-public parameterless constructor.
            type = typeof(Five9CtiLibContext).Assembly.GetType(SCRIPTING_OBJECT_TYPE);
            instance = Activator.CreateInstance(type, true);
        }

        /// <summary>
        /// Failures are logged, not thrown to the page.
        /// </summary>
        private void CallMethod(string method, params object[] parameters)
        {
            // The lookup is by name alone, so a missing method, an overloaded name, or a wrong
            // argument count or type all throw here and end up logged. An exception thrown inside
            // the target method arrives wrapped in TargetInvocationException.
            try
            {
                type.GetMethod(method).Invoke(instance, parameters);
            }
            catch (Exception e)
            {
                log.Error("Cannot call method " + method, e);
            }
        }

        /// <summary>
        /// Reads the named property of CtiLib's context on the UI thread; null when there is none.
        /// </summary>
        public dynamic GetCtiLibContPropertySync(string name)
        {
            // Dispatcher.Invoke blocks the calling thread until the UI thread has read the value.
            // The lookup covers public instance properties and is case-sensitive.
            return System.Windows.Application.Current.Dispatcher.Invoke(new Func<object>(() =>
            {
                var property = typeof(Five9CtiLibContext).GetProperty(name);
                return property == null ? null : property.GetValue(Five9CtiLibContext.Instance, null);
            }));
        }

        public LocalStorageHandlers.AddLocalStorageHandler getAddLocalStorageHandler()
        {
            return addLocalStorageHandler;
        }

        public LocalStorageHandlers.RemoveLocalStorageHandler getRemoveLocalStorageHandler()
        {
            return removeLocalStorageHandler;
        }

        public LocalStorageHandlers.LocalStorageSetRawHandler getLocalStorageSetRawHandler()
        {
            return localStorageSetRawHandler;
        }

        public LocalStorageHandlers.RemovePageFromBrowserPagesHandler getRemovePageFromBrowserPagesHandler()
        {
            return removePageFromBrowserPagesHandler;
        }

        /// <summary>
        /// Each wrapper passes its arguments in the same order to the ScriptingObject method whose
        /// name it gives as a string. Renaming a method there breaks the call, which then shows
        /// only as a logged error.
        /// </summary>
        public void ShowMessage(object param) { CallMethod("ShowMessage", param); }
        public void SetRemovePageCallback(object removePageCallback) { CallMethod("SetRemovePageCallback", removePageCallback); }
        public void OpenUrlInWebBrowser(object openUrl, string title, string handle, object objectForScripting) { CallMethod("OpenUrlInWebBrowser", openUrl, title, handle, objectForScripting); }
        public void CloseWebBrowser(object dialogName) { CallMethod("CloseWebBrowser", dialogName); }
        public void ShowScreenPop(object cavMap, object crmMap) { CallMethod("ShowScreenPop", cavMap, crmMap); }
        public void CreateCallLogTask(object callLog, object callback) { CallMethod("CreateCallLogTask", callLog, callback); }
        public void SetUpIeEmulation(object callback) { CallMethod("SetUpIeEmulation", callback); }
        public void SetCallback(object callbackName, object callback) { CallMethod("SetCallback", callbackName, callback); }
        public void CleanCallbacks() { CallMethod("CleanCallbacks"); }
        public void ProcessConnector(object url, object method, object parameters, object noDisp) { CallMethod("ProcessConnector", url, method, parameters, noDisp); }
        public void GetRnAccountId(object callback) { CallMethod("GetRnAccountId", callback); }
        public void InteractionItemEvent(object eventName, object message) { CallMethod("InteractionItemEvent", eventName, message); }
        public void EnqueueItems() { CallMethod("EnqueueItems"); }
        public void VerifyInteractions(object interactions, object callback) { CallMethod("VerifyInteractions", interactions, callback); }
        public void SetChatSession(object chatSession) { CallMethod("SetChatSession", chatSession); }
        public void LogoutFromChat() { CallMethod("LogoutFromChat"); }
        public void HasActiveChat(object callback) { CallMethod("HasActiveChat", callback); }
        public void OpenMyCallsToday(object agentName) { CallMethod("OpenMyCallsToday", agentName); }
        public void GetMyCallsTodayNumber(object agentName, object callback) { CallMethod("GetMyCallsTodayNumber", agentName, callback); }
        public void CallEvent(object eventName, object message) { CallMethod("CallEvent", eventName, message); }

        /// <summary>
        /// The chat session that the console gave the chat automation add-in reaches CtiLib first.
        /// </summary>
        public void LoginToChat()
        {
            // When the add-in holds no session, LoginToChat is still passed on, just without
            // setting a session first.
            if (Five9ChatAutomationAddIn.ChatSessionInterface != null)
            {
                CallMethod("SetChatSession", Five9ChatAutomationAddIn.ChatSessionInterface);
            }
            CallMethod("LoginToChat");
        }
    }
}
