using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Quavanor.RightNow.Freedom.CtiLib.RightNowConnect
{
	[Serializable]
	[GeneratedCode("System.Xml", "4.7.3221.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlInclude(typeof(Task))]
	[XmlInclude(typeof(Incident))]
	[XmlInclude(typeof(Account))]
	[XmlType(Namespace = "urn:base.ws.rightnow.com/v1_2")]
	public abstract class RNObject : object, INotifyPropertyChanged
	{
		private ID iDField;

		public event PropertyChangedEventHandler PropertyChanged;

		public ID ID
		{
			get
			{
				return iDField;
			}
			set
			{
				iDField = value;
				RaisePropertyChanged("ID");
			}
		}

		protected void RaisePropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if (propertyChanged != null)
			{
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	[Serializable]
	[GeneratedCode("System.Xml", "4.7.3221.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace = "urn:base.ws.rightnow.com/v1_2")]
	public class ID : object, INotifyPropertyChanged
	{
		private long idField;

		private bool idFieldSpecified;

		public event PropertyChangedEventHandler PropertyChanged;

		[XmlAttribute]
		public long id
		{
			get
			{
				return idField;
			}
			set
			{
				idField = value;
				RaisePropertyChanged("id");
			}
		}

		[XmlIgnore]
		public bool idSpecified
		{
			get
			{
				return idFieldSpecified;
			}
			set
			{
				idFieldSpecified = value;
				RaisePropertyChanged("idSpecified");
			}
		}

		protected void RaisePropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if (propertyChanged != null)
			{
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	[Serializable]
	[GeneratedCode("System.Xml", "4.7.3221.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace = "urn:base.ws.rightnow.com/v1_2")]
	public class NamedID : object, INotifyPropertyChanged
	{
		private ID iDField;

		public event PropertyChangedEventHandler PropertyChanged;

		public ID ID
		{
			get
			{
				return iDField;
			}
			set
			{
				iDField = value;
				RaisePropertyChanged("ID");
			}
		}

		protected void RaisePropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if (propertyChanged != null)
			{
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	[Serializable]
	[GeneratedCode("System.Xml", "4.7.3221.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace = "urn:objects.ws.rightnow.com/v1_2")]
	public class Task : RNObject
	{
		private NamedID assignedToAccountField;

		private string commentField;

		private DateTime completedTimeField;

		private bool completedTimeFieldSpecified;

		private NamedID contactField;

		private GenericObject customFieldsField;

		private TaskMarketingSettings marketingSettingsField;

		private string nameField;

		private NamedID organizationField;

		private int percentCompleteField;

		private bool percentCompleteFieldSpecified;

		private TaskSalesSettings salesSettingsField;

		private TaskServiceSettings serviceSettingsField;

		private StatusWithType statusWithTypeField;

		public NamedID AssignedToAccount
		{
			get
			{
				return assignedToAccountField;
			}
			set
			{
				assignedToAccountField = value;
				RaisePropertyChanged("AssignedToAccount");
			}
		}

		public string Comment
		{
			get
			{
				return commentField;
			}
			set
			{
				commentField = value;
				RaisePropertyChanged("Comment");
			}
		}

		public DateTime CompletedTime
		{
			get
			{
				return completedTimeField;
			}
			set
			{
				completedTimeField = value;
				RaisePropertyChanged("CompletedTime");
			}
		}

		[XmlIgnore]
		public bool CompletedTimeSpecified
		{
			get
			{
				return completedTimeFieldSpecified;
			}
			set
			{
				completedTimeFieldSpecified = value;
				RaisePropertyChanged("CompletedTimeSpecified");
			}
		}

		public NamedID Contact
		{
			get
			{
				return contactField;
			}
			set
			{
				contactField = value;
				RaisePropertyChanged("Contact");
			}
		}

		public GenericObject CustomFields
		{
			get
			{
				return customFieldsField;
			}
			set
			{
				customFieldsField = value;
				RaisePropertyChanged("CustomFields");
			}
		}

		public TaskMarketingSettings MarketingSettings
		{
			get
			{
				return marketingSettingsField;
			}
			set
			{
				marketingSettingsField = value;
				RaisePropertyChanged("MarketingSettings");
			}
		}

		public string Name
		{
			get
			{
				return nameField;
			}
			set
			{
				nameField = value;
				RaisePropertyChanged("Name");
			}
		}

		public NamedID Organization
		{
			get
			{
				return organizationField;
			}
			set
			{
				organizationField = value;
				RaisePropertyChanged("Organization");
			}
		}

		public int PercentComplete
		{
			get
			{
				return percentCompleteField;
			}
			set
			{
				percentCompleteField = value;
				RaisePropertyChanged("PercentComplete");
			}
		}

		[XmlIgnore]
		public bool PercentCompleteSpecified
		{
			get
			{
				return percentCompleteFieldSpecified;
			}
			set
			{
				percentCompleteFieldSpecified = value;
				RaisePropertyChanged("PercentCompleteSpecified");
			}
		}

		public TaskSalesSettings SalesSettings
		{
			get
			{
				return salesSettingsField;
			}
			set
			{
				salesSettingsField = value;
				RaisePropertyChanged("SalesSettings");
			}
		}

		public TaskServiceSettings ServiceSettings
		{
			get
			{
				return serviceSettingsField;
			}
			set
			{
				serviceSettingsField = value;
				RaisePropertyChanged("ServiceSettings");
			}
		}

		public StatusWithType StatusWithType
		{
			get
			{
				return statusWithTypeField;
			}
			set
			{
				statusWithTypeField = value;
				RaisePropertyChanged("StatusWithType");
			}
		}
	}

	[Serializable]
	[GeneratedCode("System.Xml", "4.7.3221.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace = "urn:objects.ws.rightnow.com/v1_2")]
	public class TaskMarketingSettings : object, INotifyPropertyChanged
	{
		private NamedID campaignField;

		private NamedID documentField;

		private NamedID mailingField;

		private NamedID surveyField;

		public event PropertyChangedEventHandler PropertyChanged;

		public NamedID Campaign
		{
			get
			{
				return campaignField;
			}
			set
			{
				campaignField = value;
				RaisePropertyChanged("Campaign");
			}
		}

		public NamedID Document
		{
			get
			{
				return documentField;
			}
			set
			{
				documentField = value;
				RaisePropertyChanged("Document");
			}
		}

		public NamedID Mailing
		{
			get
			{
				return mailingField;
			}
			set
			{
				mailingField = value;
				RaisePropertyChanged("Mailing");
			}
		}

		public NamedID Survey
		{
			get
			{
				return surveyField;
			}
			set
			{
				surveyField = value;
				RaisePropertyChanged("Survey");
			}
		}

		protected void RaisePropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if (propertyChanged != null)
			{
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	[Serializable]
	[GeneratedCode("System.Xml", "4.7.3221.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace = "urn:objects.ws.rightnow.com/v1_2")]
	public class TaskSalesSettings : object, INotifyPropertyChanged
	{
		private NamedID opportunityField;

		public event PropertyChangedEventHandler PropertyChanged;

		public NamedID Opportunity
		{
			get
			{
				return opportunityField;
			}
			set
			{
				opportunityField = value;
				RaisePropertyChanged("Opportunity");
			}
		}

		protected void RaisePropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if (propertyChanged != null)
			{
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	[Serializable]
	[GeneratedCode("System.Xml", "4.7.3221.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace = "urn:objects.ws.rightnow.com/v1_2")]
	public class TaskServiceSettings : object, INotifyPropertyChanged
	{
		private NamedID answerField;

		private NamedID incidentField;

		public event PropertyChangedEventHandler PropertyChanged;

		public NamedID Answer
		{
			get
			{
				return answerField;
			}
			set
			{
				answerField = value;
				RaisePropertyChanged("Answer");
			}
		}

		public NamedID Incident
		{
			get
			{
				return incidentField;
			}
			set
			{
				incidentField = value;
				RaisePropertyChanged("Incident");
			}
		}

		protected void RaisePropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if (propertyChanged != null)
			{
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	[Serializable]
	[GeneratedCode("System.Xml", "4.7.3221.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace = "urn:objects.ws.rightnow.com/v1_2")]
	public class StatusWithType : object, INotifyPropertyChanged
	{
		private NamedID statusField;

		private NamedID statusTypeField;

		public event PropertyChangedEventHandler PropertyChanged;

		public NamedID Status
		{
			get
			{
				return statusField;
			}
			set
			{
				statusField = value;
				RaisePropertyChanged("Status");
			}
		}

		public NamedID StatusType
		{
			get
			{
				return statusTypeField;
			}
			set
			{
				statusTypeField = value;
				RaisePropertyChanged("StatusType");
			}
		}

		protected void RaisePropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if (propertyChanged != null)
			{
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	[Serializable]
	[GeneratedCode("System.Xml", "4.7.3221.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace = "urn:objects.ws.rightnow.com/v1_2")]
	public class Incident : RNObject
	{
		private GroupAccount assignedToField;

		private NamedID queueField;

		private StatusWithType statusWithTypeField;

		private Thread[] threadsField;

		public GroupAccount AssignedTo
		{
			get
			{
				return assignedToField;
			}
			set
			{
				assignedToField = value;
				RaisePropertyChanged("AssignedTo");
			}
		}

		public NamedID Queue
		{
			get
			{
				return queueField;
			}
			set
			{
				queueField = value;
				RaisePropertyChanged("Queue");
			}
		}

		public StatusWithType StatusWithType
		{
			get
			{
				return statusWithTypeField;
			}
			set
			{
				statusWithTypeField = value;
				RaisePropertyChanged("StatusWithType");
			}
		}

		[XmlArrayItem("ThreadList", IsNullable = false)]
		[XmlArray]
		public Thread[] Threads
		{
			get
			{
				return threadsField;
			}
			set
			{
				threadsField = value;
				RaisePropertyChanged("Threads");
			}
		}
	}

	[Serializable]
	[GeneratedCode("System.Xml", "4.7.3221.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace = "urn:objects.ws.rightnow.com/v1_2")]
	public class GroupAccount : object, INotifyPropertyChanged
	{
		private NamedID accountField;

		public event PropertyChangedEventHandler PropertyChanged;

		public NamedID Account
		{
			get
			{
				return accountField;
			}
			set
			{
				accountField = value;
				RaisePropertyChanged("Account");
			}
		}

		protected void RaisePropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if (propertyChanged != null)
			{
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	[Serializable]
	[GeneratedCode("System.Xml", "4.7.3221.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace = "urn:objects.ws.rightnow.com/v1_2")]
	public class Thread : object, INotifyPropertyChanged
	{
		private ActionEnum actionField;

		private bool actionFieldSpecified;

		private NamedID channelField;

		private NamedID entryTypeField;

		private string textField;

		public event PropertyChangedEventHandler PropertyChanged;

		[XmlAttribute]
		public ActionEnum action
		{
			get
			{
				return actionField;
			}
			set
			{
				actionField = value;
				RaisePropertyChanged("action");
			}
		}

		[XmlIgnore]
		public bool actionSpecified
		{
			get
			{
				return actionFieldSpecified;
			}
			set
			{
				actionFieldSpecified = value;
				RaisePropertyChanged("actionSpecified");
			}
		}

		public NamedID Channel
		{
			get
			{
				return channelField;
			}
			set
			{
				channelField = value;
				RaisePropertyChanged("Channel");
			}
		}

		public NamedID EntryType
		{
			get
			{
				return entryTypeField;
			}
			set
			{
				entryTypeField = value;
				RaisePropertyChanged("EntryType");
			}
		}

		public string Text
		{
			get
			{
				return textField;
			}
			set
			{
				textField = value;
				RaisePropertyChanged("Text");
			}
		}

		protected void RaisePropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if (propertyChanged != null)
			{
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	[Serializable]
	[GeneratedCode("System.Xml", "4.7.3221.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace = "urn:objects.ws.rightnow.com/v1_2")]
	public class Account : RNObject
	{
		private Email[] emailsField;

		private string loginField;

		[XmlArrayItem("EmailList", IsNullable = false)]
		[XmlArray]
		public Email[] Emails
		{
			get
			{
				return emailsField;
			}
			set
			{
				emailsField = value;
				RaisePropertyChanged("Emails");
			}
		}

		public string Login
		{
			get
			{
				return loginField;
			}
			set
			{
				loginField = value;
				RaisePropertyChanged("Login");
			}
		}
	}

	[Serializable]
	[GeneratedCode("System.Xml", "4.7.3221.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace = "urn:objects.ws.rightnow.com/v1_2")]
	public class Email
	{
	}

	// Types that only Contact in Soap.cs names; the project never fills them.
	public class Address { }
	public class Banner { }
	public class ChannelUsername { }
	public class CRMModules { }
	public class FileAttachmentCommon { }
	public class ContactMarketingSettings { }
	public class PersonName { }
	public class Note { }
	public class ContactOpenIDAccount { }
	public class Phone { }
	public class ContactSalesSettings { }
	public class ContactServiceSettings { }
	public class NamedIDDelta { }
	public class NamedIDHierarchy { }
	public class ContactNullFields { }
}
