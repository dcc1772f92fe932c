#pragma warning disable 1591

namespace Infrastructure.DataContract.TorsaTro.Proxy.ERenewalAuthorizationRequest {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eErarExtendedInfo", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    [System.FlagsAttribute()]
    public enum eErarExtendedInfo : short {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Patient = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pharmacist = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RequestPhysician = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DispatchedPhysician = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReplyPhysician = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Prescriptions = 32,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ClinicSummary = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PharmacySummary = 29,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        All = 32767,
    }
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eGender", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum eGender : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Male = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Female = 2,
    }
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eLanguage", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum eLanguage : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        French = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        English = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Italian = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Spanish = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Vietnamese = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Chinese = 6,
    }
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eProvince", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum eProvince : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Alberta = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BritishColumbia = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Manitoba = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NewBrunswick = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Newfoundland = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NovaScotia = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Nunavut = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NorthWestTerritories = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Ontario = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PrinceEdwardIsland = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Quebec = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Saskatchewan = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Yukon = 13,
    }
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eRequestState", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum eRequestState : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pending = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Received = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Completed = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        All = 3,
    }
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eTimeZone", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum eTimeZone : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Utc0900Alaska = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Utc0800PacificTimeUsCanada = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Utc0700MountainTimeUsCanada = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Utc0600CentralTimeUsCanada = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Utc0600Saskatchewan = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Utc0500EasternTimeUsCanada = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Utc0400AtlanticTimeCanada = 19,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Utc0330Newfoundland = 23,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Utc0300Greenland = 27,
    }
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eTokenStatus", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    [System.FlagsAttribute()]
    public enum eTokenStatus : sbyte {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Ok = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eMustConsent = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eMustChangePassword = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eMustGivePasswordReminder = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eExpired = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eTemporaryPasswordExpired = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eUnsubscribingState = 32,
    }
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10", ConfigurationName="Infrastructure.DataContract.TorsaTro.Proxy.ERenewalAuthorizationRequest.I" +
        "ERenewalAuthorizationRequestSvc")]
    public interface IERenewalAuthorizationRequestSvc {
        
        // CODEGEN: Generating message contract since the operation Add is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10/IERenewalAuthorizati" +
            "onRequestSvc/Add", ReplyAction="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10/IERenewalAuthorizationReque" +
            "stSvc/AddResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.ERenewalAuthorizationRequest.Error), Action="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10/IERenewalAuthorizationReque" +
            "stSvc/AddErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        AddRARResponse Add(AddRARRequest request);
        
        // CODEGEN: Generating message contract since the operation AcceptConsent is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10/IERenewalAuthorizati" +
            "onRequestSvc/AcceptConsent", ReplyAction="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10/IERenewalAuthorizationReque" +
            "stSvc/AcceptConsentResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.ERenewalAuthorizationRequest.Error), Action="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10/IERenewalAuthorizationReque" +
            "stSvc/AcceptConsentErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        AcceptConsentResponse AcceptConsent(AcceptConsentRequest request);
        
        // CODEGEN: Generating message contract since the operation DeclineConsent is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10/IERenewalAuthorizati" +
            "onRequestSvc/DeclineConsent", ReplyAction="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10/IERenewalAuthorizationReque" +
            "stSvc/DeclineConsentResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.ERenewalAuthorizationRequest.Error), Action="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10/IERenewalAuthorizationReque" +
            "stSvc/DeclineConsentErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        DeclineConsentResponse DeclineConsent(DeclineConsentRequest request);
        
        // CODEGEN: Generating message contract since the operation Decline is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10/IERenewalAuthorizati" +
            "onRequestSvc/Decline", ReplyAction="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10/IERenewalAuthorizationReque" +
            "stSvc/DeclineResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.ERenewalAuthorizationRequest.Error), Action="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10/IERenewalAuthorizationReque" +
            "stSvc/DeclineErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        DeclineErarResponse Decline(DeclineErarRequest request);
        
        // CODEGEN: Generating message contract since the operation Get is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10/IERenewalAuthorizati" +
            "onRequestSvc/Get", ReplyAction="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10/IERenewalAuthorizationReque" +
            "stSvc/GetResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.ERenewalAuthorizationRequest.Error), Action="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10/IERenewalAuthorizationReque" +
            "stSvc/GetErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetRARResponse Get(GetRARRequest request);
        
        // CODEGEN: Generating message contract since the operation GetErar is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10/IERenewalAuthorizati" +
            "onRequestSvc/GetErar", ReplyAction="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10/IERenewalAuthorizationReque" +
            "stSvc/GetErarResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.ERenewalAuthorizationRequest.Error), Action="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10/IERenewalAuthorizationReque" +
            "stSvc/GetErarErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetErarResponse GetErar(GetErarRequest request);
        
        // CODEGEN: Generating message contract since the operation Create is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10/IERenewalAuthorizati" +
            "onRequestSvc/Create", ReplyAction="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10/IERenewalAuthorizationReque" +
            "stSvc/CreateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.ERenewalAuthorizationRequest.Error), Action="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10/IERenewalAuthorizationReque" +
            "stSvc/CreateErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        CreateErarResponse Create(CreateErarRequest request);
        
        // CODEGEN: Generating message contract since the operation List is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10/IERenewalAuthorizati" +
            "onRequestSvc/List", ReplyAction="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10/IERenewalAuthorizationReque" +
            "stSvc/ListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.ERenewalAuthorizationRequest.Error), Action="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10/IERenewalAuthorizationReque" +
            "stSvc/ListErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        ListErarResponse List(ListErarRequest request);
        
        // CODEGEN: Generating message contract since the operation ListCount is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10/IERenewalAuthorizati" +
            "onRequestSvc/ListCount", ReplyAction="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10/IERenewalAuthorizationReque" +
            "stSvc/ListCountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.ERenewalAuthorizationRequest.Error), Action="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10/IERenewalAuthorizationReque" +
            "stSvc/ListCountErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        ListCountErarResponse ListCount(ListCountErarRequest request);
        
        // CODEGEN: Generating message contract since the operation Send is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10/IERenewalAuthorizati" +
            "onRequestSvc/Send", ReplyAction="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10/IERenewalAuthorizationReque" +
            "stSvc/SendResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.ERenewalAuthorizationRequest.Error), Action="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10/IERenewalAuthorizationReque" +
            "stSvc/SendErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        SendErarResponse Send(SendErarRequest request);
        
        // CODEGEN: Generating message contract since the operation Acknowledge is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10/IERenewalAuthorizati" +
            "onRequestSvc/Acknowledge", ReplyAction="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10/IERenewalAuthorizationReque" +
            "stSvc/AcknowledgeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.ERenewalAuthorizationRequest.Error), Action="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10/IERenewalAuthorizationReque" +
            "stSvc/AcknowledgeErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        AcknowledgeErarResponse Acknowledge(AcknowledgeErarRequest request);
        
        // CODEGEN: Generating message contract since the operation Reply is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10/IERenewalAuthorizati" +
            "onRequestSvc/Reply", ReplyAction="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10/IERenewalAuthorizationReque" +
            "stSvc/ReplyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.ERenewalAuthorizationRequest.Error), Action="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10/IERenewalAuthorizationReque" +
            "stSvc/ReplyErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        ReplyErarResponse Reply(ReplyErarRequest request);
        
        // CODEGEN: Generating message contract since the operation Close is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10/IERenewalAuthorizati" +
            "onRequestSvc/Close", ReplyAction="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10/IERenewalAuthorizationReque" +
            "stSvc/CloseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.ERenewalAuthorizationRequest.Error), Action="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10/IERenewalAuthorizationReque" +
            "stSvc/CloseErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        CloseErarResponse Close(CloseErarRequest request);
        
        // CODEGEN: Generating message contract since the operation SetPrescriptionIsRenewed is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10/IERenewalAuthorizati" +
            "onRequestSvc/SetPrescriptionIsRenewed", ReplyAction="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10/IERenewalAuthorizationReque" +
            "stSvc/SetPrescriptionIsRenewedResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.ERenewalAuthorizationRequest.Error), Action="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10/IERenewalAuthorizationReque" +
            "stSvc/SetPrescriptionIsRenewedErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        SetPrescriptionIsRenewedResponse SetPrescriptionIsRenewed(SetPrescriptionIsRenewedRequest request);
        
        // CODEGEN: Generating message contract since the operation Sign is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10/IERenewalAuthorizati" +
            "onRequestSvc/Sign", ReplyAction="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10/IERenewalAuthorizationReque" +
            "stSvc/SignResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.ERenewalAuthorizationRequest.Error), Action="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10/IERenewalAuthorizationReque" +
            "stSvc/SignErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        SignErarResponse Sign(SignErarRequest request);
        
        // CODEGEN: Generating message contract since the operation ListErarPhysician is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10/IERenewalAuthorizati" +
            "onRequestSvc/ListErarPhysician", ReplyAction="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10/IERenewalAuthorizationReque" +
            "stSvc/ListErarPhysicianResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.ERenewalAuthorizationRequest.Error), Action="http://www.MelvoNia.com/ERenewalAuthorizationRequest/2013/10/IERenewalAuthorizationReque" +
            "stSvc/ListErarPhysicianErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        ListErarPhysicianResponse ListErarPhysician(ListErarPhysicianRequest request);
    }
}

#pragma warning restore 1591
