namespace Infrastructure.DataContract.TorsaTro.Proxy.Operation {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.MelvoNia.com/Operation/2012/08", ConfigurationName="Infrastructure.DataContract.TorsaTro.Proxy.Operation.IOperationSvc")]
    public interface IOperationSvc {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/GetAutomatedRefillsByPatie" +
            "ntOID", ReplyAction="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/GetAutomatedRefillsByPatientOID" +
            "Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/GetAutomatedRefillsByPatie" +
            "ntOIDErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetAutomatedRefillsByPatientOIDResponse GetAutomatedRefillsByPatientOID(GetAutomatedRefillsByPatientOidRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/GetAutomatedRefillByOID", ReplyAction="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/GetAutomatedRefillByOID" +
            "Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/GetAutomatedRefillByOID" +
            "ErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetAutomatedRefillByOIDResponse GetAutomatedRefillByOID(GetAutomatedRefillByOIDRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/AddAutomatedRefill", ReplyAction="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/AddAutomatedRefill" +
            "Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/AddAutomatedRefillErr" +
            "orFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        AddAutomatedRefillResponse AddAutomatedRefill(AddAutomatedRefillRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/UpdateAutomatedRefill", ReplyAction="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/UpdateAutomatedRefill" +
            "Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/UpdateAutomatedRefillE" +
            "rrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        UpdateAutomatedRefillResponse UpdateAutomatedRefill(UpdateAutomatedRefillRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/DeleteAutomatedRefill", ReplyAction="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/DeleteAutomatedRefill" +
            "Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/DeleteAutomatedRefillEr" +
            "rorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        DeleteAutomatedRefillResponse DeleteAutomatedRefill(DeleteAutomatedRefillRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/GetExpectedAutomatedRefill", ReplyAction="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/GetExpectedAutomatedRefill" +
            "Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/GetExpectedAutomatedR" +
            "efillErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetExpectedAutomatedRefillResponse GetExpectedAutomatedRefill(GetExpectedAutomatedRefillRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/GetRefillRemindersByPatien" +
            "tOID", ReplyAction="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/GetRefillRemindersByPatientOIDR" +
            "esponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/GetRefillReminde" +
            "rsByPatientOIDErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetRefillRemindersByPatientOIDResponse GetRefillRemindersByPatientOID(GetRefillRemindersByPatientOIDRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/GetRefillReminderByOID", ReplyAction="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/GetRefillReminderByOI" +
            "DResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/GetRefillRemind" +
            "erByOIDErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetRefillReminderByOIDResponse GetRefillReminderByOID(GetRefillReminderByOIDRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/AddRefillReminder", ReplyAction="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/AddRefillReminderRe" +
            "sponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/AddRefillReminderE" +
            "rrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        AddRefillReminderResponse AddRefillReminder(AddRefillReminderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/UpdateRefillReminder", ReplyAction="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/UpdateRefillReminderRe" +
            "sponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/UpdateRefillReminderE" +
            "rrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        UpdateRefillReminderResponse UpdateRefillReminder(UpdateRefillReminderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/DeleteRefillReminder", ReplyAction="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/DeleteRefillReminder" +
            "Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/DeleteRefillReminde" +
            "rErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        DeleteRefillReminderResponse DeleteRefillReminder(DeleteRefillReminderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/GetExpectedRefillReminder", ReplyAction="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/GetExpectedRefillRe" +
            "minderResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/GetExpectedRefill" +
            "ReminderErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetExpectedRefillReminderResponse GetExpectedRefillReminder(GetExpectedRefillReminderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/SetPatientRefillReminder", ReplyAction="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/SetPatientRefillRe" +
            "minderResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/SetPatientRefill" +
            "ReminderErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        SetPatientRefillReminderResponse SetPatientRefillReminder(SetPatientRefillReminderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/GetPatientRefillReminder", ReplyAction="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/GetPatientRefillRe" +
            "minderResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/GetPatientRefill" +
            "ReminderErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetPatientRefillReminderResponse GetPatientRefillReminder(GetPatientRefillReminderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/SetPrescriptionRefillRemin" +
            "der", ReplyAction="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/SetPrescriptionRefillReminderRe" +
            "sponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/SetPrescriptionR" +
            "efillReminderErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        SetPrescriptionRefillReminderResponse SetPrescriptionRefillReminder(SetPrescriptionRefillReminderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/PostponePatientRefillRem" +
            "inder", ReplyAction="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/PostponePatientRefillRemin" +
            "derResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/PostponePatientR" +
            "efillReminderErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        PostponePatientRefillReminderResponse PostponePatientRefillReminder(PostponePatientRefillReminderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/DeclinePreAuthorization", ReplyAction="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/DeclinePreAuthorizati" +
            "onResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/DeclinePreAutho" +
            "rizationErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        DeclinePreAuthorizationResponse DeclinePreAuthorization(DeclinePreAuthorizationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/AddPreAuthorization", ReplyAction="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/AddPreAuthorization" +
            "Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/AddPreAuthorizat" +
            "ionErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        AddPreAuthorizationResponse AddPreAuthorization(AddPreAuthorizationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/GetPreAuthorization", ReplyAction="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/GetPreAuthorizatio" +
            "nResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/GetPreAuthorizat" +
            "ionErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetPreAuthorizationResponse GetPreAuthorization(GetPreAuthorizationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/ListPreAuthorizationRefill" +
            "s", ReplyAction="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/ListPreAuthorizationRefillsRes" +
            "ponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/ListPreAuthoriza" +
            "tionRefillsErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        ListPreAuthorizationRefillsResponse ListPreAuthorizationRefills(ListPreAuthorizationRefillsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/ListPreAuthorizationRefill" +
            "sCount", ReplyAction="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/ListPreAuthorizationRefil" +
            "lsCountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/ListPreAuthoriza" +
            "tionRefillsCountErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        ListPreAuthorizationRefillsCountResponse ListPreAuthorizationRefillsCount(ListPreAuthorizationRefillsCountRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/UpdatePreAuthorizationRe" +
            "fills", ReplyAction="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/UpdatePreAuthorizationRef" +
            "illsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/UpdatePreAutho" +
            "rizationRefillsErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        UpdatePreAuthorizationRefillsResponse UpdatePreAuthorizationRefills(UpdatePreAuthorizationRefillsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/StopPreAuthorization", ReplyAction="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/StopPreAuthorizati" +
            "onResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/StopPreAutho" +
            "rizationErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        StopPreAuthorizationResponse StopPreAuthorization(StopPreAuthorizationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/UpdatePreAuthorization", ReplyAction="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/UpdatePreAuthoriz" +
            "ationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/UpdatePreAuthori" +
            "zationErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        UpdatePreAuthorizationResponse UpdatePreAuthorization(UpdatePreAuthorizationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/PausePreAuthorization", ReplyAction="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/PausePreAuthoriza" +
            "tionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/PausePreAutho" +
            "rizationErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        PausePreAuthorizationResponse PausePreAuthorization(PausePreAuthorizationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/ResumePreAuthorization", ReplyAction="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/ResumePreAuthori" +
            "zationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://www.MelvoNia.com/Operation/2012/08/IOperationSvc/ResumePreAutho" +
            "rizationErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        ResumePreAuthorizationResponse ResumePreAuthorization(ResumePreAuthorizationRequest request);
    }
}
