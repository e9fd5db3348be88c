/*
 * Turns a call's variables and CRM fields into a console screen pop. Both maps arrive as JSON text
 * and become string dictionaries. Every field list, the wildcard switch, the multiple-match report
 * and the new-record type are read from the shared Five9CtiLibContext.Instance settings at the
 * time of the call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;
using log4net;
using RightNow.AddIns.AddInViews;
using RightNow.AddIns.Common;

namespace Quavanor.RightNow.Freedom.CtiLib.RightNowConnect
{
    /// <summary>
    /// Finds and opens the console records that belong to a call: the incident named by the call,
    /// else the records found by the CRM fields, else the contacts found by the call's numbers.
    /// </summary>
    internal class ScreenPop
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ScreenPop));

        /// <summary>
        /// cavMap holds the call's variables and crmMap the CRM fields to search by, each as JSON text
        /// of names to values, e.g. {"Call.number":"5551234"} and {"Contact.Name.Last":"Smith"}.
        /// </summary>
        public static void ShowScreenPop(dynamic cavMap, dynamic crmMap)
        {
            Dictionary<string, string> callVariables = ToDictionary(cavMap);
            Dictionary<string, string> crmFields = ToDictionary(crmMap);

            // Short-circuit order: the CRM reports run only when no incident opened, and the
            // contact search runs only when neither step opened or ran anything.
            if (OpenIncident(callVariables) || SearchCrmFields(crmFields))
            {
                return;
            }
            SearchContacts(callVariables);
        }

        /// <summary>
        /// A null map gives an empty dictionary, and so does a null result from Deserialize.
        /// </summary>
        private static Dictionary<string, string> ToDictionary(object map)
        {
            if (map == null)
            {
                return new Dictionary<string, string>();
            }
            return new JavaScriptSerializer().Deserialize<Dictionary<string, string>>(map.ToString()) ?? new Dictionary<string, string>();
        }

        /// <summary>
        /// Splits a comma-separated setting and drops blank names, so " Call.number, ,ANI " gives
        /// Call.number and ANI; a null setting gives no names.
        /// </summary>
        private static IEnumerable<string> FieldNames(string setting)
        {
            return (setting ?? string.Empty).Split(',').Select(name => name.Trim()).Where(name => name.Length > 0);
        }

        /// <summary>
        /// Tries the configured fields in order and opens the first one whose value parses as a
        /// long. A value such as "12a" is skipped and the next field is tried, so at most one
        /// incident opens.
        /// </summary>
        private static bool OpenIncident(Dictionary<string, string> callVariables)
        {
            foreach (var field in FieldNames(Five9CtiLibContext.Instance.IncidentIDFields))
            {
                string value;
                long incidentId;
                if (callVariables.TryGetValue(field, out value) && long.TryParse(value, out incidentId))
                {
                    log.InfoFormat("Screen pop of incident {0} from {1}", incidentId, field);
                    RightNowRecordOpener.OpenWorkspaceRecord(WorkspaceRecordType.Incident, incidentId);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Runs, for each object type among the CRM fields, the report of that type filtered on
        /// those fields. A field with a report of its own (Task.Name) uses that report.
        /// </summary>
        private static bool SearchCrmFields(Dictionary<string, string> crmFields)
        {
            var searched = false;
            // Keeps only fields that the mapper knows and that have a value, then groups them by
            // report type. Fields whose type can't be resolved fall into the null group, which is
            // skipped.
            var fieldsByReport = crmFields
                .Where(field => Reports.ReportFieldMapper.ContainsKey(field.Key) && !string.IsNullOrEmpty(field.Value))
                .GroupBy(field => ReportTypeOf(field.Key));
            foreach (var fields in fieldsByReport.Where(group => group.Key != null))
            {
                var filters = fields.Select(field => CreateFilter(Reports.ReportFieldMapper[field.Key], field.Value)).ToList();
                log.InfoFormat("Screen pop by report {0} with {1} filters", fields.Key, filters.Count);
                Five9CtiLibContext.Instance.RightNowGlobalContext.AutomationContext.RunReport((int)fields.Key.Value, filters);
                searched = true;
            }
            // True once any report ran, whether or not it found records, and that stops the
            // contact search.
            return searched;
        }

        /// <summary>
        /// First tries the whole name with dots turned into underscores, so Task.Name maps to
        /// Task_Name if that member exists. Otherwise it uses only the part before the first dot,
        /// so Contact.Name.Last maps to Contact. Both lookups are case-sensitive.
        /// </summary>
        private static Reports.ReportTypes? ReportTypeOf(string fieldName)
        {
            Reports.ReportTypes reportType;
            if (Enum.TryParse(fieldName.Replace('.', '_'), out reportType) || Enum.TryParse(fieldName.Split('.')[0], out reportType))
            {
                return reportType;
            }
            return null;
        }

        private static void SearchContacts(Dictionary<string, string> callVariables)
        {
            var searched = false;
            // Numbers that are missing or empty are skipped, and a number with no match moves on
            // to the next field.
            foreach (var field in FieldNames(Five9CtiLibContext.Instance.ContactIDFields))
            {
                string number;
                if (!callVariables.TryGetValue(field, out number) || string.IsNullOrEmpty(number))
                {
                    continue;
                }
                searched = true;
                var contactIds = RightNowConnectProvider.GetObjectIdsUsingReport("Contact", PhonePredicate(number));
                // One match opens that contact. Several matches run the multiple-match report
                // filtered on the office phone, through CreateFilter, so that filter also follows
                // the wildcard switch.
                if (contactIds.Count == 1)
                {
                    RightNowRecordOpener.OpenWorkspaceRecord(WorkspaceRecordType.Contact, contactIds[0]);
                    return;
                }
                if (contactIds.Count > 1)
                {
                    Five9CtiLibContext.Instance.RightNowGlobalContext.AutomationContext.RunReport(Five9CtiLibContext.Instance.MultipleSearchContactReportId,
                        new List<IReportFilter2> { CreateFilter(Reports.ReportFieldMapper["Contact.PhOffice"], number) });
                    return;
                }
            }

            WorkspaceRecordType newRecordType;
            // A record is created only if at least one number was searched and the setting names a
            // WorkspaceRecordType, ignoring case. An unrecognised or empty setting creates
            // nothing.
            if (searched && Enum.TryParse(Five9CtiLibContext.Instance.CreateNewObjectIfNotFound, true, out newRecordType))
            {
                log.Info("No contact found. Create new record: " + newRecordType);
                Five9CtiLibContext.Instance.RightNowGlobalContext.AutomationContext.CreateWorkspaceRecord(newRecordType);
            }
        }

        /// <summary>
        /// Backslashes are doubled before quotes are escaped; the other order would double the
        /// backslash added to each quote. O'Neil becomes O\'Neil, and with wildcards on, 555 gives
        /// LIKE '%555%'.
        /// </summary>
        private static string PhonePredicate(string number)
        {
            // Escaped as GetMyCallsTodayNumber escapes the agent name.
            var value = number.Replace("\\", "\\\\").Replace("'", "\\'");
            return Five9CtiLibContext.Instance.EnableWildcardSearch
                ? string.Format("Phones.RawNumber LIKE '%{0}%'", value)
                : string.Format("Phones.RawNumber = '{0}'", value);
        }

        /// <summary>
        /// With wildcards on, 555 becomes Like %555%; otherwise the filter is EqualTo 555.
        /// </summary>
        private static IReportFilter2 CreateFilter(string expression, string value)
        {
            var wildcard = Five9CtiLibContext.Instance.EnableWildcardSearch;
            return new ReportFilter
            {
                Expression = expression,
                OperatorType = wildcard ? ReportFilterOperatorType.Like : ReportFilterOperatorType.EqualTo,
                Value = wildcard ? "%" + value + "%" : value
            };
        }
    }
}
