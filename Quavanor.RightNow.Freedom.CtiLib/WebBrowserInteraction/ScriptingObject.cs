/*
 * Bridges a hosted web page and the desktop add-in. Each public method takes loosely typed
 * arguments from script, turns them into strings or JSON-deserialized dictionaries, and forwards
 * them to shared static services: the browser tab component, screen pop, call log, chat and call
 * view models, and the connect provider. Results go back to script as JSON strings, passed either
 * to a callback argument or to a callback registered earlier by name through SetCallback. Nearly
 * every method catches and logs all exceptions, so failures never propagate back into the calling
 * script.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Web.Script.Serialization;
using System.Windows;
using Quavanor.RightNow.Freedom.CtiLib.Modules;
using Quavanor.RightNow.Freedom.CtiLib.RightNowConnect;
using Quavanor.RightNow.Freedom.CtiLib.TabHandlers;
using Quavanor.RightNow.Freedom.CtiLib.WebBrowserInteraction.Handlers;
using log4net;
using Microsoft.Win32;
using Quavanor.RightNow.Localization;
using Quavanor.RightNow.Freedom.CtiLib.Modules.Chat;
using RightNow.AddIns.AddInViews;

namespace Quavanor.RightNow.Freedom.CtiLib.WebBrowserInteraction
{
    [System.Serializable]
    internal class ScriptingObject
    {
        /// <summary>
        /// One logger is shared by all instances, and every caught exception ends up here instead
        /// of reaching the caller.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(ScriptingObject));
        /// <summary>
        /// Registry.GetValue and SetValue take this full path including the HKEY_CURRENT_USER root,
        /// so the setting is per user.
        /// </summary>
        private readonly string ieEmulationRegistryKey = @"HKEY_CURRENT_USER\SOFTWARE\Microsoft\Internet Explorer\MAIN\FeatureControl\FEATURE_BROWSER_EMULATION";
        /// <summary>
        /// Emulation is set per executable: the value name under the key is this process file name,
        /// so only that host picks up the mode.
        /// </summary>
        private readonly string ieEmulationExecName = "RightNow.CX.exe";
        /// <summary>
        /// Acts as a floor: SetUpIeEmulation writes it only when the stored value is lower, so a
        /// higher existing setting is left alone.
        /// </summary>
        private readonly int ieEmulationRegistryValue = 0x2AF9; // IE11, Edge mode (see https://msdn.microsoft.com/ru-ru/library/ee330730.aspx#browser_emulation)

        /// <summary>
        /// Bundles the request so it can reach a thread-pool thread as the single state object that
        /// QueueUserWorkItem allows. postData stays null unless ProcessConnector built a POST body.
        /// </summary>
        private class RequestData
        {
            public string url;
            public string method;
            public byte[] postData;
        }

        /// <summary>
        /// Null is ignored silently. Anything else is shown through its ToString as a warning with
        /// an OK button and a localized caption.
        /// </summary>
        public void ShowMessage(dynamic param)
        {
            if (param != null)
            {
                string message = param.ToString();
                Five9CtiLibContext.Instance.ShowMessageInMainApp(message, Five9Localization.GetLocalizedString("MessageBox.Message.Caption"), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Passes the script callback through unchanged, and the browser component decides when to
        /// invoke it.
        /// </summary>
        public void SetRemovePageCallback(dynamic removePageCallback)
        {
            WebBrowserComponent.SetRemovePageCallback(removePageCallback);
        }

        /// <summary>
        /// The objectForScripting argument is handed to the new tab, and no post data or extra
        /// headers are sent. Failures are only logged.
        /// </summary>
        public void OpenUrlInWebBrowser(dynamic openUrl, string title, string handle, dynamic objectForScripting)
        {
            try
            {
                if (openUrl != null)
                {
                    string url = openUrl.ToString();
                    log.InfoFormat("OpenUrlInWebBrowser: url: {0}, handle: {1}", url, handle);
                    WebBrowserComponent.OpenUrlInTab(url, title, handle, objectForScripting, null, string.Empty);
                }
            }
            catch (Exception e)
            {
                log.Error("Exception:" + e);
            }
        }

        /// <summary>
        /// The browser to close is matched by the string form of dialogName. A null name does
        /// nothing.
        /// </summary>
        public void CloseWebBrowser(dynamic dialogName)
        {
            try
            {
                if (dialogName != null)
                {
                    string name = dialogName.ToString();
                    log.Info("CloseWebBrowser: " + name);
                    WebBrowserComponent.CloseWebBrowser(name);
                }
            }
            catch (Exception e)
            {
                log.Error("Exception:" + e);
            }
        }

        /// <summary>
        /// Both maps are forwarded untouched, including nulls, and any conversion happens inside
        /// ScreenPop.
        /// </summary>
        public void ShowScreenPop(dynamic cavMap, dynamic crmMap)
        {
            try
            {
                log.Info("ShowRnObject");
                ScreenPop.ShowScreenPop(cavMap, crmMap);
            }
            catch (Exception e)
            {
                log.Error("Exception:" + e);
            }
        }

        /// <summary>
        /// The task is created even when the callback is missing; in that case only the reply is
        /// skipped. ToLower turns bool's "True" or "False" into {"status":"true"} or
        /// {"status":"false"}.
        /// </summary>
        public void CreateCallLogTask(dynamic callLog, dynamic callback)
        {
            try
            {
                if (callLog != null)
                {
                    string callLogInfo = callLog.ToString();
                    log.Info("CreateCallLogTask: " + callLogInfo);
                    bool isTaskCreated = CallLog.CreateCallLogTask(callLogInfo);
                    Dictionary<string, string> result = new Dictionary<string, string>();
                    result.Add("status", isTaskCreated.ToString().ToLower());
                    // Only a COM-wrapped object is accepted as a callback, which is how script
                    // functions arrive through the browser bridge. Anything else, including a
                    // plain string, skips the reply and logs an error.
                    if (callback != null && callback.GetType().FullName.Equals("System.__ComObject"))
                    {
                        string message = Five9CtiUtilities.SerializeToJson(result);
                        log.DebugFormat("CreateCallLogTask with json: {0}", message);
                        Five9CtiUtilities.InvokeCallbackAsync(callback, message);
                    }
                    else
                    {
                        log.Error("Callback CreateCallLogTask is not assigned");
                    }
                }
            }
            catch (Exception e)
            {
                log.Error("Exception:" + e);
            }
        }

        /// <summary>
        /// Reports "true" when it raised the emulation value and "false" when the stored value was
        /// already at or above the target. Any failure is logged and no reply is sent.
        /// </summary>
        public void SetUpIeEmulation(dynamic callback)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            try
            {
                // The ?? covers GetValue returning null when the key itself is absent. A stored
                // value that is not an integer makes the cast throw, which the catch logs.
                // Example: a stored 8000 is below 0x2AF9 (11001), so it gets overwritten.
                int currentOption = (int)(Registry.GetValue(ieEmulationRegistryKey, ieEmulationExecName, 0x1B58) ?? 0x1B58); // 0x1B58 = 7000 (IE7 default), also when the key is missing
                if (currentOption < ieEmulationRegistryValue)
                {
                    Registry.SetValue(ieEmulationRegistryKey, ieEmulationExecName, ieEmulationRegistryValue, RegistryValueKind.DWord);
                    result.Add("status", "true");
                }
                else
                    result.Add("status", "false");
                if (callback != null && callback.GetType().FullName.Equals("System.__ComObject"))
                {
                    string message = Five9CtiUtilities.SerializeToJson(result);
                    log.DebugFormat("SetUpIeEmulation with json: {0}", message);
                    // Called directly rather than through InvokeCallbackAsync, so the script
                    // callback runs before this method returns.
                    callback(message);
                }
                else
                {
                    log.Error("Callback SetUpIeEmulation is not assigned");
                }
            }
            catch (Exception e)
            {
                log.Error("Exception occured while updating IE emulation mode:" + e);
            }
        }

        /// <summary>
        /// Both arguments must be non-null; otherwise nothing is registered and nothing is logged.
        /// </summary>
        public void SetCallback(dynamic callbackName, dynamic callback)
        {
            try
            {
                if (callbackName != null && callback != null)
                {
                    string name = callbackName.ToString();
                    log.Info("SetCallback: " + callbackName);
                    // Enum.Parse is case-sensitive here, so the name must match a CallbackType
                    // member exactly, for example "EnqueueInteractions". An unknown name throws
                    // ArgumentException, which the catch logs.
                    JavascriptInvoker.CallbackType callbackType = (JavascriptInvoker.CallbackType)Enum.Parse(typeof(JavascriptInvoker.CallbackType), name);
                    JavascriptInvoker.SetCallback(callbackType, callback);
                }
            }
            catch (Exception e)
            {
                log.Error("Exception:" + e);
            }
        }

        /// <summary>
        /// Forwards to JavascriptInvoker.CleanCallbacks, the counterpart of SetCallback. Any
        /// exception is only logged.
        /// </summary>
        public void CleanCallbacks()
        {
            try
            {
                log.Info("CleanCallbacks");
                JavascriptInvoker.CleanCallbacks();
            }
            catch (Exception e)
            {
                log.Error("Exception:" + e);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread with nobody waiting, so only the response status is logged
        /// and the body is never read. The catch matters because an unhandled exception on a pool
        /// thread would end the process.
        /// </summary>
        private static void DoWebRequest(object reqData)
        {
            try
            {
                RequestData requestData = (RequestData) reqData;
                HttpWebRequest request = (HttpWebRequest) WebRequest.Create(requestData.url);
                request.Method = requestData.method;
                // A body is written only when ProcessConnector set postData, meaning POST with
                // non-empty parameters. ContentLength is set before GetRequestStream, and the
                // stream is disposed before GetResponse so the body is complete.
                if (requestData.postData != null)
                {
                    request.ContentType = "application/x-www-form-urlencoded";
                    request.ContentLength = requestData.postData.Length;
                    using (var stream = request.GetRequestStream())
                        stream.Write(requestData.postData, 0, requestData.postData.Length);
                }
                // Disposing the response releases the connection even though nothing is read from
                // it.
                using (var response = (HttpWebResponse)request.GetResponse())
                    log.InfoFormat("DoWebRequest: response status {0}", response.StatusCode);
            }
            catch (Exception e)
            {
                log.Error("DoWebRequest: Exception:" + e);
            }
        }

        /// <summary>
        /// Returns early when url or method is null. noDisp counts as true only for the string
        /// "true" in any letter case. In that case the request goes out in the background;
        /// otherwise it opens in a browser tab whose title and handle are both the URL.
        /// </summary>
        public void ProcessConnector(dynamic url, dynamic method, dynamic parameters, dynamic noDisp)
        {
            try
            {
                if (url == null || method == null)
                {
                    log.Info("ProcessConnector: invalid url or method");
                    return;
                }
                RequestData requestData = new RequestData();
                requestData.url = url.ToString();
                requestData.method = method.ToString();
                bool doNotShowWebPage = noDisp != null && noDisp.ToString().Equals("true", StringComparison.InvariantCultureIgnoreCase);
                string paramsString = null;
                if (parameters != null)
                {
                    paramsString = parameters.ToString();
                }
                log.InfoFormat("ProcessConnector: url={0}, method={1}, params={2}, noDisplay={3}",
                    requestData.url, requestData.method, paramsString, doNotShowWebPage);

                string additionalHeaders = string.Empty;
                if ( ! string.IsNullOrEmpty(paramsString))
                {
                    // Parameters become a body only for POST; for other methods they are logged
                    // but not sent. Example: method "post" with parameters "a=1&b=2" gives a
                    // 7-byte UTF-8 body and the form content-type header.
                    if (requestData.method.Equals("POST", StringComparison.InvariantCultureIgnoreCase))
                    {
                        requestData.postData = System.Text.Encoding.UTF8.GetBytes(paramsString);
                        additionalHeaders = "Content-Type: application/x-www-form-urlencoded";
                    }
                }
                if (doNotShowWebPage)
                {
                    // Queued rather than run inline, so the calling script is not blocked by the
                    // network round trip.
                    ThreadPool.QueueUserWorkItem(DoWebRequest, requestData);
                }
                else
                {
                    // This path carries the same post body, but the content type goes in as a raw
                    // header string because the browser component sends the request instead of
                    // HttpWebRequest.
                    WebBrowserComponent.OpenUrlInTab(requestData.url, requestData.url, requestData.url, null, requestData.postData, additionalHeaders);
                }
            }
            catch (Exception e)
            {
                log.Error("Exception:" + e);
            }
        }

        /// <summary>
        /// Replies with a ChatInfo whose chat id is fixed at -1 and whose account id comes from the
        /// global context, serialized to JSON.
        /// </summary>
        public void GetRnAccountId(dynamic callback)
        {
            try
            {
                ChatInfo rnId = new ChatInfo();
                rnId.rightNowChatId = -1;
                rnId.rightNowId = Five9CtiLibContext.Instance.RightNowGlobalContext.AccountId;
                string message = Five9CtiUtilities.SerializeToJson(rnId);
                log.DebugFormat("GetRnAccountId with json: {0}", message);
                Five9CtiUtilities.InvokeCallbackAsync(callback, message);
            }
            catch (Exception e)
            {
                log.Error("Exception occured while getting RN account Id:" + e);
            }
        }

        /// <summary>
        /// The message must be a JSON object whose values deserialize as strings. Any other shape
        /// throws in Deserialize, and the event is dropped after logging.
        /// </summary>
        public void InteractionItemEvent(dynamic eventName, dynamic message)
        {
            try
            {
                if (eventName != null)
                {
                    string eventNameString = eventName.ToString();
                    string messageString = message.ToString();
                    JavaScriptSerializer serializer = new JavaScriptSerializer();
                    Dictionary<string, string> jsonDictionary = serializer.Deserialize<Dictionary<string, string>>(messageString);
                    log.InfoFormat("InteractionItemEvent event: {0}, message {1}", eventNameString, messageString);
                    Five9CtiModules.InteractionViewModel.InteractionItemEvent(eventNameString, jsonDictionary);
                }
            }
            catch (Exception e)
            {
                log.Error("Exception:" + e);
            }
        }

        /// <summary>
        /// Asks the agent to confirm in a Yes/No box, and only Yes calls EnqueueAll. Either way the
        /// answer goes back as {"result":"true"} or {"result":"false"}, through the callback
        /// registered under EnqueueInteractions rather than an argument.
        /// </summary>
        public void EnqueueItems()
        {
            try
            {
                log.Info("EnqueueItems");
                Dictionary<string, string> result = new Dictionary<string, string>();
                if (Five9CtiLibContext.Instance.ShowMessageInMainApp(Five9Localization.GetLocalizedString("MessageBox.MoveIncidentsToQueue.Content"),
                                                                     Five9Localization.GetLocalizedString("MessageBox.MoveIncidentsToQueue.Caption"),
                                                                     MessageBoxButton.YesNo, 
                                                                     MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    result.Add("result", "true");
                    TabChangeEventHandler.EnqueueAll();
                }
                else
                    result.Add("result", "false");
                JavascriptInvoker.ExecuteCallback(JavascriptInvoker.CallbackType.EnqueueInteractions, result);
            }
            catch (Exception e)
            {
                log.Error("Exception:" + e);
            }
        }

        /// <summary>
        /// interactions arrives as a JSON array of string-to-string objects. The connect provider
        /// returns them grouped under string keys, and that grouped map is serialized to the
        /// callback. A null input produces no reply at all.
        /// </summary>
        public void VerifyInteractions(dynamic interactions, dynamic callback)
        {
            try
            {
                log.InfoFormat("VerifyInteractions. Interactions: {0}", interactions);
                if (interactions != null)
                {
                    string interactionsString = interactions.ToString();
                    JavaScriptSerializer serializer = new JavaScriptSerializer();
                    Dictionary<string,string>[] interactionsArray = serializer.Deserialize<Dictionary<string,string>[]>(interactionsString);
                    Dictionary<string, Dictionary<string, string>[]> verifiedInteractions = RightNowConnectProvider.GetIncidentStatuses(interactionsArray);
                    log.InfoFormat("VerifyInteractions. Verified interactions count: {0}", verifiedInteractions.Count);
                    Five9CtiUtilities.InvokeCallbackAsync(callback, Five9CtiUtilities.SerializeToJson(verifiedInteractions));
                }
            }
            catch (Exception e)
            {
                log.Error("Exception:" + e);
            }
        }

        /// <summary>
        /// The cast fails for an object that does not implement IChatSession. The exception is then
        /// logged and the view model's session is not replaced.
        /// </summary>
        public void SetChatSession(dynamic chatSession)
        {
            try
            {
                log.Info("SetChatSession");
                if (chatSession != null)
                {
                    Five9CtiModules.ChatViewModel.ChatSession = (IChatSession)chatSession;
                }
            }
            catch (Exception e)
            {
                log.Error("Exception:" + e);
            }
        }

        /// <summary>
        /// Takes no arguments and forwards straight to the chat view model, as LogoutFromChat below
        /// does; failures are only logged.
        /// </summary>
        public void LoginToChat()
        {
            try
            {
                log.Info("LoginToChat");
                Five9CtiModules.ChatViewModel.Login();
            }
            catch (Exception e)
            {
                log.Error("Exception:" + e);
            }
        }

        public void LogoutFromChat()
        {
            try
            {
                log.Info("LogoutFromChat");
                Five9CtiModules.ChatViewModel.Logout();
            }
            catch (Exception e)
            {
                log.Error("Exception:" + e);
            }
        }
        /// <summary>
        /// Unlike the call-log and emulation replies, this value is bool.ToString without lowering,
        /// so script receives "True" or "False".
        /// </summary>
        public void HasActiveChat(dynamic callback)
        {
            try
            {
                log.Info("HasActiveChat");
                bool hasChat = Five9CtiModules.ChatViewModel.HasActiveChat();
                Dictionary<string, string> result = new Dictionary<string, string>();
                result.Add("result", hasChat.ToString());
                Five9CtiUtilities.InvokeCallbackAsync(callback, Five9CtiUtilities.SerializeToJson(result));
            }
            catch (Exception e)
            {
                log.Error("Exception:" + e);
            }
        }

        /// <summary>
        /// A report id of zero or less means no report is configured. A warning is then shown with
        /// MessageBox directly instead of the main-app helper, and nothing runs.
        /// </summary>
        public void OpenMyCallsToday(dynamic agentName)
        {
            if (Five9CtiLibContext.Instance.MyCallsTodayReportId <= 0)
            {
                MessageBox.Show(Five9Localization.GetLocalizedString("MessageBox.CallReportNotConfigured.Content"), 
                    Five9Localization.GetLocalizedString("MessageBox.Warning.Caption"),
                    MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            DateTime today = DateTime.Now;
            // Local midnight is passed through AdjustTimeToRnServer before conversion, so the
            // Between range spans one day starting from that adjusted time. The two Unix values
            // are joined with a pipe to form the range.
            DateTime from = Five9CtiUtilities.AdjustTimeToRnServer(new DateTime(today.Year, today.Month, today.Day, 0, 0, 0));
            ReportFilter todayFilter = new ReportFilter
            {
                Expression = "tasks.completed",
                OperatorType = ReportFilterOperatorType.Between,
                Value = String.Format("{0}|{1}", Five9CtiUtilities.DateTimeToUnix(from), Five9CtiUtilities.DateTimeToUnix(from.AddDays(1)))
            };
            // Matches the agent custom field exactly against the string form of agentName.
            ReportFilter agentFilter = new ReportFilter
            {
                Expression = "tasks.c$quavanor_agent",
                OperatorType = ReportFilterOperatorType.EqualTo,
                Value = agentName.ToString()
            };
            // Both filters apply together, which limits the report to tasks completed in that day
            // range by that agent.
            Five9CtiLibContext.Instance.RightNowGlobalContext.AutomationContext.RunReport(Five9CtiLibContext.Instance.MyCallsTodayReportId,
                new List<IReportFilter2> { todayFilter, agentFilter });
        }

        /// <summary>
        /// The query runs later on the application dispatcher, so this method returns at once. The
        /// callback receives the raw integer count.
        /// </summary>
        public void GetMyCallsTodayNumber(dynamic agentName, dynamic callback)
        {
            Application.Current.Dispatcher.BeginInvoke(new Action(delegate
            {
                DateTime today = DateTime.Now;
                string agent = agentName.ToString();
                // Backslashes are doubled before quotes are escaped; otherwise the backslash added
                // in front of a quote would itself be doubled. Example: O'Brien becomes O\'Brien
                // and a\b becomes a\\b.
                agent = agent.Replace("\\", "\\\\").Replace("'", "\\'");
                // Unlike OpenMyCallsToday, the day bounds here are plain local dates with no
                // server adjustment. Only tasks with a non-empty session id are counted.
                string clause = string.Format("Task.CustomFields.c.quavanor_sessionid != '' AND Task.CustomFields.c.quavanor_agent = '{0}' AND Task.CompletedTime BETWEEN '{1}' AND '{2}'", 
                    agent, today.ToString("yyyy-MM-dd 00:00:00"), today.AddDays(1).ToString("yyyy-MM-dd 00:00:00"));
                int todayCount = RightNowConnectProvider.GetObjectsNumber("Task", clause);
                callback(todayCount);
            }));
        }

        /// <summary>
        /// Parses the message the same way as InteractionItemEvent, but the event goes to the call
        /// view model instead.
        /// </summary>
        public void CallEvent(dynamic eventName, dynamic message)
        {
            try
            {
                if (eventName != null)
                {
                    string eventNameString = eventName.ToString();
                    string messageString = message.ToString();
                    JavaScriptSerializer serializer = new JavaScriptSerializer();
                    Dictionary<string, string> jsonDictionary = serializer.Deserialize<Dictionary<string, string>>(messageString);
                    log.InfoFormat("CallEvent event: {0}, message {1}", eventNameString, messageString);
                    Five9CtiModules.CallViewModel.CallEvent(eventNameString, jsonDictionary);
                }
            }
            catch (Exception e)
            {
                log.Error("Exception:" + e);
            }
        }
    }
}
