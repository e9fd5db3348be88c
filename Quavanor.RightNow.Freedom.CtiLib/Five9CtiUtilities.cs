/*
 * Static helpers used across the library: Unix time text, a shift of times by the RightNow
 * interface offset, queued calls into script callbacks, JSON output, silencing script errors in a
 * WPF WebBrowser, the library version and a display name for a workspace record. Callbacks run
 * later on the WPF dispatcher, and their exceptions are logged rather than thrown.
 * AdjustTimeToRnServer reads the global context from Five9CtiLibContext, so that context must be
 * set before it is called.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Quavanor.RightNow.Freedom.CtiLib
{
    public class Five9CtiUtilities
    {
        public delegate void Five9JsonEventHandler(string eventName, string jsonContent);

        private static readonly ILog log = LogManager.GetLogger(typeof(Five9CtiUtilities));

        private Dictionary<string, Dictionary<string, MethodInfo>> _eventHandlers = new Dictionary<string, Dictionary<string, MethodInfo>>();

        private static readonly DateTime UNIX_BASE_TIME = new DateTime(1970, 1, 1, 0, 0, 0, 0);

        /// <summary>
        /// Returns whole and fractional seconds since 1970-01-01 as invariant-culture text; for
        /// example, 1970-01-01 00:00:01.5 gives "1.5". DateTime.Kind is ignored by the subtraction,
        /// so the caller must pass a UTC value to get a true Unix time.
        /// </summary>
        public static string DateTimeToUnix(DateTime dt)
        {
            return Convert.ToString((dt - UNIX_BASE_TIME).TotalSeconds, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Adds the difference between UTC now and the interface time for now. For example, if
        /// GetInterfaceDateTime(now) is three hours later than now, the result is dt minus three
        /// hours.
        /// </summary>
        public static DateTime AdjustTimeToRnServer(DateTime dt)
        {
            DateTime now = DateTime.UtcNow;
            return dt + (now - Five9CtiLibContext.Instance.RightNowGlobalContext.GetInterfaceDateTime(now));
        }

        public static void InvokeCallbackAsync(dynamic callbackFunc, string json)
        {
            // Only objects whose runtime type is System.__ComObject are called; null or any other
            // type is silently ignored.
            if (callbackFunc != null && callbackFunc.GetType().FullName.Equals("System.__ComObject"))
            {
                // Queued with BeginInvoke, so this method returns before the callback runs, and a
                // failing callback is only logged.
                System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        callbackFunc(json);
                    }
                    catch (Exception e)
                    {
                        log.Error("Exception", e);
                    }
                }));
            }
        }

        public static string SerializeToJson(object obj)
        {
            // A null object yields "{}" rather than "null".
            string json = "{}";
            if (obj != null)
            {
                System.Web.Script.Serialization.JavaScriptSerializer js = new System.Web.Script.Serialization.JavaScriptSerializer();
                json = js.Serialize(obj);
            }

            log.Debug("SerializeToJson json:" + json);
            return json;
        }

        public static void HideScriptErrors(WebBrowser wb, bool hide)
        {
            // Reaches the private ActiveX browser field of the WPF WebBrowser by reflection, then
            // sets its Silent property. If the field does not exist, the call does nothing.
            FieldInfo fi = typeof(WebBrowser).GetField("_axIWebBrowser2", BindingFlags.Instance | BindingFlags.NonPublic);
            if (fi == null)
                return;

            object browser = fi.GetValue(wb);
            // The underlying browser is not created yet, so the same call is retried when the
            // control's Loaded event fires.
            if (browser == null)
            {
                wb.Loaded += (o, s) => HideScriptErrors(wb, hide); //In case we are to early
                return;
            }
            browser.GetType().InvokeMember("Silent", BindingFlags.SetProperty, null, browser, new object[] { hide });
        }

        /// <summary>
        /// Version of this library without its revision, e.g. "1.0.0"; the page gets it as
        /// addon_version.
        /// </summary>
        public static string GetCurrentVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString(3);
        }

        /// <summary>
        /// Casts the record to the interface that matches workspaceType, so the two must agree. A
        /// contact with empty first and last names yields a single space; an unknown type returns
        /// an empty string and is logged.
        /// </summary>
        public static string GetWorkspaceName(global::RightNow.AddIns.Common.WorkspaceRecordType workspaceType, global::RightNow.AddIns.AddInViews.IWorkspaceRecord workspaceRecord)
        {
            string name = "";
            switch (workspaceType)
            {
                case global::RightNow.AddIns.Common.WorkspaceRecordType.Incident:
                    global::RightNow.AddIns.AddInViews.IIncident incident = (global::RightNow.AddIns.AddInViews.IIncident)workspaceRecord;
                    name = incident.RefNo;
                    break;
                case global::RightNow.AddIns.Common.WorkspaceRecordType.Answer:
                    global::RightNow.AddIns.AddInViews.IAnswer answer = (global::RightNow.AddIns.AddInViews.IAnswer)workspaceRecord;
                    name = answer.Summary;
                    break;
                case global::RightNow.AddIns.Common.WorkspaceRecordType.Contact:
                    global::RightNow.AddIns.AddInViews.IContact contact = (global::RightNow.AddIns.AddInViews.IContact)workspaceRecord;
                    name = contact.NameFirst + " " + contact.NameLast;
                    break;
                case global::RightNow.AddIns.Common.WorkspaceRecordType.Opportunity:
                    global::RightNow.AddIns.AddInViews.IOpportunity oppty = (global::RightNow.AddIns.AddInViews.IOpportunity)workspaceRecord;
                    name = oppty.Name;
                    break;
                case global::RightNow.AddIns.Common.WorkspaceRecordType.Organization:
                    global::RightNow.AddIns.AddInViews.IOrganization org = (global::RightNow.AddIns.AddInViews.IOrganization)workspaceRecord;
                    name = org.Name;
                    break;
                default:
                    log.Info("Unknown workspace type:" + workspaceType);
                    break;
            }
            return name;
        }
    }
}
