using System.CodeDom.Compiler;
using System.Xml.Serialization;
using System;

namespace Quavanor.RightNow.Freedom.CtiLib.RightNowConnect
{
[GeneratedCode("System.Xml", "4.7.3221.0")]
[Serializable()]
[XmlType(Namespace="urn:base.ws.rightnow.com/v1_2")]
public enum ActionEnum {
    /// <remarks/>
    none,

    /// <remarks/>
    add,

    /// <remarks/>
    remove,

    /// <remarks/>
    update,
}

[GeneratedCode("System.Xml", "4.7.3221.0")]
[Serializable()]
[XmlType(Namespace="urn:faults.ws.rightnow.com/v1_2")]
public enum ExceptionCode {
    
    /// <remarks/>
    ACCESS_DENIED,
    
    /// <remarks/>
    INVALID_FIELD,
    
    /// <remarks/>
    INVALID_LOGIN,
    
    /// <remarks/>
    BAD_ID,
    
    /// <remarks/>
    MISSING_ARGUMENT,
    
    /// <remarks/>
    QUERY_TIMEOUT,
    
    /// <remarks/>
    UNKNOWN_EXCEPTION,
    
    /// <remarks/>
    INVALID_REQUEST,
}

[GeneratedCode("System.Xml", "4.7.3221.0")]
[Serializable()]
[XmlType(Namespace="urn:messages.ws.rightnow.com/v1_2", IncludeInSchema=false)]
public enum ItemChoiceType {
    
    /// <remarks/>
    CreateResponseMsg,
    
    /// <remarks/>
    DestroyResponseMsg,
    
    /// <remarks/>
    ExecuteMarketingFlowResponseMsg,
    
    /// <remarks/>
    GetFileDataResponseMsg,
    
    /// <remarks/>
    GetMetaDataForClassResponseMsg,
    
    /// <remarks/>
    GetMetaDataLastChangeTimeResponseMsg,
    
    /// <remarks/>
    GetMetaDataResponseMsg,
    
    /// <remarks/>
    GetResponseMsg,
    
    /// <remarks/>
    GetValuesForNamedIDHierarchyResponseMsg,
    
    /// <remarks/>
    GetValuesForNamedIDResponseMsg,
    
    /// <remarks/>
    QueryCSVResponseMsg,
    
    /// <remarks/>
    QueryObjectsResponseMsg,
    
    /// <remarks/>
    RequestErrorFault,
    
    /// <remarks/>
    ResetContactPasswordResponseMsg,
    
    /// <remarks/>
    RunAnalyticsReportResponseMsg,
    
    /// <remarks/>
    SendMailingToContactResponseMsg,
    
    /// <remarks/>
    ServerErrorFault,
    
    /// <remarks/>
    TransferSubObjectsResponseMsg,
    
    /// <remarks/>
    UnexpectedErrorFault,
    
    /// <remarks/>
    UpdateResponseMsg,
}

[GeneratedCode("System.Xml", "4.7.3221.0")]
[Serializable()]
[XmlType(Namespace="urn:generic.ws.rightnow.com/v1_2", IncludeInSchema=false)]
public enum ItemsChoiceType {
    
    /// <remarks/>
    Base64BinaryValue,
    
    /// <remarks/>
    BooleanValue,
    
    /// <remarks/>
    BooleanValueList,
    
    /// <remarks/>
    DateTimeValue,
    
    /// <remarks/>
    DateTimeValueList,
    
    /// <remarks/>
    DateValue,
    
    /// <remarks/>
    DateValueList,
    
    /// <remarks/>
    DecimalValue,
    
    /// <remarks/>
    DecimalValueList,
    
    /// <remarks/>
    IDValue,
    
    /// <remarks/>
    IDValueList,
    
    /// <remarks/>
    IntegerValue,
    
    /// <remarks/>
    IntegerValueList,
    
    /// <remarks/>
    LongValue,
    
    /// <remarks/>
    LongValueList,
    
    /// <remarks/>
    NamedIDDeltaValueList,
    
    /// <remarks/>
    NamedIDHierarchyValue,
    
    /// <remarks/>
    NamedIDHierarchyValueList,
    
    /// <remarks/>
    NamedIDValue,
    
    /// <remarks/>
    NamedIDValueList,
    
    /// <remarks/>
    ObjectValue,
    
    /// <remarks/>
    ObjectValueList,
    
    /// <remarks/>
    StringValue,
    
    /// <remarks/>
    StringValueList,
}

[GeneratedCode("System.Xml", "4.7.3221.0")]
[Serializable()]
[XmlType(Namespace="urn:metadata.ws.rightnow.com/v1_2")]
public enum MetaDataCardinalityEnum {
    
    /// <remarks/>
    ZERO_OR_ONE,
    
    /// <remarks/>
    ZERO_OR_MORE,
    
    /// <remarks/>
    ONE,
    
    /// <remarks/>
    ONE_OR_MORE,
}

[GeneratedCode("System.Xml", "4.7.3221.0")]
[Serializable()]
[XmlType(Namespace="urn:metadata.ws.rightnow.com/v1_2")]
public enum MetaDataKeyTypeEnum {
    
    /// <remarks/>
    NONE,
    
    /// <remarks/>
    PRIMARY,
    
    /// <remarks/>
    PRIMARY_COMPOSITE,
    
    /// <remarks/>
    FOREIGN_AGGREGATION,
    
    /// <remarks/>
    FOREIGN_COMPOSITION,
    
    /// <remarks/>
    FOREIGN_RELATION,
}

[GeneratedCode("System.Xml", "4.7.3221.0")]
[Serializable()]
[XmlType(Namespace="urn:metadata.ws.rightnow.com/v1_2")]
public enum MetaDataNavigabilityEnum {
    
    /// <remarks/>
    INCOMING,
    
    /// <remarks/>
    OUTGOING,
    
    /// <remarks/>
    BIDIRECTIONAL,
}

[GeneratedCode("System.Xml", "4.7.3221.0")]
[Serializable()]
[XmlType(Namespace="urn:metadata.ws.rightnow.com/v1_2")]
public enum MetaDataUsageEnum {
    
    /// <remarks/>
    NOT_ALLOWED,
    
    /// <remarks/>
    ALLOWED,
    
    /// <remarks/>
    IGNORED,
    
    /// <remarks/>
    REQUIRED,
}
}
