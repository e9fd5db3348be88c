/*
 * Keeps a static registry of JavaScript callbacks, one per CallbackType, that are registered and
 * later invoked with JSON arguments. SetCallback stores only COM objects and replaces any earlier
 * callback of the same type. ExecuteCallback serializes its parameter and invokes the stored
 * callback asynchronously; when none is registered it only logs. CleanCallbacks empties the
 * registry.
 */
using log4net;
using System;
using System.Collections.Generic;

namespace Quavanor.RightNow.Freedom.CtiLib.WebBrowserInteraction
{
    class JavascriptInvoker
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(JavascriptInvoker));
        public enum CallbackType
        {
            MakeAnswer,
            RejectCall,
            ClickToDial,
            VisitedPage,
            OfferedInteraction,
            AssignedInteraction,
            EnqueueInteractions,
            ChatLoggedIn
        }

        /// <summary>
        /// Static, so registrations are shared by all callers and persist until CleanCallbacks
        /// runs.
        /// </summary>
        private static Dictionary<CallbackType, dynamic> callbacks = new Dictionary<CallbackType, dynamic>(); 

        public static void SetCallback(CallbackType callbackName, dynamic callback)
        {
            // A null callback or any non-COM object is rejected with an error log and leaves an
            // existing registration in place.
            if(callback != null && callback.GetType().FullName.Equals("System.__ComObject"))
            {
                callbacks[callbackName] = callback;
                return;
            }
            log.ErrorFormat("Callback {0} is not assigned.", callbackName.ToString());
        }

        public static void ExecuteCallback(CallbackType callbackName, object param)
        {
            if(!callbacks.ContainsKey(callbackName))
            {
                log.DebugFormat("Callback {0} not found.", callbackName.ToString());
                return;
            }

            // The callback gets a JSON string, not the .NET object itself.
            string preparedParam = Five9CtiUtilities.SerializeToJson(param);
            log.DebugFormat("Invoke callback {0} with parameter {1}", callbackName.ToString(), preparedParam);
            Five9CtiUtilities.InvokeCallbackAsync(callbacks[callbackName], preparedParam);
        }

        public static void CleanCallbacks()
        {
            callbacks.Clear();
        }
    }
}
