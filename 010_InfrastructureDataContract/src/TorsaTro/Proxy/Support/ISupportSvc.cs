namespace Infrastructure.DataContract.TorsaTro.Proxy.Support {
    using System.Runtime.Serialization;
    using System.ServiceModel;
    
    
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

        [EnumMember]
        eInvalidOperation = 1024,

        [EnumMember]
        eCannotUnassign = 2048
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HelpRequestType", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum HelpRequestType : byte {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LoginProblem = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MissingRxProblem = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RequestProblem = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OtherProblem = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Comments = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Other = 5,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Infrastructure.DataContract.TorsaTro.Proxy.Support.ISupportSvc")]
    public interface ISupportSvc {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISupportSvc/IsActive", ReplyAction="http://tempuri.org/ISupportSvc/IsActiveResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/ISupportSvc/IsActiveErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        bool IsActive();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISupportSvc/GetVersion", ReplyAction="http://tempuri.org/ISupportSvc/GetVersionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/ISupportSvc/GetVersionErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        string GetVersion();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISupportSvc/GetDatabaseVersion", ReplyAction="http://tempuri.org/ISupportSvc/GetDatabaseVersionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/ISupportSvc/GetDatabaseVersionErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        int GetDatabaseVersion();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISupportSvc/GetStatusMonitoring", ReplyAction="http://tempuri.org/ISupportSvc/GetStatusMonitoringResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/ISupportSvc/GetStatusMonitoringErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        Infrastructure.DataContract.TorsaTro.Proxy.Support.GetStatusMonitoringResponse GetStatusMonitoring(Infrastructure.DataContract.TorsaTro.Proxy.Support.GetStatusMonitoringRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISupportSvc/CreateHelpRequest", ReplyAction="http://tempuri.org/ISupportSvc/CreateHelpRequestResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/ISupportSvc/CreateHelpRequestErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        Infrastructure.DataContract.TorsaTro.Proxy.Support.CreateHelpRequestResponse CreateHelpRequest(Infrastructure.DataContract.TorsaTro.Proxy.Support.CreateHelpRequestRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISupportSvc/IsSecureMessagingServerActive", ReplyAction="http://tempuri.org/ISupportSvc/IsSecureMessagingServerActiveResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/ISupportSvc/IsSecureMessagingServerActiveErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        Infrastructure.DataContract.TorsaTro.Proxy.Support.IsSecureMessagingServerActiveResponse IsSecureMessagingServerActive(Infrastructure.DataContract.TorsaTro.Proxy.Support.IsSecureMessagingServerActiveRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISupportSvc/IsSigningCertificateServerActive", ReplyAction="http://tempuri.org/ISupportSvc/IsSigningCertificateServerActiveResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/ISupportSvc/IsSigningCertificateServerActiveErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        Infrastructure.DataContract.TorsaTro.Proxy.Support.IsSigningCertificateServerActiveResponse IsSigningCertificateServerActive(Infrastructure.DataContract.TorsaTro.Proxy.Support.IsSigningCertificateServerActiveRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISupportSvc/IsCDMServerActive", ReplyAction="http://tempuri.org/ISupportSvc/IsCDMServerActiveResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/ISupportSvc/IsCDMServerActiveErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        Infrastructure.DataContract.TorsaTro.Proxy.Support.IsCDMServerActiveResponse IsCDMServerActive(Infrastructure.DataContract.TorsaTro.Proxy.Support.IsCDMServerActiveRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISupportSvc/IsDirectProjectCertificateServiceActive", ReplyAction="http://tempuri.org/ISupportSvc/IsDirectProjectCertificateServiceActiveResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/ISupportSvc/IsDirectProjectCertificateServiceActiveErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        Infrastructure.DataContract.TorsaTro.Proxy.Support.IsDirectProjectCertificateServiceActiveResponse IsDirectProjectCertificateServiceActive(Infrastructure.DataContract.TorsaTro.Proxy.Support.IsDirectProjectCertificateServiceActiveRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISupportSvc/IsDirectProjectDomainServiceActive", ReplyAction="http://tempuri.org/ISupportSvc/IsDirectProjectDomainServiceActiveResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/ISupportSvc/IsDirectProjectDomainServiceActiveErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        Infrastructure.DataContract.TorsaTro.Proxy.Support.IsDirectProjectDomainServiceActiveResponse IsDirectProjectDomainServiceActive(Infrastructure.DataContract.TorsaTro.Proxy.Support.IsDirectProjectDomainServiceActiveRequest request);
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Flags]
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
