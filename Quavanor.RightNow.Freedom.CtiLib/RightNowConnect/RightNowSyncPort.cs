namespace Quavanor.RightNow.Freedom.CtiLib.RightNowConnect {
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;
    using System.Xml.Serialization;
    using System.ServiceModel;


    /// <remarks/>
    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:wsdl.ws.rightnow.com/v1_2", ConfigurationName="RightNowConnect.RightNowSyncPort")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface RightNowSyncPort {
        
        /// <remarks/>
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RNFault))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AnalyticsReportSearchFilter))]
        [System.ServiceModel.OperationContractAttribute(Action="Create", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServerErrorFaultType), Action="Create", Name="ServerErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.FaultContractAttribute(typeof(RequestErrorFaultType), Action="Create", Name="RequestErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnexpectedErrorFaultType), Action="Create", Name="UnexpectedErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CreateResponse Create(CreateRequest request);
        
        /// <remarks/>
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RNFault))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AnalyticsReportSearchFilter))]
        [System.ServiceModel.OperationContractAttribute(Action="Get", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServerErrorFaultType), Action="Get", Name="ServerErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.FaultContractAttribute(typeof(RequestErrorFaultType), Action="Get", Name="RequestErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnexpectedErrorFaultType), Action="Get", Name="UnexpectedErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetResponse Get(GetRequest request);
        
        /// <remarks/>
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RNFault))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AnalyticsReportSearchFilter))]
        [System.ServiceModel.OperationContractAttribute(Action="Update", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServerErrorFaultType), Action="Update", Name="ServerErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.FaultContractAttribute(typeof(RequestErrorFaultType), Action="Update", Name="RequestErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnexpectedErrorFaultType), Action="Update", Name="UnexpectedErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        UpdateResponse Update(UpdateRequest request);
        
        /// <remarks/>
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RNFault))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AnalyticsReportSearchFilter))]
        [System.ServiceModel.OperationContractAttribute(Action="Destroy", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServerErrorFaultType), Action="Destroy", Name="ServerErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.FaultContractAttribute(typeof(RequestErrorFaultType), Action="Destroy", Name="RequestErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnexpectedErrorFaultType), Action="Destroy", Name="UnexpectedErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DestroyResponse Destroy(DestroyRequest request);
        
        /// <remarks/>
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RNFault))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AnalyticsReportSearchFilter))]
        [System.ServiceModel.OperationContractAttribute(Action="QueryObjects", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServerErrorFaultType), Action="QueryObjects", Name="ServerErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.FaultContractAttribute(typeof(RequestErrorFaultType), Action="QueryObjects", Name="RequestErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnexpectedErrorFaultType), Action="QueryObjects", Name="UnexpectedErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        QueryObjectsResponse QueryObjects(QueryObjectsRequest request);
        
        /// <remarks/>
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RNFault))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AnalyticsReportSearchFilter))]
        [System.ServiceModel.OperationContractAttribute(Action="QueryCSV", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServerErrorFaultType), Action="QueryCSV", Name="ServerErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.FaultContractAttribute(typeof(RequestErrorFaultType), Action="QueryCSV", Name="RequestErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnexpectedErrorFaultType), Action="QueryCSV", Name="UnexpectedErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        QueryCSVResponse QueryCSV(QueryCSVRequest request);
        
        /// <remarks/>
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RNFault))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AnalyticsReportSearchFilter))]
        [System.ServiceModel.OperationContractAttribute(Action="RunAnalyticsReport", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServerErrorFaultType), Action="RunAnalyticsReport", Name="ServerErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.FaultContractAttribute(typeof(RequestErrorFaultType), Action="RunAnalyticsReport", Name="RequestErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnexpectedErrorFaultType), Action="RunAnalyticsReport", Name="UnexpectedErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RunAnalyticsReportResponse RunAnalyticsReport(RunAnalyticsReportRequest request);
        
        /// <remarks/>
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RNFault))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AnalyticsReportSearchFilter))]
        [System.ServiceModel.OperationContractAttribute(Action="ExecuteMarketingFlow", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServerErrorFaultType), Action="ExecuteMarketingFlow", Name="ServerErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.FaultContractAttribute(typeof(RequestErrorFaultType), Action="ExecuteMarketingFlow", Name="RequestErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnexpectedErrorFaultType), Action="ExecuteMarketingFlow", Name="UnexpectedErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ExecuteMarketingFlowResponse ExecuteMarketingFlow(ExecuteMarketingFlowRequest request);
        
        /// <remarks/>
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RNFault))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AnalyticsReportSearchFilter))]
        [System.ServiceModel.OperationContractAttribute(Action="GetFileData", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServerErrorFaultType), Action="GetFileData", Name="ServerErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.FaultContractAttribute(typeof(RequestErrorFaultType), Action="GetFileData", Name="RequestErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnexpectedErrorFaultType), Action="GetFileData", Name="UnexpectedErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetFileDataResponse GetFileData(GetFileDataRequest request);
        
        /// <remarks/>
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RNFault))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AnalyticsReportSearchFilter))]
        [System.ServiceModel.OperationContractAttribute(Action="ResetContactPassword", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServerErrorFaultType), Action="ResetContactPassword", Name="ServerErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.FaultContractAttribute(typeof(RequestErrorFaultType), Action="ResetContactPassword", Name="RequestErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnexpectedErrorFaultType), Action="ResetContactPassword", Name="UnexpectedErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ResetContactPasswordResponse ResetContactPassword(ResetContactPasswordRequest request);
        
        /// <remarks/>
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RNFault))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AnalyticsReportSearchFilter))]
        [System.ServiceModel.OperationContractAttribute(Action="SendMailingToContact", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServerErrorFaultType), Action="SendMailingToContact", Name="ServerErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.FaultContractAttribute(typeof(RequestErrorFaultType), Action="SendMailingToContact", Name="RequestErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnexpectedErrorFaultType), Action="SendMailingToContact", Name="UnexpectedErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SendMailingToContactResponse SendMailingToContact(SendMailingToContactRequest request);
        
        /// <remarks/>
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RNFault))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AnalyticsReportSearchFilter))]
        [System.ServiceModel.OperationContractAttribute(Action="TransferSubObjects", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServerErrorFaultType), Action="TransferSubObjects", Name="ServerErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.FaultContractAttribute(typeof(RequestErrorFaultType), Action="TransferSubObjects", Name="RequestErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnexpectedErrorFaultType), Action="TransferSubObjects", Name="UnexpectedErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TransferSubObjectsResponse TransferSubObjects(TransferSubObjectsRequest request);
        
        /// <remarks/>
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RNFault))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AnalyticsReportSearchFilter))]
        [System.ServiceModel.OperationContractAttribute(Action="Batch", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServerErrorFaultType), Action="Batch", Name="ServerErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.FaultContractAttribute(typeof(RequestErrorFaultType), Action="Batch", Name="RequestErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnexpectedErrorFaultType), Action="Batch", Name="UnexpectedErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        BatchResponse Batch(BatchRequest request);
        
        /// <remarks/>
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RNFault))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AnalyticsReportSearchFilter))]
        [System.ServiceModel.OperationContractAttribute(Action="GetMetaData", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServerErrorFaultType), Action="GetMetaData", Name="ServerErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.FaultContractAttribute(typeof(RequestErrorFaultType), Action="GetMetaData", Name="RequestErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnexpectedErrorFaultType), Action="GetMetaData", Name="UnexpectedErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetMetaDataResponse GetMetaData(GetMetaDataRequest request);
        
        /// <remarks/>
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RNFault))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AnalyticsReportSearchFilter))]
        [System.ServiceModel.OperationContractAttribute(Action="GetMetaDataForClass", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServerErrorFaultType), Action="GetMetaDataForClass", Name="ServerErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.FaultContractAttribute(typeof(RequestErrorFaultType), Action="GetMetaDataForClass", Name="RequestErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnexpectedErrorFaultType), Action="GetMetaDataForClass", Name="UnexpectedErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetMetaDataForClassResponse GetMetaDataForClass(GetMetaDataForClassRequest request);
        
        /// <remarks/>
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RNFault))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AnalyticsReportSearchFilter))]
        [System.ServiceModel.OperationContractAttribute(Action="GetMetaDataLastChangeTime", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServerErrorFaultType), Action="GetMetaDataLastChangeTime", Name="ServerErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.FaultContractAttribute(typeof(RequestErrorFaultType), Action="GetMetaDataLastChangeTime", Name="RequestErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnexpectedErrorFaultType), Action="GetMetaDataLastChangeTime", Name="UnexpectedErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetMetaDataLastChangeTimeResponse GetMetaDataLastChangeTime(GetMetaDataLastChangeTimeRequest request);
        
        /// <remarks/>
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RNFault))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AnalyticsReportSearchFilter))]
        [System.ServiceModel.OperationContractAttribute(Action="GetValuesForNamedID", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServerErrorFaultType), Action="GetValuesForNamedID", Name="ServerErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.FaultContractAttribute(typeof(RequestErrorFaultType), Action="GetValuesForNamedID", Name="RequestErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnexpectedErrorFaultType), Action="GetValuesForNamedID", Name="UnexpectedErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetValuesForNamedIDResponse GetValuesForNamedID(GetValuesForNamedIDRequest request);
        
        /// <remarks/>
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RNFault))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AnalyticsReportSearchFilter))]
        [System.ServiceModel.OperationContractAttribute(Action="GetValuesForNamedIDHierarchy", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServerErrorFaultType), Action="GetValuesForNamedIDHierarchy", Name="ServerErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.FaultContractAttribute(typeof(RequestErrorFaultType), Action="GetValuesForNamedIDHierarchy", Name="RequestErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnexpectedErrorFaultType), Action="GetValuesForNamedIDHierarchy", Name="UnexpectedErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetValuesForNamedIDHierarchyResponse GetValuesForNamedIDHierarchy(GetValuesForNamedIDHierarchyRequest request);
        
        /// <remarks/>
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RNFault))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AnalyticsReportSearchFilter))]
        [System.ServiceModel.OperationContractAttribute(Action="ConvertGenericToObject", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServerErrorFaultType), Action="ConvertGenericToObject", Name="ServerErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.FaultContractAttribute(typeof(RequestErrorFaultType), Action="ConvertGenericToObject", Name="RequestErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnexpectedErrorFaultType), Action="ConvertGenericToObject", Name="UnexpectedErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ConvertGenericToObjectResponse ConvertGenericToObject(ConvertGenericToObjectRequest request);
        
        /// <remarks/>
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RNFault))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AnalyticsReportSearchFilter))]
        [System.ServiceModel.OperationContractAttribute(Action="ConvertObjectToGeneric", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServerErrorFaultType), Action="ConvertObjectToGeneric", Name="ServerErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.FaultContractAttribute(typeof(RequestErrorFaultType), Action="ConvertObjectToGeneric", Name="RequestErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnexpectedErrorFaultType), Action="ConvertObjectToGeneric", Name="UnexpectedErrorFault", Namespace="urn:faults.ws.rightnow.com/v1_2")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ConvertObjectToGenericResponse ConvertObjectToGeneric(ConvertObjectToGenericRequest request);
    }
}
