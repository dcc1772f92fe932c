namespace Infrastructure.DataContract.TorsaTro.Proxy.Consent
{


    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.Serializable()]
    public enum eProfileReplicationOperation
    {

        None,

        StopReplication,
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName = "Infrastructure.DataContract.TorsaTro.Proxy.Consent.IConsentSvc")]
    public interface IConsentSvc
    {

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IConsentSvc/GetMelvoNia", ReplyAction = "http://tempuri.org/IConsentSvc/GetMelvoNiaResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Consent.Error), Action = "http://tempuri.org/IConsentSvc/GetMelvoNiaErrorFault", Name = "Error", Namespace = "http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SimpleError))]
        GetMelvoNiaConsentResponse GetMelvoNia(GetMelvoNiaConsentRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IConsentSvc/GetConsent", ReplyAction = "http://tempuri.org/IConsentSvc/GetConsentResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Consent.Error), Action = "http://tempuri.org/IConsentSvc/GetConsentErrorFault", Name = "Error", Namespace = "http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SimpleError))]
        GetConsentResponse GetConsent(GetConsentRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IConsentSvc/GetList", ReplyAction = "http://tempuri.org/IConsentSvc/GetListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Consent.Error), Action = "http://tempuri.org/IConsentSvc/GetListErrorFault", Name = "Error", Namespace = "http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SimpleError))]
        GetListConsentResponse GetList(GetListConsentRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IConsentSvc/Subscribe", ReplyAction = "http://tempuri.org/IConsentSvc/SubscribeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Consent.Error), Action = "http://tempuri.org/IConsentSvc/SubscribeErrorFault", Name = "Error", Namespace = "http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SimpleError))]
        SubscribeConsentResponse Subscribe(SubscribeConsentRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IConsentSvc/Unsubscribe", ReplyAction = "http://tempuri.org/IConsentSvc/UnsubscribeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Consent.Error), Action = "http://tempuri.org/IConsentSvc/UnsubscribeErrorFault", Name = "Error", Namespace = "http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SimpleError))]
        UnsubscribeConsentResponse Unsubscribe(UnsubscribeConsentRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IConsentSvc/GetUserConsent", ReplyAction = "http://tempuri.org/IConsentSvc/GetUserConsentResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Consent.Error), Action = "http://tempuri.org/IConsentSvc/GetUserConsentErrorFault", Name = "Error", Namespace = "http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SimpleError))]
        GetUserConsentResponse GetUserConsent(GetUserConsentRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IConsentSvc/ListUserConsent", ReplyAction = "http://tempuri.org/IConsentSvc/ListUserConsentResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Consent.Error), Action = "http://tempuri.org/IConsentSvc/ListUserConsentErrorFault", Name = "Error", Namespace = "http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SimpleError))]
        ListUserConsentResponse ListUserConsent(ListUserConsentRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IConsentSvc/ListUserConsentCount", ReplyAction = "http://tempuri.org/IConsentSvc/ListUserConsentCountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Consent.Error), Action = "http://tempuri.org/IConsentSvc/ListUserConsentCountErrorFault", Name = "Error", Namespace = "http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SimpleError))]
        ListUserConsentCountResponse ListUserConsentCount(ListUserConsentCountRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IConsentSvc/AddUserConsent", ReplyAction = "http://tempuri.org/IConsentSvc/AddUserConsentResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Consent.Error), Action = "http://tempuri.org/IConsentSvc/AddUserConsentErrorFault", Name = "Error", Namespace = "http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SimpleError))]
        AddUserConsentResponse AddUserConsent(AddUserConsentRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IConsentSvc/DeleteUserConsent", ReplyAction = "http://tempuri.org/IConsentSvc/DeleteUserConsentResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Consent.Error), Action = "http://tempuri.org/IConsentSvc/DeleteUserConsentErrorFault", Name = "Error", Namespace = "http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SimpleError))]
        DeleteUserConsentResponse DeleteUserConsent(DeleteUserConsentRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IConsentSvc/UpdateUserConsent", ReplyAction = "http://tempuri.org/IConsentSvc/UpdateUserConsentResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Consent.Error), Action = "http://tempuri.org/IConsentSvc/UpdateUserConsentErrorFault", Name = "Error", Namespace = "http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SimpleError))]
        UpdateUserConsentResponse UpdateUserConsent(UpdateUserConsentRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IConsentSvc/GetUserConsentForm", ReplyAction = "http://tempuri.org/IConsentSvc/GetUserConsentFormResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Consent.Error), Action = "http://tempuri.org/IConsentSvc/GetUserConsentFormErrorFault", Name = "Error", Namespace = "http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SimpleError))]
        GetUserConsentFormResponse GetUserConsentForm(GetUserConsentFormRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IConsentSvc/ListUserConsentForm", ReplyAction = "http://tempuri.org/IConsentSvc/ListUserConsentFormResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Consent.Error), Action = "http://tempuri.org/IConsentSvc/ListUserConsentFormErrorFault", Name = "Error", Namespace = "http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SimpleError))]
        ListUserConsentFormResponse ListUserConsentForm(ListUserConsentFormRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IConsentSvc/ListUserConsentFormCount", ReplyAction = "http://tempuri.org/IConsentSvc/ListUserConsentFormCountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Consent.Error), Action = "http://tempuri.org/IConsentSvc/ListUserConsentFormCountErrorFault", Name = "Error", Namespace = "http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SimpleError))]
        ListUserConsentFormCountResponse ListUserConsentFormCount(ListUserConsentFormCountRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IConsentSvc/AddUserConsentForm", ReplyAction = "http://tempuri.org/IConsentSvc/AddUserConsentFormResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Consent.Error), Action = "http://tempuri.org/IConsentSvc/AddUserConsentFormErrorFault", Name = "Error", Namespace = "http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SimpleError))]
        AddUserConsentFormResponse AddUserConsentForm(AddUserConsentFormRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IConsentSvc/DeleteUserConsentForm", ReplyAction = "http://tempuri.org/IConsentSvc/DeleteUserConsentFormResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Consent.Error), Action = "http://tempuri.org/IConsentSvc/DeleteUserConsentFormErrorFault", Name = "Error", Namespace = "http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SimpleError))]
        DeleteUserConsentFormResponse DeleteUserConsentForm(DeleteUserConsentFormRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IConsentSvc/UpdateUserConsentForm", ReplyAction = "http://tempuri.org/IConsentSvc/UpdateUserConsentFormResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Consent.Error), Action = "http://tempuri.org/IConsentSvc/UpdateUserConsentFormErrorFault", Name = "Error", Namespace = "http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SimpleError))]
        UpdateUserConsentFormResponse UpdateUserConsentForm(UpdateUserConsentFormRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IConsentSvc/CopyUserConsentForm", ReplyAction = "http://tempuri.org/IConsentSvc/CopyUserConsentFormResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Consent.Error), Action = "http://tempuri.org/IConsentSvc/CopyUserConsentFormErrorFault", Name = "Error", Namespace = "http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SimpleError))]
        CopyUserConsentFormResponse CopyUserConsentForm(CopyUserConsentFormRequest request);
    }


    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.Flags()]
    [System.Serializable()]
    public enum eTokenStatus
    {

        Ok = 1,

        eMustConsent = 2,

        eMustChangePassword = 4,

        eMustGivePasswordReminder = 8,

        eExpired = 16,

        eTemporaryPasswordExpired = 32,

        eUnsubscribingState = 64,
    }


    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.Serializable()]
    public enum eLanguage
    {

        Unknown,

        French,

        English,

        Italian,

        Spanish,

        Vietnamese,

        Chinese,
    }


    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.Serializable()]
    public enum eProvince
    {

        Unknown,

        Alberta,

        BritishColumbia,

        Manitoba,

        NewBrunswick,

        Newfoundland,

        NovaScotia,

        Nunavut,

        NorthWestTerritories,

        Ontario,

        PrinceEdwardIsland,

        Quebec,

        Saskatchewan,

        Yukon,
    }


    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.Serializable()]
    public enum eUnsubscribeReason
    {

        AccountNeverActivated,

        InactiveAccount,

        ConsentExpired,

        MoveToAnotherLocation,

        MoveToAnotherPharmacy,

        FindWebsiteDifficultToUse,

        FindTheServiceUnreliable,

        FindTheWebsiteToBeInflexible,

        DoNotLikeThisService,

        Other,
    }
}
