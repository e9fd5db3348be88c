// Stand-in for the console's add-in API (namespace RightNow.AddIns.AddInViews). The console is the
// host program and is not rebuilt: this file declares only the members that the add-ins call,
// written from those callers, so that the add-ins build and run against a stand-in console.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ServiceModel;
using System.Windows.Forms;
using RightNow.AddIns.Common;

namespace RightNow.AddIns.AddInViews
{
    [AttributeUsage(AttributeTargets.Property)]
    public class ServerConfigPropertyAttribute : Attribute
    {
        public string DefaultValue { get; set; }
    }

    public enum ConnectServiceType { Soap }

    /// <summary>
    /// Only Save is declared here; the console's EditorCommand has more commands.
    /// </summary>
    public enum EditorCommand { Save }

    /// <summary>
    /// Only three operators are declared here; the console's enum has more operators.
    /// </summary>
    public enum ReportFilterOperatorType { EqualTo, Like, Between }

    /// <summary>
    /// Holds only the members that the add-ins call; the console's IGlobalContext has many more.
    /// </summary>
    public interface IGlobalContext
    {
        int AccountId { get; }
        int LanguageId { get; }
        IAutomationContext AutomationContext { get; }
        void LogMessage(string message);
        DateTime GetInterfaceDateTime(DateTime utcTime);
        IList<IOptlistItem> GetOptlist(int optlistId);
        string GetInterfaceServiceUrl(ConnectServiceType serviceType);
        void PrepareConnectSession(ChannelFactory channelFactory);
    }

    public interface IAutomationContext
    {
        event EventHandler<EditorTabChangedEventArgs> CurrentEditorTabChanged;
        IRecordContext CurrentWorkspace { get; }
        bool IsEditorOpen(string uniqueId);
        void FindAndFocus(string uniqueId);
        void OpenEditor(IContentPaneControl editor);
        void CloseEditor(string uniqueId);
        IRecordContext EditWorkspaceRecord(WorkspaceRecordType recordType, long recordId);
        void CreateWorkspaceRecord(WorkspaceRecordType recordType);
        void RunReport(int reportId, List<IReportFilter2> filters);
    }

    public class EditorTabChangedEventArgs : EventArgs
    {
        public string OldTabIdentifier { get; set; }
        public string NewTabIdentifier { get; set; }
    }

    public interface IRecordContext
    {
        event EventHandler DataLoaded;
        event CancelEventHandler Saving;
        event EventHandler Saved;
        event CancelEventHandler Closing;
        WorkspaceRecordType WorkspaceType { get; }
        string WorkspaceTypeName { get; }
        IWorkspaceRecord GetWorkspaceRecord(WorkspaceRecordType recordType);
        void ExecuteEditorCommand(EditorCommand command);
    }

    public interface IWorkspaceRecord
    {
        long ID { get; }
    }

    public interface IIncident : IWorkspaceRecord
    {
        string RefNo { get; }
        int? AssignedAccountID { get; set; }
    }

    public interface IAnswer : IWorkspaceRecord
    {
        string Summary { get; }
    }

    public interface IContact : IWorkspaceRecord
    {
        string NameFirst { get; }
        string NameLast { get; }
        string PhAsst { get; set; }
        string PhFax { get; set; }
        string PhHome { get; set; }
        string PhMobile { get; set; }
        string PhOffice { get; set; }
        IList<ICfVal> CustomField { get; }
    }

    public interface ICfVal
    {
        int CfId { get; }
        string ValStr { get; }
    }

    public interface IOpportunity : IWorkspaceRecord
    {
        string Name { get; }
    }

    public interface IOrganization : IWorkspaceRecord
    {
        string Name { get; }
    }

    public interface IOptlistItem
    {
        int? ID { get; }
        string Label { get; }
        int? ParentID { get; }
        int ParentType { get; }
    }

    public interface IReportFilter2
    {
        string Expression { get; set; }
        ReportFilterOperatorType OperatorType { get; set; }
        string Value { get; set; }
    }

    public interface IEditorRibbonButton
    {
    }

    public interface IAddInControl
    {
        Control GetControl();
    }

    public interface IContentPaneControl
    {
        string UniqueID { get; }
    }

    public interface IAddInBase
    {
        bool Initialize(IGlobalContext context);
    }

    public interface INavigationSection2 : IAddInControl
    {
    }

    public interface INavigationSectionFactory2 : IAddInBase
    {
        INavigationSection2 CreateControl(bool inDesignMode);
    }

    public interface IWorkspaceComponent2 : IAddInControl
    {
    }

    public interface IWorkspaceComponentFactory2 : IAddInBase
    {
        IWorkspaceComponent2 CreateControl(bool inDesignMode, IRecordContext context);
    }

    public interface IEventLogin : IAddInBase
    {
    }

    public interface IEventLogout : IAddInBase
    {
        void Notify();
    }

    public interface IEventConsoleOpen : IAddInBase
    {
    }

    public interface IEventConsoleClose : IAddInBase
    {
        void Notify(CloseReason reason);
    }

    public interface IChatAutomationClient : IAddInBase
    {
        IChatSession ChatSession { set; }
    }

    public interface IChatSession
    {
        event EventHandler<ChatEngagementAssignmentEventArgs> EngagementAssignmentEvent;
        event EventHandler<ChatEngagementRemovedEventArgs> EngagementRemovedEvent;
        event EventHandler<ChatSessionStatusEventArgs> SessionStatusEvent;
        event EventHandler<ChatSystemErrorEventArgs> SystemErrorEvent;
        long ChatSessionId { get; }
        int MaximumEngagements { get; }
        void Login(bool confirm);
        void Logoff(bool confirm);
        IEnumerable<IChatAgentStatus> EnumerateAgentStatuses();
        void SetAgentStatus(ChatActivityState statusType, int statusId);
    }

    public interface IChatAgentStatus
    {
        ChatActivityState StatusType { get; }
        int StatusId { get; }
    }

    public class ChatEngagementAssignmentEventArgs : EventArgs
    {
        public long EngagementId { get; set; }
    }

    public class ChatEngagementRemovedEventArgs : EventArgs
    {
        public long EngagementId { get; set; }
    }

    public class ChatSessionStatusEventArgs : EventArgs
    {
        public long ClientId { get; set; }
        public bool LoggedIn { get; set; }
        public ChatActivityState StatusType { get; set; }
    }

    public class ChatSystemErrorEventArgs : EventArgs
    {
        public string ErrorCondition { get; set; }
        public string Text { get; set; }
    }
}
