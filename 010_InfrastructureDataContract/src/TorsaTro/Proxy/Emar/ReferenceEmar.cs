#pragma warning disable 1591

namespace Infrastructure.DataContract.TorsaTro.Proxy.Emar {
    /// <remarks/>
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
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.MelvoNia.com/Emar/2016/05", ConfigurationName="Infrastructure.DataContract.TorsaTro.Proxy.Emar.IEmarSvc")]
    public interface IEmarSvc {
        
        // CODEGEN: Generating message contract since the operation AddPatient is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/Emar/2016/05/IEmarSvc/AddPatient", ReplyAction="http://www.MelvoNia.com/Emar/2016/05/IEmarSvc/AddPatientResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Emar.Error), Action="http://www.MelvoNia.com/Emar/2016/05/IEmarSvc/AddPatientErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        AddEmarPatientResponse AddPatient(AddEmarPatientRequest request);
        
        // CODEGEN: Generating message contract since the operation DeletePatient is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/Emar/2016/05/IEmarSvc/DeletePatient", ReplyAction="http://www.MelvoNia.com/Emar/2016/05/IEmarSvc/DeletePatientResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Emar.Error), Action="http://www.MelvoNia.com/Emar/2016/05/IEmarSvc/DeletePatientErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        DeleteEmarPatientResponse DeletePatient(DeleteEmarPatientRequest request);
        
        // CODEGEN: Generating message contract since the operation AddPrescription is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/Emar/2016/05/IEmarSvc/AddPrescription", ReplyAction="http://www.MelvoNia.com/Emar/2016/05/IEmarSvc/AddPrescriptionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Emar.Error), Action="http://www.MelvoNia.com/Emar/2016/05/IEmarSvc/AddPrescriptionErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        AddEmarPrescriptionResponse AddPrescription(AddEmarPrescriptionRequest request);
        
        // CODEGEN: Generating message contract since the operation DeletePrescription is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/Emar/2016/05/IEmarSvc/DeletePrescription", ReplyAction="http://www.MelvoNia.com/Emar/2016/05/IEmarSvc/DeletePrescriptionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Emar.Error), Action="http://www.MelvoNia.com/Emar/2016/05/IEmarSvc/DeletePrescriptionErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        DeleteEmarPrescriptionResponse DeletePrescription(DeleteEmarPrescriptionRequest request);
        
        // CODEGEN: Generating message contract since the operation GetProfile is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/Emar/2016/05/IEmarSvc/GetProfile", ReplyAction="http://www.MelvoNia.com/Emar/2016/05/IEmarSvc/GetProfileResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Emar.Error), Action="http://www.MelvoNia.com/Emar/2016/05/IEmarSvc/GetProfileErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetEmarProfileResponse GetProfile(GetEmarProfileRequest request);
    }
}

#pragma warning restore 1591
