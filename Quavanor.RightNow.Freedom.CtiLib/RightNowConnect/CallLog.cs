/*
 * Turns the page's end-of-call JSON into a task through TaskCreator. When the context makes an
 * incident mandatory, it first refuses any whatId that does not resolve to an incident.
 */
using System.Collections.Generic;
using System.Web.Script.Serialization;
using log4net;
using RightNow.AddIns.Common;

namespace Quavanor.RightNow.Freedom.CtiLib.RightNowConnect
{
    /// <summary>
    /// Creates the call log task that the page sends at the end of a call.
    /// </summary>
    internal class CallLog
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(CallLog));

        private class CallLogInfo
        {
            public string comment;
            public string name;
            public string whoId;
            public string whatId;
            public Dictionary<string, string> customFields;
        }

        /// <summary>
        /// callLogJson holds comment, name, whoId, whatId and customFields. Returns whether the task
        /// was created.
        /// </summary>
        public static bool CreateCallLogTask(string callLogJson)
        {
            // Keys map to the fields of the same name, and keys missing from the JSON leave those
            // fields null. For example, {"whoId":"12","whatId":"345"} yields a null comment, name
            // and customFields.
            var info = new JavaScriptSerializer().Deserialize<CallLogInfo>(callLogJson);

            // With the flag set, a whatId of "abc", null or a non-incident id returns false, and
            // no task is built.
            if (Five9CtiLibContext.Instance.IncidentMandatoryForCallLog && !IsIncidentId(info.whatId))
            {
                log.InfoFormat("No call log task: an incident is mandatory and the what id is {0}", info.whatId);
                return false;
            }

            var taskCreator = new TaskCreator
            {
                WhoId = info.whoId,
                WhatId = info.whatId,
                CustomFields = info.customFields
            };
            // Comment and Name are assigned only when given, so a missing key keeps TaskCreator's
            // own default rather than overwriting it with null.
            if (info.comment != null)
            {
                taskCreator.Comment = info.comment;
            }
            if (info.name != null)
            {
                taskCreator.Name = info.name;
            }
            return taskCreator.Push();
        }

        private static bool IsIncidentId(string id)
        {
            long value;
            // TryParse fails on null or non-numeric text, so the type lookup runs only for a
            // numeric id.
            return long.TryParse(id, out value) && WorkspaceRecordType.Incident.Equals(RnTypes.GetObjectType(value));
        }
    }
}
