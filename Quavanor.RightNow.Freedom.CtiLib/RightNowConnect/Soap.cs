using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace Quavanor.RightNow.Freedom.CtiLib.RightNowConnect
{
	[Serializable]
	[GeneratedCode("System.Xml", "4.7.3221.0")]
	[DesignerCategory("code")]
	[DebuggerStepThrough]
	[XmlType(Namespace = "urn:objects.ws.rightnow.com/v1_2")]
	public class Holiday : RNObject
	{
		private NamedIDDelta[] adminVisibleInterfacesField;

		private int displayOrderField;

		private bool displayOrderFieldSpecified;

		private DateTime holidayDateField;

		private bool holidayDateFieldSpecified;

		private string nameField;

		private HolidayNullFields validNullFieldsField;

		[XmlArrayItem("NamedIDDeltaList", Namespace = "urn:base.ws.rightnow.com/v1_2", IsNullable = false)]
		[XmlArray(IsNullable = true, Order = 0)]
		public NamedIDDelta[] AdminVisibleInterfaces
		{
			get
			{
				return adminVisibleInterfacesField;
			}
			set
			{
				adminVisibleInterfacesField = value;
				RaisePropertyChanged("AdminVisibleInterfaces");
			}
		}

		[XmlElement(Order = 1)]
		public int DisplayOrder
		{
			get
			{
				return displayOrderField;
			}
			set
			{
				displayOrderField = value;
				RaisePropertyChanged("DisplayOrder");
			}
		}

		[XmlIgnore]
		public bool DisplayOrderSpecified
		{
			get
			{
				return displayOrderFieldSpecified;
			}
			set
			{
				displayOrderFieldSpecified = value;
				RaisePropertyChanged("DisplayOrderSpecified");
			}
		}

		[XmlElement(DataType = "date", Order = 2)]
		public DateTime HolidayDate
		{
			get
			{
				return holidayDateField;
			}
			set
			{
				holidayDateField = value;
				RaisePropertyChanged("HolidayDate");
			}
		}

		[XmlIgnore]
		public bool HolidayDateSpecified
		{
			get
			{
				return holidayDateFieldSpecified;
			}
			set
			{
				holidayDateFieldSpecified = value;
				RaisePropertyChanged("HolidayDateSpecified");
			}
		}

		[XmlElement(Order = 3)]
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

		[XmlElement(IsNullable = true, Order = 4)]
		public HolidayNullFields ValidNullFields
		{
			get
			{
				return validNullFieldsField;
			}
			set
			{
				validNullFieldsField = value;
				RaisePropertyChanged("ValidNullFields");
			}
		}
	}

	[Serializable]
	[GeneratedCode("System.Xml", "4.7.3221.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace = "urn:nullfields.ws.rightnow.com/v1_2")]
	public class HolidayNullFields : object, INotifyPropertyChanged
	{
		private bool adminVisibleInterfacesField;

		public event PropertyChangedEventHandler PropertyChanged;

		public HolidayNullFields()
		{
			adminVisibleInterfacesField = false;
		}

		[XmlAttribute]
		[DefaultValue(false)]
		public bool AdminVisibleInterfaces
		{
			get
			{
				return adminVisibleInterfacesField;
			}
			set
			{
				adminVisibleInterfacesField = value;
				RaisePropertyChanged("AdminVisibleInterfaces");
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
	[DesignerCategory("code")]
	[DebuggerStepThrough]
	[XmlType(Namespace = "urn:nullfields.ws.rightnow.com/v1_2")]
	public class CountryNullFields : object, INotifyPropertyChanged
	{
		private bool provincesField;

		public event PropertyChangedEventHandler PropertyChanged;

		public CountryNullFields()
		{
			provincesField = false;
		}

		[XmlAttribute]
		[DefaultValue(false)]
		public bool Provinces
		{
			get
			{
				return provincesField;
			}
			set
			{
				provincesField = value;
				RaisePropertyChanged("Provinces");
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
	public class Contact : RNObject
	{
		private Address addressField;

		private Banner bannerField;

		private ChannelUsername[] channelUsernamesField;

		private NamedID contactTypeField;

		private CRMModules cRMModulesField;

		private GenericObject customFieldsField;

		private bool disabledField;

		private bool disabledFieldSpecified;

		private Email[] emailsField;

		private FileAttachmentCommon[] fileAttachmentsField;

		private string loginField;

		private ContactMarketingSettings marketingSettingsField;

		private PersonName nameField;

		private PersonName nameFuriganaField;

		private string newPasswordField;

		private Note[] notesField;

		private ContactOpenIDAccount[] openIDAccountsField;

		private NamedID organizationField;

		private DateTime? passwordEmailExpirationTimeField;

		private bool passwordEmailExpirationTimeFieldSpecified;

		private DateTime? passwordExpirationTimeField;

		private bool passwordExpirationTimeFieldSpecified;

		private Phone[] phonesField;

		private ContactSalesSettings salesSettingsField;

		private ContactServiceSettings serviceSettingsField;

		private NamedIDHierarchy sourceField;

		private string titleField;

		private ContactNullFields validNullFieldsField;

		[XmlElement(IsNullable = true, Order = 0)]
		public Address Address
		{
			get
			{
				return addressField;
			}
			set
			{
				addressField = value;
				RaisePropertyChanged("Address");
			}
		}

		[XmlElement(IsNullable = true, Order = 1)]
		public Banner Banner
		{
			get
			{
				return bannerField;
			}
			set
			{
				bannerField = value;
				RaisePropertyChanged("Banner");
			}
		}

		[XmlArrayItem("ChannelUsernameList", IsNullable = false)]
		[XmlArray(IsNullable = true, Order = 2)]
		public ChannelUsername[] ChannelUsernames
		{
			get
			{
				return channelUsernamesField;
			}
			set
			{
				channelUsernamesField = value;
				RaisePropertyChanged("ChannelUsernames");
			}
		}

		[XmlElement(IsNullable = true, Order = 3)]
		public NamedID ContactType
		{
			get
			{
				return contactTypeField;
			}
			set
			{
				contactTypeField = value;
				RaisePropertyChanged("ContactType");
			}
		}

		[XmlElement(Order = 4)]
		public CRMModules CRMModules
		{
			get
			{
				return cRMModulesField;
			}
			set
			{
				cRMModulesField = value;
				RaisePropertyChanged("CRMModules");
			}
		}

		[XmlElement(Order = 5)]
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

		[XmlElement(Order = 6)]
		public bool Disabled
		{
			get
			{
				return disabledField;
			}
			set
			{
				disabledField = value;
				RaisePropertyChanged("Disabled");
			}
		}

		[XmlIgnore]
		public bool DisabledSpecified
		{
			get
			{
				return disabledFieldSpecified;
			}
			set
			{
				disabledFieldSpecified = value;
				RaisePropertyChanged("DisabledSpecified");
			}
		}

		[XmlArrayItem("EmailList", IsNullable = false)]
		[XmlArray(IsNullable = true, Order = 7)]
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

		[XmlArrayItem("FileAttachmentList", IsNullable = false)]
		[XmlArray(IsNullable = true, Order = 8)]
		public FileAttachmentCommon[] FileAttachments
		{
			get
			{
				return fileAttachmentsField;
			}
			set
			{
				fileAttachmentsField = value;
				RaisePropertyChanged("FileAttachments");
			}
		}

		[XmlElement(IsNullable = true, Order = 9)]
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

		[XmlElement(Order = 10)]
		public ContactMarketingSettings MarketingSettings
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

		[XmlElement(Order = 11)]
		public PersonName Name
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

		[XmlElement(Order = 12)]
		public PersonName NameFurigana
		{
			get
			{
				return nameFuriganaField;
			}
			set
			{
				nameFuriganaField = value;
				RaisePropertyChanged("NameFurigana");
			}
		}

		[XmlElement(IsNullable = true, Order = 13)]
		public string NewPassword
		{
			get
			{
				return newPasswordField;
			}
			set
			{
				newPasswordField = value;
				RaisePropertyChanged("NewPassword");
			}
		}

		[XmlArray(IsNullable = true, Order = 14)]
		[XmlArrayItem("NoteList", IsNullable = false)]
		public Note[] Notes
		{
			get
			{
				return notesField;
			}
			set
			{
				notesField = value;
				RaisePropertyChanged("Notes");
			}
		}

		[XmlArray(Order = 15)]
		[XmlArrayItem("ContactOpenIDAccountList", IsNullable = false)]
		public ContactOpenIDAccount[] OpenIDAccounts
		{
			get
			{
				return openIDAccountsField;
			}
			set
			{
				openIDAccountsField = value;
				RaisePropertyChanged("OpenIDAccounts");
			}
		}

		[XmlElement(IsNullable = true, Order = 16)]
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

		[XmlElement(IsNullable = true, Order = 17)]
		public DateTime? PasswordEmailExpirationTime
		{
			get
			{
				return passwordEmailExpirationTimeField;
			}
			set
			{
				passwordEmailExpirationTimeField = value;
				RaisePropertyChanged("PasswordEmailExpirationTime");
			}
		}

		[XmlIgnore]
		public bool PasswordEmailExpirationTimeSpecified
		{
			get
			{
				return passwordEmailExpirationTimeFieldSpecified;
			}
			set
			{
				passwordEmailExpirationTimeFieldSpecified = value;
				RaisePropertyChanged("PasswordEmailExpirationTimeSpecified");
			}
		}

		[XmlElement(IsNullable = true, Order = 18)]
		public DateTime? PasswordExpirationTime
		{
			get
			{
				return passwordExpirationTimeField;
			}
			set
			{
				passwordExpirationTimeField = value;
				RaisePropertyChanged("PasswordExpirationTime");
			}
		}

		[XmlIgnore]
		public bool PasswordExpirationTimeSpecified
		{
			get
			{
				return passwordExpirationTimeFieldSpecified;
			}
			set
			{
				passwordExpirationTimeFieldSpecified = value;
				RaisePropertyChanged("PasswordExpirationTimeSpecified");
			}
		}

		[XmlArrayItem("PhoneList", IsNullable = false)]
		[XmlArray(Order = 19)]
		public Phone[] Phones
		{
			get
			{
				return phonesField;
			}
			set
			{
				phonesField = value;
				RaisePropertyChanged("Phones");
			}
		}

		[XmlElement(Order = 20)]
		public ContactSalesSettings SalesSettings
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

		[XmlElement(Order = 21)]
		public ContactServiceSettings ServiceSettings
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

		[XmlElement(Order = 22)]
		public NamedIDHierarchy Source
		{
			get
			{
				return sourceField;
			}
			set
			{
				sourceField = value;
				RaisePropertyChanged("Source");
			}
		}

		[XmlElement(IsNullable = true, Order = 23)]
		public string Title
		{
			get
			{
				return titleField;
			}
			set
			{
				titleField = value;
				RaisePropertyChanged("Title");
			}
		}

		[XmlElement(IsNullable = true, Order = 24)]
		public ContactNullFields ValidNullFields
		{
			get
			{
				return validNullFieldsField;
			}
			set
			{
				validNullFieldsField = value;
				RaisePropertyChanged("ValidNullFields");
			}
		}
	}
}
