namespace Infrastructure.DataContract.TorsaTro.Proxy.GlobalAddressBook {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ErrorCodes", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    [System.FlagsAttribute()]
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
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Infrastructure.DataContract.TorsaTro.Proxy.GlobalAddressBook.IGlobalAddressBookSvc")]
    public interface IGlobalAddressBookSvc {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGlobalAddressBookSvc/AddHealthProvider", ReplyAction="http://tempuri.org/IGlobalAddressBookSvc/AddHealthProviderResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IGlobalAddressBookSvc/AddHealthProviderErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        AddHealthProviderResponse AddHealthProvider(AddHealthProviderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGlobalAddressBookSvc/UpdateHealthProvider", ReplyAction="http://tempuri.org/IGlobalAddressBookSvc/UpdateHealthProviderResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IGlobalAddressBookSvc/UpdateHealthProviderErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        UpdateHealthProviderResponse UpdateHealthProvider(UpdateHealthProviderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGlobalAddressBookSvc/DeleteHealthProvider", ReplyAction="http://tempuri.org/IGlobalAddressBookSvc/DeleteHealthProviderResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IGlobalAddressBookSvc/DeleteHealthProviderErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        DeleteHealthProviderResponse DeleteHealthProvider(DeleteHealthProviderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGlobalAddressBookSvc/ListHealthProvider", ReplyAction="http://tempuri.org/IGlobalAddressBookSvc/ListHealthProviderResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IGlobalAddressBookSvc/ListHealthProviderErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        ListHealthProviderResponse ListHealthProvider(ListHealthProviderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGlobalAddressBookSvc/ListHealthProviderCount", ReplyAction="http://tempuri.org/IGlobalAddressBookSvc/ListHealthProviderCountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IGlobalAddressBookSvc/ListHealthProviderCountErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        ListHealthProviderCountResponse ListHealthProviderCount(ListHealthProviderCountRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGlobalAddressBookSvc/SearchHealthProvider", ReplyAction="http://tempuri.org/IGlobalAddressBookSvc/SearchHealthProviderResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IGlobalAddressBookSvc/SearchHealthProviderErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        SearchHealthProviderResponse SearchHealthProvider(SearchHealthProviderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGlobalAddressBookSvc/AddToFavorites", ReplyAction="http://tempuri.org/IGlobalAddressBookSvc/AddToFavoritesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IGlobalAddressBookSvc/AddToFavoritesErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        AddToFavoritesResponse AddToFavorites(AddToFavoritesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGlobalAddressBookSvc/ListFavorites", ReplyAction="http://tempuri.org/IGlobalAddressBookSvc/ListFavoritesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IGlobalAddressBookSvc/ListFavoritesErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        ListFavoritesResponse ListFavorites(ListFavoritesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGlobalAddressBookSvc/RemoveFromFavorites", ReplyAction="http://tempuri.org/IGlobalAddressBookSvc/RemoveFromFavoritesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IGlobalAddressBookSvc/RemoveFromFavoritesErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        RemoveFromFavoritesResponse RemoveFromFavorites(RemoveFromFavoritesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGlobalAddressBookSvc/SearchEstablishment", ReplyAction="http://tempuri.org/IGlobalAddressBookSvc/SearchEstablishmentResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IGlobalAddressBookSvc/SearchEstablishmentErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        SearchEstablishmentResponse SearchEstablishment(SearchEstablishmentRequest request);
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
}
