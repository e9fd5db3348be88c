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
	[XmlType(Namespace = "urn:generic.ws.rightnow.com/v1_2")]
	public class GenericObject : object, INotifyPropertyChanged
	{
		private RNObjectType objectTypeField;

		private GenericField[] genericFieldsField;

		public event PropertyChangedEventHandler PropertyChanged;

		public RNObjectType ObjectType
		{
			get
			{
				return objectTypeField;
			}
			set
			{
				objectTypeField = value;
				RaisePropertyChanged("ObjectType");
			}
		}

		[XmlElement("GenericFields")]
		public GenericField[] GenericFields
		{
			get
			{
				return genericFieldsField;
			}
			set
			{
				genericFieldsField = value;
				RaisePropertyChanged("GenericFields");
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
	[XmlType(Namespace = "urn:generic.ws.rightnow.com/v1_2")]
	public class RNObjectType : object, INotifyPropertyChanged
	{
		private string typeNameField;

		public event PropertyChangedEventHandler PropertyChanged;

		public string TypeName
		{
			get
			{
				return typeNameField;
			}
			set
			{
				typeNameField = value;
				RaisePropertyChanged("TypeName");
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
	[XmlType(Namespace = "urn:generic.ws.rightnow.com/v1_2")]
	public class GenericField : object, INotifyPropertyChanged
	{
		private DataValue dataValueField;

		private string nameField;

		private DataTypeEnum dataTypeField;

		private bool dataTypeFieldSpecified;

		public event PropertyChangedEventHandler PropertyChanged;

		public DataValue DataValue
		{
			get
			{
				return dataValueField;
			}
			set
			{
				dataValueField = value;
				RaisePropertyChanged("DataValue");
			}
		}

		[XmlAttribute]
		public string name
		{
			get
			{
				return nameField;
			}
			set
			{
				nameField = value;
				RaisePropertyChanged("name");
			}
		}

		[XmlAttribute]
		public DataTypeEnum dataType
		{
			get
			{
				return dataTypeField;
			}
			set
			{
				dataTypeField = value;
				RaisePropertyChanged("dataType");
			}
		}

		[XmlIgnore]
		public bool dataTypeSpecified
		{
			get
			{
				return dataTypeFieldSpecified;
			}
			set
			{
				dataTypeFieldSpecified = value;
				RaisePropertyChanged("dataTypeSpecified");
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
	[XmlType(Namespace = "urn:generic.ws.rightnow.com/v1_2")]
	public class DataValue : object, INotifyPropertyChanged
	{
		private object[] itemsField;

		private ItemsChoiceType[] itemsElementNameField;

		public event PropertyChangedEventHandler PropertyChanged;

		[XmlElement("ObjectValue", typeof(GenericObject))]
		[XmlElement("StringValue", typeof(string))]
		[XmlChoiceIdentifier("ItemsElementName")]
		public object[] Items
		{
			get
			{
				return itemsField;
			}
			set
			{
				itemsField = value;
				RaisePropertyChanged("Items");
			}
		}

		[XmlElement("ItemsElementName")]
		[XmlIgnore]
		public ItemsChoiceType[] ItemsElementName
		{
			get
			{
				return itemsElementNameField;
			}
			set
			{
				itemsElementNameField = value;
				RaisePropertyChanged("ItemsElementName");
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

	[GeneratedCode("System.Xml", "4.7.3221.0")]
	[Serializable]
	[XmlType(Namespace = "urn:generic.ws.rightnow.com/v1_2")]
	public enum DataTypeEnum
	{
		OBJECT,

		STRING,
	}
}
