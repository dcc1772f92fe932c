namespace Infrastructure.DataContract.TorsaTro.Proxy.FileStore {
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
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.MelvoNia.com/FileStore/2014/02", ConfigurationName="Infrastructure.DataContract.TorsaTro.Proxy.FileStore.IFileStoreSvc")]
    public interface IFileStoreSvc {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/FileStore/2014/02/IFileStoreSvc/GetFileStore", ReplyAction="http://www.MelvoNia.com/FileStore/2014/02/IFileStoreSvc/GetFileStoreResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://www.MelvoNia.com/FileStore/2014/02/IFileStoreSvc/GetFileStoreErrorFault" +
            "", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetFileStoreResponse GetFileStore(GetFileStoreRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/FileStore/2014/02/IFileStoreSvc/UpdateFileStore", ReplyAction="http://www.MelvoNia.com/FileStore/2014/02/IFileStoreSvc/UpdateFileStoreResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://www.MelvoNia.com/FileStore/2014/02/IFileStoreSvc/UpdateFileStoreErrorFault" +
            "", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        UpdateFileStoreResponse UpdateFileStore(UpdateFileStoreRequest request);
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
