namespace Infrastructure.DataContract.TorsaTro.Proxy.OnlineEnrollment {
    
    /// <summary>
    /// IOnlineEnrollmentSvc
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.MelvoNia.com/OnlineEnrollment/2014/07", ConfigurationName="Infrastructure.DataContract.TorsaTro.Proxy.OnlineEnrollment.IOnlineEnrollmentSvc")]
    public interface IOnlineEnrollmentSvc {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/OnlineEnrollment/2014/07/IOnlineEnrollmentSvc/CheckUserna" +
            "meAvailability", ReplyAction="http://www.MelvoNia.com/OnlineEnrollment/2014/07/IOnlineEnrollmentSvc/CheckUsernam" +
            "eAvailabilityResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.OnlineEnrollment.Error), Action="http://www.MelvoNia.com/OnlineEnrollment/2014/07/IOnlineEnrollmentSvc/CheckUsernam" +
            "eAvailabilityErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        CheckUsernameAvailabilityResponse CheckUsernameAvailability(CheckUsernameAvailabilityRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/OnlineEnrollment/2014/07/IOnlineEnrollmentSvc/ConfirmEnrol" +
            "lmentPharmacy", ReplyAction="http://www.MelvoNia.com/OnlineEnrollment/2014/07/IOnlineEnrollmentSvc/ConfirmEnrollm" +
            "entPharmacyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.OnlineEnrollment.Error), Action="http://www.MelvoNia.com/OnlineEnrollment/2014/07/IOnlineEnrollmentSvc/ConfirmEnrol" +
            "lmentPharmacyErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        ConfirmEnrollmentPharmacyResponse ConfirmEnrollmentPharmacy(ConfirmEnrollmentPharmacyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/OnlineEnrollment/2014/07/IOnlineEnrollmentSvc/CreateUserAcc" +
            "ount", ReplyAction="http://www.MelvoNia.com/OnlineEnrollment/2014/07/IOnlineEnrollmentSvc/CreateUserAccountR" +
            "esponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.OnlineEnrollment.Error), Action="http://www.MelvoNia.com/OnlineEnrollment/2014/07/IOnlineEnrollmentSvc/CreateUserAcc" +
            "ountErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        CreateEnrollmentUserAccountResponse CreateUserAccount(CreateEnrollmentUserAccountRequest request);
    }
    
    /// <summary>
    /// eTokenStatus
    /// </summary>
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
}
