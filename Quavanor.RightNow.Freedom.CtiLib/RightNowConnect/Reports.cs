/*
 * Defines the numeric report ids for each record kind and a static table that translates dotted
 * record field paths into lowercase table.column style report filter names. Both are plain static
 * data; callers look up a field path to get the report-side name. Several field paths share one
 * target, so the mapping cannot be reversed to a single source field.
 */
using System.Collections.Generic;

namespace Quavanor.RightNow.Freedom.CtiLib.RightNowConnect
{
  internal class Reports
  {
    /// <summary>
    /// The numeric values are fixed ids that are passed on as they are; Task and Task_Name carry
    /// different ids and are not interchangeable.
    /// </summary>
    public enum ReportTypes
    {
      Contact     = 124,
      Incident    = 120,
      Answer      = 126,
      Opportunity = 1032,
      Organization = 123,
      Campaign    = 8005,
      Document    = 8007,
      Mailing     = 8006,
      Survey      = 8008,
      Task        = 13033,
      Task_Name   = 8012
    }

    /// <summary>
    /// Keys use the default ordinal, case-sensitive comparer, so "Contact.EmailAddr" and
    /// "contact.emailaddr" are different keys. Values may repeat: every contact phone field,
    /// whether standalone or under Organization, maps to the single "contacts.any_phone" column. A
    /// duplicated key in this initializer would throw ArgumentException during static
    /// initialization, which makes the whole Reports type unusable. A path with no entry makes the
    /// indexer throw KeyNotFoundException, so callers unsure of a key should use TryGetValue. The
    /// "Mailing" key has no field part, unlike the other entries.
    /// </summary>
    public static readonly Dictionary<string, string> ReportFieldMapper = new Dictionary<string, string>
    {      
      {"Contact.Name.Last", "contacts.last_name"},
      {"Contact.EmailAddr", "contacts.any_email"},
      {"Contact.PhHome", "contacts.any_phone"},
      {"Contact.Name.First", "contacts.first_name"},
      {"Contact.PhOffice", "contacts.any_phone"},
      {"Contact.PhMobile", "contacts.any_phone"},
      {"Contact.PhFax", "contacts.any_phone"},
      {"Contact.PhAsst", "contacts.any_phone"},

      {"Incident.Assigned", "incidents.assgn_acct_id"},
      {"Incident.Status", "incidents.status_id"},
      {"Incident.QueueID", "incidents.queue_id"},
      {"Incident.ProductID", "incidents.prod_hierarchy"},
      {"Incident.CategoryID", "incidents.cat_hierarchy"},
      {"Incident.Threads", "incidents.search_thread"},
      {"Incident.Contact.EmailAddr", "contacts.any_email"},
      {"Incident.Contact.Name.Last", "contacts.last_name"},

      {"Organization.AltName", "orgs.name_or_alt"},
      {"Organization.Name", "orgs.name_or_alt"},

      {"Organization.Contact.Name.Last", "contacts.last_name"},
      {"Organization.Contact.EmailAddr", "contacts.any_email"},
      {"Organization.Contact.PhHome", "contacts.any_phone"},
      {"Organization.Contact.PhOffice", "contacts.any_phone"},
      {"Organization.Contact.PhMobile", "contacts.any_phone"},
      {"Organization.Contact.PhFax", "contacts.any_phone"},
      {"Organization.Contact.PhAsst", "contacts.any_phone"},
      
      {"Organization.Incident.Status", "incidents.status_id"},
      {"Organization.Incident.StatusType", "incidents.status_type"},
      {"Organization.Incident.Source", "incidents.source_hierarchy"},
      {"Organization.Incident.Assigned", "incidents.assgn_acct_id"},
      {"Organization.State", "orgs.state"},
      {"Organization.Contact.Name.First", "contacts.first_name"},
      
      {"Answer.ID", "answers.a_id"},
      {"Answer.Notes", "answers.search_nl"},
      
      {"Opportunity.Organization.Name", "orgs.name"},
      {"Opportunity.Name", "opportunities.name"},
      {"Opportunity.Contact.Name.Last", "contacts.last_name"},
      {"Opportunity.Contact.Name.First", "contacts.first_name"},
      {"Opportunity.Assigned", "opportunities.assgn_acct_id"},
      {"Opportunity.Updated", "opportunities.updated"},
      {"Opportunity.Status", "opportunities.status_type"},

      {"Campaign.Name", "campaigns.name"},
      {"Document.Name", "documents.name"},
      {"Mailing"      , "mailings.name"},
      {"Mailing.Survey.MailingID", "surveys.mailings_id"},

      {"Survey.Name", "surveys.name"},

      {"Task.ID", "tasks.task_id"},
      {"Task.Created", "tasks.created"},
      {"Task.Updated", "tasks.updated"},
      {"Task.AID", "tasks.a_id"},
      {"Task.IID", "tasks.i_id"},
      {"Task.Cid", "tasks.c_id"},
      {"Task.OrgID", "tasks.org_id"},
      {"Task.OpID", "tasks.op_id"},
      {"Task.Name", "tasks.name"},
    };
  }
}
