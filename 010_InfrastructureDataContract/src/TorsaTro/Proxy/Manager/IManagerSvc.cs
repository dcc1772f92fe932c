namespace Infrastructure.DataContract.TorsaTro.Proxy.Manager
{


    /// <summary>
    /// This contract represents the set of operations exposed by the Manager plugin
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Infrastructure.DataContract.TorsaTro.Proxy.Manager.IManagerSvc")]
    public interface IManagerSvc
    {
        
        // CODEGEN: Generating message contract since the operation ResetUserAccount is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/ResetUserAccount", ReplyAction="http://tempuri.org/IManagerSvc/ResetUserAccountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/ResetUserAccountErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        ResetUserAccountResponse ResetUserAccount(ResetUserAccountRequest request);
        
        // CODEGEN: Generating message contract since the operation UnlockUserAccount is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/UnlockUserAccount", ReplyAction="http://tempuri.org/IManagerSvc/UnlockUserAccountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/UnlockUserAccountErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        UnlockUserAccountResponse UnlockUserAccount(UnlockUserAccountRequest request);
        
        // CODEGEN: Generating message contract since the operation AddPharmacy is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/AddPharmacy", ReplyAction="http://tempuri.org/IManagerSvc/AddPharmacyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/AddPharmacyErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        AddPharmacyResponse AddPharmacy(AddPharmacyRequest request);
        
        // CODEGEN: Generating message contract since the operation UpdatePharmacy is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/UpdatePharmacy", ReplyAction="http://tempuri.org/IManagerSvc/UpdatePharmacyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/UpdatePharmacyErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        UpdatePharmacyResponse UpdatePharmacy(UpdatePharmacyRequest request);
        
        // CODEGEN: Generating message contract since the operation ActivatePharmacy is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/ActivatePharmacy", ReplyAction="http://tempuri.org/IManagerSvc/ActivatePharmacyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/ActivatePharmacyErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        ActivatePharmacyResponse ActivatePharmacy(ActivatePharmacyRequest request);
        
        // CODEGEN: Generating message contract since the operation DeactivatePharmacy is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/DeactivatePharmacy", ReplyAction="http://tempuri.org/IManagerSvc/DeactivatePharmacyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/DeactivatePharmacyErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        DeactivatePharmacyResponse DeactivatePharmacy(DeactivatePharmacyRequest request);
        
        // CODEGEN: Generating message contract since the operation GetUserAccounts is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/GetUserAccounts", ReplyAction="http://tempuri.org/IManagerSvc/GetUserAccountsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/GetUserAccountsErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetUserAccountsResponse GetUserAccounts(GetUserAccountsRequest request);

        // CODEGEN: Generating message contract since the operation GetUserAccountsCount is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/GetUserAccountsCount", ReplyAction="http://tempuri.org/IManagerSvc/GetUserAccountsCountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/GetUserAccountsCountErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetUserAccountsCountResponse GetUserAccountsCount(GetUserAccountsCountRequest request);
        
        // CODEGEN: Generating message contract since the operation GetAgents is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/GetAgents", ReplyAction="http://tempuri.org/IManagerSvc/GetAgentsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/GetAgentsErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetAgentsResponse GetAgents(GetAgentsRequest request);
        
        // CODEGEN: Generating message contract since the operation CreateUserAccount is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/CreateUserAccount", ReplyAction="http://tempuri.org/IManagerSvc/CreateUserAccountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/CreateUserAccountErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        CreateUserAccountResponse CreateUserAccount(CreateUserAccountRequest request);
        
        // CODEGEN: Generating message contract since the operation CreateFamilyManagerAccount is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/CreateFamilyManagerAccount", ReplyAction="http://tempuri.org/IManagerSvc/CreateFamilyManagerAccountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/CreateFamilyManagerAccountErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        CreateFamilyManagerAccountResponse CreateFamilyManagerAccount(CreateFamilyManagerAccountRequest request);
        
        // CODEGEN: Generating message contract since the operation FamilyManagerAssignAccept is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/FamilyManagerAssignAccept", ReplyAction="http://tempuri.org/IManagerSvc/FamilyManagerAssignAcceptResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/FamilyManagerAssignAcceptErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        FamilyManagerAssignAcceptResponse FamilyManagerAssignAccept(FamilyManagerAssignAcceptRequest request);
        
        // CODEGEN: Generating message contract since the operation FamilyManagerAssignRequest is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/FamilyManagerAssignRequest", ReplyAction="http://tempuri.org/IManagerSvc/FamilyManagerAssignRequestResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/FamilyManagerAssignRequestErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        FamilyManagerAssignRequestResponse FamilyManagerAssignRequest(FamilyManagerAssignRequestRequest request);
        
        // CODEGEN: Generating message contract since the operation DeleteFamilyManagerPatientAssociation is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/DeleteFamilyManagerPatientAssociation", ReplyAction="http://tempuri.org/IManagerSvc/DeleteFamilyManagerPatientAssociationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/DeleteFamilyManagerPatientAssociationErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        DeleteFamilyManagerPatientAssociationResponse DeleteFamilyManagerPatientAssociation(DeleteFamilyManagerPatientAssociationRequest request);

        // CODEGEN: Generating message contract since the operation GetFamilyManagerRequests is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/GetFamilyManagerRequests", ReplyAction="http://tempuri.org/IManagerSvc/GetFamilyManagerRequestsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/GetFamilyManagerRequestsErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetFamilyManagerRequestsResponse GetFamilyManagerRequests(GetFamilyManagerRequestsRequest request);
        
        // CODEGEN: Generating message contract since the operation FamilyManagerAssignDecline is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/FamilyManagerAssignDecline", ReplyAction="http://tempuri.org/IManagerSvc/FamilyManagerAssignDeclineResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/FamilyManagerAssignDeclineErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        FamilyManagerAssignDeclineResponse FamilyManagerAssignDecline(FamilyManagerAssignDeclineRequest request);
        
        // CODEGEN: Generating message contract since the operation DeleteFamilyManagerAccount is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/DeleteFamilyManagerAccount", ReplyAction="http://tempuri.org/IManagerSvc/DeleteFamilyManagerAccountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/DeleteFamilyManagerAccountErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        DeleteFamilyManagerAccountResponse DeleteFamilyManagerAccount(DeleteFamilyManagerAccountRequest request);
        
        // CODEGEN: Generating message contract since the operation DeleteUserAccount is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/DeleteUserAccount", ReplyAction="http://tempuri.org/IManagerSvc/DeleteUserAccountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/DeleteUserAccountErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        DeleteUserAccountResponse DeleteUserAccount(DeleteUserAccountRequest request);
        
        // CODEGEN: Generating message contract since the operation GetListAgents is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/GetListAgents", ReplyAction="http://tempuri.org/IManagerSvc/GetListAgentsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/GetListAgentsErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetListAgentsResponse GetListAgents(GetListAgentsRequest request);
        
        // CODEGEN: Generating message contract since the operation AssignUserAccountToAgent is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/AssignUserAccountToAgent", ReplyAction="http://tempuri.org/IManagerSvc/AssignUserAccountToAgentResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/AssignUserAccountToAgentErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        AssignUserAccountToAgentResponse AssignUserAccountToAgent(AssignUserAccountToAgentRequest request);
        
        // CODEGEN: Generating message contract since the operation UpdateUserAccount is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/UpdateUserAccount", ReplyAction="http://tempuri.org/IManagerSvc/UpdateUserAccountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/UpdateUserAccountErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        UpdateUserAccountResponse UpdateUserAccount(UpdateUserAccountRequest request);
        
        // CODEGEN: Generating message contract since the operation GetCaregivers is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/GetCaregivers", ReplyAction="http://tempuri.org/IManagerSvc/GetCaregiversResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/GetCaregiversErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetCaregiversResponse GetCaregivers(GetCaregiversRequest request);
        
        // CODEGEN: Generating message contract since the operation GetPatientOID is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/GetPatientOID", ReplyAction="http://tempuri.org/IManagerSvc/GetPatientOIDResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/GetPatientOIDErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetPatientOIDResponse GetPatientOID(GetPatientOIDRequest request);
        
        // CODEGEN: Generating message contract since the operation AssignPatientToCaregiver is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/AssignPatientToCaregiver", ReplyAction="http://tempuri.org/IManagerSvc/AssignPatientToCaregiverResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/AssignPatientToCaregiverErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        AssignPatientResponse AssignPatientToCaregiver(AssignPatientRequest request);
        
        // CODEGEN: Generating message contract since the operation AssignFacilityToCaregiver is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/AssignFacilityToCaregiver", ReplyAction="http://tempuri.org/IManagerSvc/AssignFacilityToCaregiverResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/AssignFacilityToCaregiverErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        AssignFacilityResponse AssignFacilityToCaregiver(AssignFacilityRequest request);
        
        // CODEGEN: Generating message contract since the operation GetAssignedPatients is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/GetAssignedPatients", ReplyAction="http://tempuri.org/IManagerSvc/GetAssignedPatientsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/GetAssignedPatientsErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetAssignedPatientsResponse GetAssignedPatients(GetAssignedPatientsRequest request);
        
        // CODEGEN: Generating message contract since the operation GetAssignedPatientsCount is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/GetAssignedPatientsCount", ReplyAction="http://tempuri.org/IManagerSvc/GetAssignedPatientsCountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/GetAssignedPatientsCountErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetAssignedPatientsCountResponse GetAssignedPatientsCount(GetAssignedPatientsCountRequest request);
        
        // CODEGEN: Generating message contract since the operation GetFamilyManagers is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/GetFamilyManagers", ReplyAction="http://tempuri.org/IManagerSvc/GetFamilyManagersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/GetFamilyManagersErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetFamilyManagersResponse GetFamilyManagers(GetFamilyManagersRequest request);
        
        // CODEGEN: Generating message contract since the operation GetEventMessages is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/GetEventMessages", ReplyAction="http://tempuri.org/IManagerSvc/GetEventMessagesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/GetEventMessagesErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetEventMessagesResponse GetEventMessages(GetEventMessagesRequest request);
        
        // CODEGEN: Generating message contract since the operation UpdateHierarchicalParameter is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/UpdateHierarchicalParameter", ReplyAction="http://tempuri.org/IManagerSvc/UpdateHierarchicalParameterResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/UpdateHierarchicalParameterErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        UpdateHierarchicalParameterResponse UpdateHierarchicalParameter(UpdateHierarchicalParameterRequest request);
        
        // CODEGEN: Generating message contract since the operation ManagerAssignAccountRequest is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/ManagerAssignAccountRequest", ReplyAction="http://tempuri.org/IManagerSvc/ManagerAssignAccountRequestResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/ManagerAssignAccountRequestErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        ManagerAssignAccountRequestResponse ManagerAssignAccountRequest(ManagerAssignAccountRequestRequest request);

        // CODEGEN: Generating message contract since the operation AccountAssignManagerRequest is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/AccountAssignManagerRequest", ReplyAction="http://tempuri.org/IManagerSvc/AccountAssignManagerRequestResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/AccountAssignManagerRequestErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        AccountAssignManagerRequestResponse AccountAssignManagerRequest(AccountAssignManagerRequestRequest request);
        
        // CODEGEN: Generating message contract since the operation GetManagerRequests is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/GetManagerRequests", ReplyAction="http://tempuri.org/IManagerSvc/GetManagerRequestsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/GetManagerRequestsErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetManagerRequestsResponse GetManagerRequests(GetManagerRequestsRequest request);
        
        // CODEGEN: Generating message contract since the operation DeleteAccountAssociation is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/DeleteAccountAssociation", ReplyAction="http://tempuri.org/IManagerSvc/DeleteAccountAssociationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/DeleteAccountAssociationErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        DeleteAccountAssociationResponse DeleteAccountAssociation(DeleteAccountAssociationRequest request);
        
        // CODEGEN: Generating message contract since the operation GetPharmacyFacilities is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/GetPharmacyFacilities", ReplyAction="http://tempuri.org/IManagerSvc/GetPharmacyFacilitiesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/GetPharmacyFacilitiesErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetPharmacyFacilitiesResponse GetPharmacyFacilities(GetPharmacyFacilitiesRequest request);
        
        // CODEGEN: Generating message contract since the operation GetPharmacyFacilitiesCount is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/GetPharmacyFacilitiesCount", ReplyAction="http://tempuri.org/IManagerSvc/GetPharmacyFacilitiesCountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/GetPharmacyFacilitiesCountErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetPharmacyFacilitiesCountResponse GetPharmacyFacilitiesCount(GetPharmacyFacilitiesCountRequest request);
        
        // CODEGEN: Generating message contract since the operation GetListPatients is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/GetListPatients", ReplyAction="http://tempuri.org/IManagerSvc/GetListPatientsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/GetListPatientsErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetListPatientsResponse GetListPatients(GetListPatientsRequest request);
        
        // CODEGEN: Generating message contract since the operation GetHierarchicalParameters is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/GetHierarchicalParameters", ReplyAction="http://tempuri.org/IManagerSvc/GetHierarchicalParametersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/GetHierarchicalParametersErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetHierarchicalParametersResponse GetHierarchicalParameters(GetHierarchicalParametersRequest request);
        
        // CODEGEN: Generating message contract since the operation GetParametersPermission is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/GetParametersPermission", ReplyAction="http://tempuri.org/IManagerSvc/GetParametersPermissionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/GetParametersPermissionErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetParametersPermissionResponse GetParametersPermission(GetParametersPermissionRequest request);
        
        // CODEGEN: Generating message contract since the operation UpdateParameterPermission is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/UpdateParameterPermission", ReplyAction="http://tempuri.org/IManagerSvc/UpdateParameterPermissionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/UpdateParameterPermissionErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        UpdateParameterPermissionResponse UpdateParameterPermission(UpdateParameterPermissionRequest request);

        // CODEGEN: Generating message contract since the operation AddRegion is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/AddRegion", ReplyAction="http://tempuri.org/IManagerSvc/AddRegionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/AddRegionErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        AddRegionResponse AddRegion(AddRegionRequest request);
        
        // CODEGEN: Generating message contract since the operation UpdateRegion is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/UpdateRegion", ReplyAction="http://tempuri.org/IManagerSvc/UpdateRegionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/UpdateRegionErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        UpdateRegionResponse UpdateRegion(UpdateRegionRequest request);
        
        // CODEGEN: Generating message contract since the operation DeleteRegion is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/DeleteRegion", ReplyAction="http://tempuri.org/IManagerSvc/DeleteRegionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/DeleteRegionErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        DeleteRegionResponse DeleteRegion(DeleteRegionRequest request);
        
        // CODEGEN: Generating message contract since the operation GetListRegions is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/GetListRegions", ReplyAction="http://tempuri.org/IManagerSvc/GetListRegionsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/GetListRegionsErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetListRegionsResponse GetListRegions(GetListRegionsRequest request);
        
        // CODEGEN: Generating message contract since the operation GetRegion is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/GetRegion", ReplyAction="http://tempuri.org/IManagerSvc/GetRegionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/GetRegionErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetRegionResponse GetRegion(GetRegionRequest request);
        
        // CODEGEN: Generating message contract since the operation AssignPharmacyRegion is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/AssignPharmacyRegion", ReplyAction="http://tempuri.org/IManagerSvc/AssignPharmacyRegionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/AssignPharmacyRegionErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        AssignPharmacyRegionResponse AssignPharmacyRegion(AssignPharmacyRegionRequest request);

        // CODEGEN: Generating message contract since the operation GetPharmacyRegionAssigned is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/GetPharmacyRegionAssigned", ReplyAction="http://tempuri.org/IManagerSvc/GetPharmacyRegionAssignedResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/GetPharmacyRegionAssignedErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetPharmacyRegionAssignedResponse GetPharmacyRegionAssigned(GetPharmacyRegionAssignedRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/GetPharmacyRegionAssignedCount", ReplyAction="http://tempuri.org/IManagerSvc/GetPharmacyRegionAssignedCountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/GetPharmacyRegionAssignedCountErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetPharmacyRegionAssignedCountResponse GetPharmacyRegionAssignedCount(GetPharmacyRegionAssignedCountRequest request);
        
        // CODEGEN: Generating message contract since the operation CreateEventMessage is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/CreateEventMessage", ReplyAction="http://tempuri.org/IManagerSvc/CreateEventMessageResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/CreateEventMessageErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        CreateEventMessageResponse CreateEventMessage(CreateEventMessageRequest request);
        
        // CODEGEN: Generating message contract since the operation ActivateClinic is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/ActivateClinic", ReplyAction="http://tempuri.org/IManagerSvc/ActivateClinicResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/ActivateClinicErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        ActivateClinicResponse ActivateClinic(ActivateClinicRequest request);
        
        // CODEGEN: Generating message contract since the operation ListPhysicians is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/ListPhysicians", ReplyAction="http://tempuri.org/IManagerSvc/ListPhysiciansResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/ListPhysiciansErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        ListPhysiciansResponse ListPhysicians(ListPhysiciansRequest request);

        // CODEGEN: Generating message contract since the operation AddClinic is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/AddClinic", ReplyAction="http://tempuri.org/IManagerSvc/AddClinicResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/AddClinicErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        AddClinicResponse AddClinic(AddClinicRequest request);
        
        // CODEGEN: Generating message contract since the operation UpdateClinic is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/UpdateClinic", ReplyAction="http://tempuri.org/IManagerSvc/UpdateClinicResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/UpdateClinicErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        UpdateClinicResponse UpdateClinic(UpdateClinicRequest request);
        
        // CODEGEN: Generating message contract since the operation DeactivateClinic is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/DeactivateClinic", ReplyAction="http://tempuri.org/IManagerSvc/DeactivateClinicResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/DeactivateClinicErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        DeactivateClinicResponse DeactivateClinic(DeactivateClinicRequest request);
        
        // CODEGEN: Generating message contract since the operation ListClinics is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/ListClinics", ReplyAction="http://tempuri.org/IManagerSvc/ListClinicsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/ListClinicsErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        ListClinicsResponse ListClinics(ListClinicsRequest request);
        
        // CODEGEN: Generating message contract since the operation GetClinic is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/GetClinic", ReplyAction="http://tempuri.org/IManagerSvc/GetClinicResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/GetClinicErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetClinicResponse GetClinic(GetClinicRequest request);
        
        // CODEGEN: Generating message contract since the operation GetClinicPhysicianAssigned is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/GetClinicPhysicianAssigned", ReplyAction="http://tempuri.org/IManagerSvc/GetClinicPhysicianAssignedResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/GetClinicPhysicianAssignedErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetClinicPhysicianAssignedResponse GetClinicPhysicianAssigned(GetClinicPhysicianAssignedRequest request);
        
        // CODEGEN: Generating message contract since the operation GetClinicPhysicianAssignedCount is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/GetClinicPhysicianAssignedCount", ReplyAction="http://tempuri.org/IManagerSvc/GetClinicPhysicianAssignedCountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/GetClinicPhysicianAssignedCountErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetClinicPhysicianAssignedCountResponse GetClinicPhysicianAssignedCount(GetClinicPhysicianAssignedCountRequest request);
        
        // CODEGEN: Generating message contract since the operation GetAgentsCount is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/GetAgentsCount", ReplyAction="http://tempuri.org/IManagerSvc/GetAgentsCountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/GetAgentsCountErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetAgentsCountResponse GetAgentsCount(GetAgentsCountRequest request);
        
        // CODEGEN: Generating message contract since the operation UpdateContractNumber is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/UpdateContractNumber", ReplyAction="http://tempuri.org/IManagerSvc/UpdateContractNumberResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/UpdateContractNumberErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        UpdateContractNumberResponse UpdateContractNumber(UpdateContractNumberRequest request);
        
        // CODEGEN: Generating message contract since the operation GetAccountGrouping is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/GetAccountGrouping", ReplyAction="http://tempuri.org/IManagerSvc/GetAccountGroupingResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/GetAccountGroupingErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetAccountGroupingResponse GetAccountGrouping(GetAccountGroupingRequest request);
        
        // CODEGEN: Generating message contract since the operation GetEventMessagesCount is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/GetEventMessagesCount", ReplyAction="http://tempuri.org/IManagerSvc/GetEventMessagesCountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/GetEventMessagesCountErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetEventMessagesCountResponse GetEventMessagesCount(GetEventMessagesCountRequest request);
        
        // CODEGEN: Generating message contract since the operation ListClinicsCount is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/ListClinicsCount", ReplyAction="http://tempuri.org/IManagerSvc/ListClinicsCountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/ListClinicsCountErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        ListClinicsCountResponse ListClinicsCount(ListClinicsCountRequest request);

        // CODEGEN: Generating message contract since the operation UpdateSpecialOpeningHours is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/UpdateSpecialOpeningHours", ReplyAction="http://tempuri.org/IManagerSvc/UpdateSpecialOpeningHoursResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/UpdateSpecialOpeningHoursErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        UpdateSpecialOpeningHoursResponse UpdateSpecialOpeningHours(UpdateSpecialOpeningHoursRequest request);
        
        // CODEGEN: Generating message contract since the operation ListCalendarOpeningHours is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/ListCalendarOpeningHours", ReplyAction="http://tempuri.org/IManagerSvc/ListCalendarOpeningHoursResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/ListCalendarOpeningHoursErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        ListCalendarOpeningHoursResponse ListCalendarOpeningHours(ListCalendarOpeningHoursRequest request);

        // CODEGEN: Generating message contract since the operation DeleteEstablishment is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagerSvc/DeleteEstablishment", ReplyAction="http://tempuri.org/IManagerSvc/DeleteEstablishmentResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/IManagerSvc/DeleteEstablishmentErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        DeleteEstablishmentResponse DeleteEstablishment(DeleteEstablishmentRequest request);
    }
}
