namespace Infrastructure.DataContract.TorsaTro.Proxy.Request
{
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.FlagsAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ErrorCodes", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum ErrorCodes : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eInvalidUserPassword = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eAccessDenied = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eInvalidArguments = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eSessionExpired = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eMaxSessionsReached = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eAccountLocked = 32,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eUnknown = 64,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eTokenExpired = 128,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eAccountDeactivated = 256,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eNoCounsellingSheetForDin = 512,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eInvalidOperation = 1024,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eCannotUnassign = 2048,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Infrastructure.DataContract.TorsaTro.Proxy.Request.IRequestRxSvc")]
    public interface IRequestRxSvc {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRequestRxSvc/Add", ReplyAction="http://tempuri.org/IRequestRxSvc/AddResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IRequestRxSvc/AddErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        AddRxResponse Add(AddRxRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRequestRxSvc/GetNew", ReplyAction="http://tempuri.org/IRequestRxSvc/GetNewResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IRequestRxSvc/GetNewErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetNewRxResponse GetNew(GetNewRxRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRequestRxSvc/Get", ReplyAction="http://tempuri.org/IRequestRxSvc/GetResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IRequestRxSvc/GetErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetRxResponse Get(GetRxRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRequestRxSvc/Acknowledge", ReplyAction="http://tempuri.org/IRequestRxSvc/AcknowledgeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IRequestRxSvc/AcknowledgeErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        AcknowledgeRxResponse Acknowledge(AcknowledgeRxRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRequestRxSvc/Accept", ReplyAction="http://tempuri.org/IRequestRxSvc/AcceptResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IRequestRxSvc/AcceptErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        AcceptRxResponse Accept(AcceptRxRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRequestRxSvc/Decline", ReplyAction="http://tempuri.org/IRequestRxSvc/DeclineResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IRequestRxSvc/DeclineErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        DeclineRxResponse Decline(DeclineRxRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRequestRxSvc/Expire", ReplyAction="http://tempuri.org/IRequestRxSvc/ExpireResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IRequestRxSvc/ExpireErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        ExpireRxResponse Expire(ExpireRxRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRequestRxSvc/List", ReplyAction="http://tempuri.org/IRequestRxSvc/ListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IRequestRxSvc/ListErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        ListRxResponse List(ListRxRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRequestRxSvc/ListCount", ReplyAction="http://tempuri.org/IRequestRxSvc/ListCountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IRequestRxSvc/ListCountErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        ListCountRxResponse ListCount(ListCountRxRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRequestRxSvc/GetRequest", ReplyAction="http://tempuri.org/IRequestRxSvc/GetRequestResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IRequestRxSvc/GetRequestErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetRequestResponse GetRequest(GetRequestRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRequestRxSvc/AcceptUnsubscribe", ReplyAction="http://tempuri.org/IRequestRxSvc/AcceptUnsubscribeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IRequestRxSvc/AcceptUnsubscribeErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        AcceptUnsubscribeResponse AcceptUnsubscribe(AcceptUnsubscribeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRequestRxSvc/GetUnsubscribe", ReplyAction="http://tempuri.org/IRequestRxSvc/GetUnsubscribeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IRequestRxSvc/GetUnsubscribeErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetUnsubscribeResponse GetUnsubscribe(GetUnsubscribeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRequestRxSvc/ConditionalAccept", ReplyAction="http://tempuri.org/IRequestRxSvc/ConditionalAcceptResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IRequestRxSvc/ConditionalAcceptErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        ConditionalAcceptRxResponse ConditionalAccept(ConditionalAcceptRxRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRequestRxSvc/GetPayment", ReplyAction="http://tempuri.org/IRequestRxSvc/GetPaymentResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IRequestRxSvc/GetPaymentErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetPaymentResponse GetPayment(GetPaymentRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRequestRxSvc/ListRequest", ReplyAction="http://tempuri.org/IRequestRxSvc/ListRequestResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IRequestRxSvc/ListRequestErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        ListBaseResponse ListRequest(ListBaseRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRequestRxSvc/ListRequestCount", ReplyAction="http://tempuri.org/IRequestRxSvc/ListRequestCountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IRequestRxSvc/ListRequestCountErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        ListCountBaseResponse ListRequestCount(ListCountBaseRequest request);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eAccountState", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum eAccountState : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Active = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Deactived = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Consent = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Expired = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ExpiredMajority = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unconfirmed = 6,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eAccountType", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum eAccountType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        User = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Agent = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BannerAdmin = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PharmacyAdmin = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SuperAdmin = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Caregivers = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FamilyManager = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ExternalAgent = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CustomerServiceRepresentative = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReportViewer = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ClinicAgent = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ClinicManager = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Implementor = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CustomerServiceSupervisor = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EmarAgent = 15,
    }
    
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eMedReleaseMode", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum eMedReleaseMode : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pickup = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Delivery = 1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eProfileReplicationOperation", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum eProfileReplicationOperation : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StopReplication = 1,
    }
    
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eRestriction", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum eRestriction : short {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Expired = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoRefill = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EarlyRefill = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Narcotic = 3,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Controlled = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FilteredOut = 5,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="dorvaFenPrescriptionState", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum dorvaFenPrescriptionState : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pending = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Received = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Accepted = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Declined = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AcceptedWithoutInfo = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReceivedETARequired = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConditionalAccepted = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReadyToPickUp = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Released = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Expired = 10,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.FlagsAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="eTokenStatus", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eUnsubscribeReason", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum eUnsubscribeReason : short {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AccountNeverActivated = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InactiveAccount = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConsentExpired = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MoveToAnotherLocation = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MoveToAnotherPharmacy = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FindWebsiteDifficultToUse = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FindTheServiceUnreliable = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FindTheWebsiteToBeInflexible = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DoNotLikeThisService = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Other = 1000,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eUnsubscribeRequestState", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum eUnsubscribeRequestState : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pending = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Received = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Accept = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Decline = 3,
    }
}
