using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Serialization;

namespace Quavanor.RightNow.Freedom.CtiLib.RightNowConnect
{
	[Serializable]
	[GeneratedCode("System.Xml", "4.7.3221.0")]
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[XmlType(Namespace = "urn:messages.ws.rightnow.com/v1_2")]
	public class ClientInfoHeader : object, INotifyPropertyChanged
	{
		private string appIDField;

		public event PropertyChangedEventHandler PropertyChanged;

		public string AppID
		{
			get
			{
				return appIDField;
			}
			set
			{
				appIDField = value;
				RaisePropertyChanged("AppID");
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
	[XmlType(Namespace = "urn:messages.ws.rightnow.com/v1_2")]
	public class CreateProcessingOptions : object, INotifyPropertyChanged
	{
		private bool suppressExternalEventsField;

		private bool suppressRulesField;

		public event PropertyChangedEventHandler PropertyChanged;

		public bool SuppressExternalEvents
		{
			get
			{
				return suppressExternalEventsField;
			}
			set
			{
				suppressExternalEventsField = value;
				RaisePropertyChanged("SuppressExternalEvents");
			}
		}

		public bool SuppressRules
		{
			get
			{
				return suppressRulesField;
			}
			set
			{
				suppressRulesField = value;
				RaisePropertyChanged("SuppressRules");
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
	[XmlType(Namespace = "urn:messages.ws.rightnow.com/v1_2")]
	public class UpdateProcessingOptions : object, INotifyPropertyChanged
	{
		private bool suppressExternalEventsField;

		private bool suppressRulesField;

		public event PropertyChangedEventHandler PropertyChanged;

		public bool SuppressExternalEvents
		{
			get
			{
				return suppressExternalEventsField;
			}
			set
			{
				suppressExternalEventsField = value;
				RaisePropertyChanged("SuppressExternalEvents");
			}
		}

		public bool SuppressRules
		{
			get
			{
				return suppressRulesField;
			}
			set
			{
				suppressRulesField = value;
				RaisePropertyChanged("SuppressRules");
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
	[XmlType(Namespace = "urn:messages.ws.rightnow.com/v1_2")]
	public class GetProcessingOptions : object, INotifyPropertyChanged
	{
		private bool fetchAllNamesField;

		public event PropertyChangedEventHandler PropertyChanged;

		public bool FetchAllNames
		{
			get
			{
				return fetchAllNamesField;
			}
			set
			{
				fetchAllNamesField = value;
				RaisePropertyChanged("FetchAllNames");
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
	[XmlType(Namespace = "urn:messages.ws.rightnow.com/v1_2")]
	public class CSVTableSet : object, INotifyPropertyChanged
	{
		private CSVTable[] cSVTablesField;

		public event PropertyChangedEventHandler PropertyChanged;

		[XmlArrayItem("CSVTable", IsNullable = false)]
		[XmlArray]
		public CSVTable[] CSVTables
		{
			get
			{
				return cSVTablesField;
			}
			set
			{
				cSVTablesField = value;
				RaisePropertyChanged("CSVTables");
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
	[XmlType(Namespace = "urn:messages.ws.rightnow.com/v1_2")]
	public class CSVTable : object, INotifyPropertyChanged
	{
		private string[] rowsField;

		public event PropertyChangedEventHandler PropertyChanged;

		[XmlArrayItem("Row", IsNullable = false)]
		[XmlArray]
		public string[] Rows
		{
			get
			{
				return rowsField;
			}
			set
			{
				rowsField = value;
				RaisePropertyChanged("Rows");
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

	[DebuggerStepThrough]
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	[MessageContract(WrapperName = "Create", WrapperNamespace = "urn:messages.ws.rightnow.com/v1_2", IsWrapped = true)]
	public class CreateRequest
	{
		[MessageHeader(Namespace = "urn:messages.ws.rightnow.com/v1_2")]
		public ClientInfoHeader ClientInfoHeader;

		[MessageBodyMember(Namespace = "urn:messages.ws.rightnow.com/v1_2", Order = 0)]
		[XmlElement("RNObjects")]
		public RNObject[] RNObjects;

		[MessageBodyMember(Namespace = "urn:messages.ws.rightnow.com/v1_2", Order = 1)]
		public CreateProcessingOptions ProcessingOptions;

		public CreateRequest()
		{
		}

		public CreateRequest(ClientInfoHeader ClientInfoHeader, RNObject[] RNObjects, CreateProcessingOptions ProcessingOptions)
		{
			this.ClientInfoHeader = ClientInfoHeader;
			this.RNObjects = RNObjects;
			this.ProcessingOptions = ProcessingOptions;
		}
	}

	[DebuggerStepThrough]
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	[MessageContract(WrapperName = "CreateResponse", WrapperNamespace = "urn:messages.ws.rightnow.com/v1_2", IsWrapped = true)]
	public class CreateResponse
	{
		[MessageBodyMember(Namespace = "urn:messages.ws.rightnow.com/v1_2", Order = 0)]
		[XmlArrayItem("RNObjects", IsNullable = false)]
		public RNObject[] RNObjectsResult;

		public CreateResponse()
		{
		}
	}

	[DebuggerStepThrough]
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	[MessageContract(WrapperName = "Get", WrapperNamespace = "urn:messages.ws.rightnow.com/v1_2", IsWrapped = true)]
	public class GetRequest
	{
		[MessageHeader(Namespace = "urn:messages.ws.rightnow.com/v1_2")]
		public ClientInfoHeader ClientInfoHeader;

		[MessageBodyMember(Namespace = "urn:messages.ws.rightnow.com/v1_2", Order = 0)]
		[XmlElement("RNObjects")]
		public RNObject[] RNObjects;

		[MessageBodyMember(Namespace = "urn:messages.ws.rightnow.com/v1_2", Order = 1)]
		public GetProcessingOptions ProcessingOptions;

		public GetRequest()
		{
		}

		public GetRequest(ClientInfoHeader ClientInfoHeader, RNObject[] RNObjects, GetProcessingOptions ProcessingOptions)
		{
			this.ClientInfoHeader = ClientInfoHeader;
			this.RNObjects = RNObjects;
			this.ProcessingOptions = ProcessingOptions;
		}
	}

	[DebuggerStepThrough]
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	[MessageContract(WrapperName = "GetResponse", WrapperNamespace = "urn:messages.ws.rightnow.com/v1_2", IsWrapped = true)]
	public class GetResponse
	{
		[MessageBodyMember(Namespace = "urn:messages.ws.rightnow.com/v1_2", Order = 0)]
		[XmlArrayItem("RNObjects", IsNullable = false)]
		public RNObject[] RNObjectsResult;

		public GetResponse()
		{
		}
	}

	[DebuggerStepThrough]
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	[MessageContract(WrapperName = "Update", WrapperNamespace = "urn:messages.ws.rightnow.com/v1_2", IsWrapped = true)]
	public class UpdateRequest
	{
		[MessageHeader(Namespace = "urn:messages.ws.rightnow.com/v1_2")]
		public ClientInfoHeader ClientInfoHeader;

		[MessageBodyMember(Namespace = "urn:messages.ws.rightnow.com/v1_2", Order = 0)]
		[XmlElement("RNObjects")]
		public RNObject[] RNObjects;

		[MessageBodyMember(Namespace = "urn:messages.ws.rightnow.com/v1_2", Order = 1)]
		public UpdateProcessingOptions ProcessingOptions;

		public UpdateRequest()
		{
		}

		public UpdateRequest(ClientInfoHeader ClientInfoHeader, RNObject[] RNObjects, UpdateProcessingOptions ProcessingOptions)
		{
			this.ClientInfoHeader = ClientInfoHeader;
			this.RNObjects = RNObjects;
			this.ProcessingOptions = ProcessingOptions;
		}
	}

	[DebuggerStepThrough]
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	[MessageContract(WrapperName = "UpdateResponse", WrapperNamespace = "urn:messages.ws.rightnow.com/v1_2", IsWrapped = true)]
	public class UpdateResponse
	{
		public UpdateResponse()
		{
		}
	}

	[DebuggerStepThrough]
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	[MessageContract(WrapperName = "QueryCSV", WrapperNamespace = "urn:messages.ws.rightnow.com/v1_2", IsWrapped = true)]
	public class QueryCSVRequest
	{
		[MessageHeader(Namespace = "urn:messages.ws.rightnow.com/v1_2")]
		public ClientInfoHeader ClientInfoHeader;

		[MessageBodyMember(Namespace = "urn:messages.ws.rightnow.com/v1_2", Order = 0)]
		public string Query;

		[MessageBodyMember(Namespace = "urn:messages.ws.rightnow.com/v1_2", Order = 1)]
		public int PageSize;

		[MessageBodyMember(Namespace = "urn:messages.ws.rightnow.com/v1_2", Order = 2)]
		public string Delimiter;

		[MessageBodyMember(Namespace = "urn:messages.ws.rightnow.com/v1_2", Order = 3)]
		public bool ReturnRawResult;

		[MessageBodyMember(Namespace = "urn:messages.ws.rightnow.com/v1_2", Order = 4)]
		public bool DisableMTOM;

		public QueryCSVRequest()
		{
		}

		public QueryCSVRequest(ClientInfoHeader ClientInfoHeader, string Query, int PageSize, string Delimiter, bool ReturnRawResult, bool DisableMTOM)
		{
			this.ClientInfoHeader = ClientInfoHeader;
			this.Query = Query;
			this.PageSize = PageSize;
			this.Delimiter = Delimiter;
			this.ReturnRawResult = ReturnRawResult;
			this.DisableMTOM = DisableMTOM;
		}
	}

	[DebuggerStepThrough]
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	[MessageContract(WrapperName = "QueryCSVResponse", WrapperNamespace = "urn:messages.ws.rightnow.com/v1_2", IsWrapped = true)]
	public class QueryCSVResponse
	{
		[MessageBodyMember(Namespace = "urn:messages.ws.rightnow.com/v1_2", Order = 0)]
		public CSVTableSet CSVTableSet;

		public QueryCSVResponse()
		{
		}
	}

	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	public interface RightNowSyncPortChannel : RightNowSyncPort, IClientChannel
	{
	}

	// Messages and faults that only the service contract names; the project sends none of them.
	public class DestroyRequest { }
	public class DestroyResponse { }
	public class QueryObjectsRequest { }
	public class QueryObjectsResponse { }
	public class RunAnalyticsReportRequest { }
	public class RunAnalyticsReportResponse { }
	public class ExecuteMarketingFlowRequest { }
	public class ExecuteMarketingFlowResponse { }
	public class GetFileDataRequest { }
	public class GetFileDataResponse { }
	public class ResetContactPasswordRequest { }
	public class ResetContactPasswordResponse { }
	public class SendMailingToContactRequest { }
	public class SendMailingToContactResponse { }
	public class TransferSubObjectsRequest { }
	public class TransferSubObjectsResponse { }
	public class BatchRequest { }
	public class BatchResponse { }
	public class GetMetaDataRequest { }
	public class GetMetaDataResponse { }
	public class GetMetaDataForClassRequest { }
	public class GetMetaDataForClassResponse { }
	public class GetMetaDataLastChangeTimeRequest { }
	public class GetMetaDataLastChangeTimeResponse { }
	public class GetValuesForNamedIDRequest { }
	public class GetValuesForNamedIDResponse { }
	public class GetValuesForNamedIDHierarchyRequest { }
	public class GetValuesForNamedIDHierarchyResponse { }
	public class ConvertGenericToObjectRequest { }
	public class ConvertGenericToObjectResponse { }
	public class ConvertObjectToGenericRequest { }
	public class ConvertObjectToGenericResponse { }
	public class RNFault { }
	public class AnalyticsReportSearchFilter { }
	public class ServerErrorFaultType { }
	public class RequestErrorFaultType { }
	public class UnexpectedErrorFaultType { }
}
