// Stand-in for the console side of the add-in API (the host program, not rebuilt): a global context
// that writes LogMessage to the console, and automation and record contexts that keep what the
// add-ins ask of them. Used by the host example and by the tests.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.ServiceModel;
using RightNow.AddIns.AddInViews;
using RightNow.AddIns.Common;

namespace ConsoleHost
{
    public class StandInGlobalContext : IGlobalContext
    {
        public readonly List<string> Messages = new List<string>();
        public readonly StandInAutomationContext Automation = new StandInAutomationContext();

        public int AccountId { get; set; }
        public int LanguageId { get; set; }
        public string ServiceUrl { get; set; }
        public IAutomationContext AutomationContext { get { return Automation; } }

        public void LogMessage(string message)
        {
            Console.WriteLine(message);
            Messages.Add(message);
        }

        public DateTime GetInterfaceDateTime(DateTime utcTime) { return utcTime.ToLocalTime(); }
        /// <summary>
        /// Always empty here, whatever the id; the console returns that option list's items.
        /// </summary>
        public IList<IOptlistItem> GetOptlist(int optlistId) { return new List<IOptlistItem>(); }
        /// <summary>
        /// Ignores serviceType and returns ServiceUrl, which is null unless it was set.
        /// </summary>
        public string GetInterfaceServiceUrl(ConnectServiceType serviceType) { return ServiceUrl; }
        /// <summary>
        /// Does nothing here; the console prepares the factory with the agent's session.
        /// </summary>
        public void PrepareConnectSession(ChannelFactory channelFactory) { }
    }

    public class StandInAutomationContext : IAutomationContext
    {
        public readonly List<IContentPaneControl> Editors = new List<IContentPaneControl>();
        public readonly List<StandInRecordContext> Records = new List<StandInRecordContext>();
        public readonly List<string> Requests = new List<string>();

        public event EventHandler<EditorTabChangedEventArgs> CurrentEditorTabChanged;
        public IRecordContext CurrentWorkspace { get; set; }

        public bool IsEditorOpen(string uniqueId) { return Editors.Any(editor => editor.UniqueID == uniqueId); }
        public void FindAndFocus(string uniqueId) { Requests.Add("FindAndFocus " + uniqueId); }
        public void OpenEditor(IContentPaneControl editor) { Editors.Add(editor); }
        public void CloseEditor(string uniqueId) { Editors.RemoveAll(editor => editor.UniqueID == uniqueId); }
        /// <summary>
        /// Only records the request; the console opens a new workspace of that type.
        /// </summary>
        public void CreateWorkspaceRecord(WorkspaceRecordType recordType) { Requests.Add("Create " + recordType); }

        /// <summary>
        /// Records the id and the filters as text; no report runs.
        /// </summary>
        public void RunReport(int reportId, List<IReportFilter2> filters)
        {
            Requests.Add("RunReport " + reportId + string.Concat(filters.Select(f => " " + f.Expression + " " + f.OperatorType + " " + f.Value)));
        }

        /// <summary>
        /// Opens nothing: returns the matching entry of Records, or null, and makes it current.
        /// </summary>
        public IRecordContext EditWorkspaceRecord(WorkspaceRecordType recordType, long recordId)
        {
            Requests.Add("Edit " + recordType + " " + recordId);
            var record = Records.FirstOrDefault(r => r.WorkspaceType == recordType && r.Record.ID == recordId);
            CurrentWorkspace = record;
            return record;
        }

        /// <summary>
        /// Makes the record current and tells the add-ins that the agent switched to its tab.
        /// </summary>
        public void SelectTab(string oldTab, string newTab, StandInRecordContext record)
        {
            CurrentWorkspace = record;
            var handler = CurrentEditorTabChanged;
            if (handler != null)
            {
                handler(this, new EditorTabChangedEventArgs { OldTabIdentifier = oldTab, NewTabIdentifier = newTab });
            }
        }
    }

    public class StandInRecordContext : IRecordContext
    {
        public readonly List<EditorCommand> Commands = new List<EditorCommand>();

        public StandInRecordContext(WorkspaceRecordType workspaceType, IWorkspaceRecord record)
        {
            WorkspaceType = workspaceType;
            Record = record;
        }

        public event EventHandler DataLoaded;
        public event CancelEventHandler Saving;
        public event EventHandler Saved;
        public event CancelEventHandler Closing;

        public IWorkspaceRecord Record { get; private set; }
        public WorkspaceRecordType WorkspaceType { get; private set; }
        public string WorkspaceTypeName { get { return WorkspaceType.ToString(); } }

        public IWorkspaceRecord GetWorkspaceRecord(WorkspaceRecordType recordType)
        {
            return recordType == WorkspaceType ? Record : null;
        }

        public void ExecuteEditorCommand(EditorCommand command)
        {
            Commands.Add(command);
            if (command == EditorCommand.Save)
            {
                Save();
            }
        }

        public void LoadData()
        {
            if (DataLoaded != null) DataLoaded(this, EventArgs.Empty);
        }

        public bool Save()
        {
            var e = new CancelEventArgs();
            if (Saving != null) Saving(this, e);
            if (e.Cancel) return false;
            if (Saved != null) Saved(this, EventArgs.Empty);
            return true;
        }

        public bool Close()
        {
            var e = new CancelEventArgs();
            if (Closing != null) Closing(this, e);
            return !e.Cancel;
        }
    }

    public class StandInContact : IContact
    {
        public long ID { get; set; }
        public string NameFirst { get; set; }
        public string NameLast { get; set; }
        public string PhAsst { get; set; }
        public string PhFax { get; set; }
        public string PhHome { get; set; }
        public string PhMobile { get; set; }
        public string PhOffice { get; set; }
        /// <summary>
        /// A new empty list on every read, unlike the console, which gives the contact's custom
        /// field values.
        /// </summary>
        public IList<ICfVal> CustomField { get { return new List<ICfVal>(); } }
    }

    public class StandInIncident : IIncident
    {
        public long ID { get; set; }
        public string RefNo { get; set; }
        public int? AssignedAccountID { get; set; }
    }
}
