namespace Infrastructure.DataContract.TorsaTro.Proxy.Manager {


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ManagerSvcClient : System.ServiceModel.ClientBase<IManagerSvc>, IManagerSvc, ITorsaTroManagerChannel, ITorsaTroChannel {
        
        public ManagerSvcClient() {
        }
        
        public ManagerSvcClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ManagerSvcClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ManagerSvcClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ManagerSvcClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ResetUserAccountResponse IManagerSvc.ResetUserAccount(ResetUserAccountRequest request) {
            return base.Channel.ResetUserAccount(request);
        }
        
        public string ResetUserAccount(ref UserToken UserToken, string Username, bool SendPasswordByEmail) {
            ResetUserAccountRequest inValue = new ResetUserAccountRequest();
            inValue.UserToken = UserToken;
            inValue.Username = Username;
            inValue.SendPasswordByEmail = SendPasswordByEmail;
            ResetUserAccountResponse retVal = ((IManagerSvc)(this)).ResetUserAccount(inValue);
            UserToken = retVal.UserToken;
            return retVal.Password;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UnlockUserAccountResponse IManagerSvc.UnlockUserAccount(UnlockUserAccountRequest request) {
            return base.Channel.UnlockUserAccount(request);
        }
        
        public void UnlockUserAccount(ref UserToken UserToken, string Username) {
            UnlockUserAccountRequest inValue = new UnlockUserAccountRequest();
            inValue.UserToken = UserToken;
            inValue.Username = Username;
            UnlockUserAccountResponse retVal = ((IManagerSvc)(this)).UnlockUserAccount(inValue);
            UserToken = retVal.UserToken;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddPharmacyResponse IManagerSvc.AddPharmacy(AddPharmacyRequest request) {
            return base.Channel.AddPharmacy(request);
        }
        
        public void AddPharmacy(ref UserToken UserToken, Pharmacy Pharmacy, string MainPharmacyContractNumber, eTimeZone PharmacyTimeZone, ePMS PharmacyPMS, bool DemoPharmacy) {
            AddPharmacyRequest inValue = new AddPharmacyRequest();
            inValue.UserToken = UserToken;
            inValue.Pharmacy = Pharmacy;
            inValue.MainPharmacyContractNumber = MainPharmacyContractNumber;
            inValue.PharmacyTimeZone = PharmacyTimeZone;
            inValue.PharmacyPMS = PharmacyPMS;
            inValue.DemoPharmacy = DemoPharmacy;
            AddPharmacyResponse retVal = ((IManagerSvc)(this)).AddPharmacy(inValue);
            UserToken = retVal.UserToken;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdatePharmacyResponse IManagerSvc.UpdatePharmacy(UpdatePharmacyRequest request) {
            return base.Channel.UpdatePharmacy(request);
        }
        
        public void UpdatePharmacy(ref UserToken UserToken, Pharmacy Pharmacy, string MainPharmacyContractNumber, eTimeZone PharmacyTimeZone, ePMS PharmacyPMS, bool DemoPharmacy) {
            UpdatePharmacyRequest inValue = new UpdatePharmacyRequest();
            inValue.UserToken = UserToken;
            inValue.Pharmacy = Pharmacy;
            inValue.MainPharmacyContractNumber = MainPharmacyContractNumber;
            inValue.PharmacyTimeZone = PharmacyTimeZone;
            inValue.PharmacyPMS = PharmacyPMS;
            inValue.DemoPharmacy = DemoPharmacy;
            UpdatePharmacyResponse retVal = ((IManagerSvc)(this)).UpdatePharmacy(inValue);
            UserToken = retVal.UserToken;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ActivatePharmacyResponse IManagerSvc.ActivatePharmacy(ActivatePharmacyRequest request) {
            return base.Channel.ActivatePharmacy(request);
        }
        
        public void ActivatePharmacy(ref UserToken UserToken, string PharmacyContractNumber, string ActivationKey) {
            ActivatePharmacyRequest inValue = new ActivatePharmacyRequest();
            inValue.UserToken = UserToken;
            inValue.PharmacyContractNumber = PharmacyContractNumber;
            inValue.ActivationKey = ActivationKey;
            ActivatePharmacyResponse retVal = ((IManagerSvc)(this)).ActivatePharmacy(inValue);
            UserToken = retVal.UserToken;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DeactivatePharmacyResponse IManagerSvc.DeactivatePharmacy(DeactivatePharmacyRequest request) {
            return base.Channel.DeactivatePharmacy(request);
        }
        
        public void DeactivatePharmacy(ref UserToken UserToken, string PharmacyContractNumber) {
            DeactivatePharmacyRequest inValue = new DeactivatePharmacyRequest();
            inValue.UserToken = UserToken;
            inValue.PharmacyContractNumber = PharmacyContractNumber;
            DeactivatePharmacyResponse retVal = ((IManagerSvc)(this)).DeactivatePharmacy(inValue);
            UserToken = retVal.UserToken;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetUserAccountsResponse IManagerSvc.GetUserAccounts(GetUserAccountsRequest request) {
            return base.Channel.GetUserAccounts(request);
        }
        
        public UserAccounts GetUserAccounts(ref UserToken UserToken, UserAccountsAssignmentStatus AssignmentStatus, eGroup[] GroupId, string ParentUserName, SearchElement[] SearchCriteria, Paging Paging, UserAccountExtendedInfoCode UserAccountExtendedInfo, OrderValues OrderValues) {
            GetUserAccountsRequest inValue = new GetUserAccountsRequest();
            inValue.UserToken = UserToken;
            inValue.AssignmentStatus = AssignmentStatus;
            inValue.GroupId = GroupId;
            inValue.ParentUserName = ParentUserName;
            inValue.SearchCriteria = SearchCriteria;
            inValue.Paging = Paging;
            inValue.UserAccountExtendedInfo = UserAccountExtendedInfo;
            inValue.OrderValues = OrderValues;
            GetUserAccountsResponse retVal = ((IManagerSvc)(this)).GetUserAccounts(inValue);
            UserToken = retVal.UserToken;
            return retVal.Accounts;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetUserAccountsCountResponse IManagerSvc.GetUserAccountsCount(GetUserAccountsCountRequest request) {
            return base.Channel.GetUserAccountsCount(request);
        }
        
        public int GetUserAccountsCount(ref UserToken UserToken, UserAccountsAssignmentStatus AssignmentStatus, eGroup[] GroupId, string ParentUserName, SearchElement[] SearchCriteria) {
            GetUserAccountsCountRequest inValue = new GetUserAccountsCountRequest();
            inValue.UserToken = UserToken;
            inValue.AssignmentStatus = AssignmentStatus;
            inValue.GroupId = GroupId;
            inValue.ParentUserName = ParentUserName;
            inValue.SearchCriteria = SearchCriteria;
            GetUserAccountsCountResponse retVal = ((IManagerSvc)(this)).GetUserAccountsCount(inValue);
            UserToken = retVal.UserToken;
            return retVal.Count;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAgentsResponse IManagerSvc.GetAgents(GetAgentsRequest request) {
            return base.Channel.GetAgents(request);
        }
        
        public Agents GetAgents(ref UserToken UserToken, string PharmacyContractNumber, string UserName, bool LinkedPharmacies, Paging Paging, SearchValues SearchValues, OrderValues OrderValues, int AgentExtendedInfo) {
            GetAgentsRequest inValue = new GetAgentsRequest();
            inValue.UserToken = UserToken;
            inValue.PharmacyContractNumber = PharmacyContractNumber;
            inValue.UserName = UserName;
            inValue.LinkedPharmacies = LinkedPharmacies;
            inValue.Paging = Paging;
            inValue.SearchValues = SearchValues;
            inValue.OrderValues = OrderValues;
            inValue.AgentExtendedInfo = AgentExtendedInfo;
            GetAgentsResponse retVal = ((IManagerSvc)(this)).GetAgents(inValue);
            UserToken = retVal.UserToken;
            return retVal.Agents;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CreateUserAccountResponse IManagerSvc.CreateUserAccount(CreateUserAccountRequest request) {
            return base.Channel.CreateUserAccount(request);
        }
        
        public void CreateUserAccount(ref UserToken UserToken, eAccountType AccountType, string UserName, string Password, string FirstName, string LastName, string Email, string Comments, AccountPreference.eLanguagesSupported? Language) {
            CreateUserAccountRequest inValue = new CreateUserAccountRequest();
            inValue.UserToken = UserToken;
            inValue.AccountType = AccountType;
            inValue.UserName = UserName;
            inValue.Password = Password;
            inValue.FirstName = FirstName;
            inValue.LastName = LastName;
            inValue.Email = Email;
            inValue.Comments = Comments;
            inValue.Language = Language;
            CreateUserAccountResponse retVal = ((IManagerSvc)(this)).CreateUserAccount(inValue);
            UserToken = retVal.UserToken;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CreateFamilyManagerAccountResponse IManagerSvc.CreateFamilyManagerAccount(CreateFamilyManagerAccountRequest request) {
            return base.Channel.CreateFamilyManagerAccount(request);
        }
        
        public string CreateFamilyManagerAccount(string FirstName, string LastName, string Password, string Email, string Comments, AccountPreference.eLanguagesSupported? Language) {
            CreateFamilyManagerAccountRequest inValue = new CreateFamilyManagerAccountRequest();
            inValue.FirstName = FirstName;
            inValue.LastName = LastName;
            inValue.Password = Password;
            inValue.Email = Email;
            inValue.Comments = Comments;
            inValue.Language = Language;
            CreateFamilyManagerAccountResponse retVal = ((IManagerSvc)(this)).CreateFamilyManagerAccount(inValue);
            return retVal.UserName;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FamilyManagerAssignAcceptResponse IManagerSvc.FamilyManagerAssignAccept(FamilyManagerAssignAcceptRequest request) {
            return base.Channel.FamilyManagerAssignAccept(request);
        }
        
        public void FamilyManagerAssignAccept(ref UserToken UserToken, string RequestorUserName, string ConsentOID) {
            FamilyManagerAssignAcceptRequest inValue = new FamilyManagerAssignAcceptRequest();
            inValue.UserToken = UserToken;
            inValue.RequestorUserName = RequestorUserName;
            inValue.ConsentOID = ConsentOID;
            FamilyManagerAssignAcceptResponse retVal = ((IManagerSvc)(this)).FamilyManagerAssignAccept(inValue);
            UserToken = retVal.UserToken;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FamilyManagerAssignRequestResponse IManagerSvc.FamilyManagerAssignRequest(FamilyManagerAssignRequestRequest request) {
            return base.Channel.FamilyManagerAssignRequest(request);
        }
        
        public void FamilyManagerAssignRequest(ref UserToken UserToken, string GuestUserName, string GuestPassword, bool ConsentForGuest, string ConsentOID, string Description) {
            FamilyManagerAssignRequestRequest inValue = new FamilyManagerAssignRequestRequest();
            inValue.UserToken = UserToken;
            inValue.GuestUserName = GuestUserName;
            inValue.GuestPassword = GuestPassword;
            inValue.ConsentForGuest = ConsentForGuest;
            inValue.ConsentOID = ConsentOID;
            inValue.Description = Description;
            FamilyManagerAssignRequestResponse retVal = ((IManagerSvc)(this)).FamilyManagerAssignRequest(inValue);
            UserToken = retVal.UserToken;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DeleteFamilyManagerPatientAssociationResponse IManagerSvc.DeleteFamilyManagerPatientAssociation(DeleteFamilyManagerPatientAssociationRequest request) {
            return base.Channel.DeleteFamilyManagerPatientAssociation(request);
        }
        
        public void DeleteFamilyManagerPatientAssociation(ref UserToken UserToken, string Username, bool? SendNotification) {
            DeleteFamilyManagerPatientAssociationRequest inValue = new DeleteFamilyManagerPatientAssociationRequest();
            inValue.UserToken = UserToken;
            inValue.Username = Username;
            inValue.SendNotification = SendNotification;
            DeleteFamilyManagerPatientAssociationResponse retVal = ((IManagerSvc)(this)).DeleteFamilyManagerPatientAssociation(inValue);
            UserToken = retVal.UserToken;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetFamilyManagerRequestsResponse IManagerSvc.GetFamilyManagerRequests(GetFamilyManagerRequestsRequest request) {
            return base.Channel.GetFamilyManagerRequests(request);
        }
        
        public FamilyManagerPatientRequests GetFamilyManagerRequests(ref UserToken UserToken, eFamilyManagerAssignRequestState RequestsState) {
            GetFamilyManagerRequestsRequest inValue = new GetFamilyManagerRequestsRequest();
            inValue.UserToken = UserToken;
            inValue.RequestsState = RequestsState;
            GetFamilyManagerRequestsResponse retVal = ((IManagerSvc)(this)).GetFamilyManagerRequests(inValue);
            UserToken = retVal.UserToken;
            return retVal.FamilyManagerPatientRequests;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FamilyManagerAssignDeclineResponse IManagerSvc.FamilyManagerAssignDecline(FamilyManagerAssignDeclineRequest request) {
            return base.Channel.FamilyManagerAssignDecline(request);
        }
        
        public void FamilyManagerAssignDecline(ref UserToken UserToken, string RequestorUserName) {
            FamilyManagerAssignDeclineRequest inValue = new FamilyManagerAssignDeclineRequest();
            inValue.UserToken = UserToken;
            inValue.RequestorUserName = RequestorUserName;
            FamilyManagerAssignDeclineResponse retVal = ((IManagerSvc)(this)).FamilyManagerAssignDecline(inValue);
            UserToken = retVal.UserToken;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DeleteFamilyManagerAccountResponse IManagerSvc.DeleteFamilyManagerAccount(DeleteFamilyManagerAccountRequest request) {
            return base.Channel.DeleteFamilyManagerAccount(request);
        }
        
        public void DeleteFamilyManagerAccount(ref UserToken UserToken) {
            DeleteFamilyManagerAccountRequest inValue = new DeleteFamilyManagerAccountRequest();
            inValue.UserToken = UserToken;
            DeleteFamilyManagerAccountResponse retVal = ((IManagerSvc)(this)).DeleteFamilyManagerAccount(inValue);
            UserToken = retVal.UserToken;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DeleteUserAccountResponse IManagerSvc.DeleteUserAccount(DeleteUserAccountRequest request) {
            return base.Channel.DeleteUserAccount(request);
        }
        
        public void DeleteUserAccount(ref UserToken UserToken, string UserName) {
            DeleteUserAccountRequest inValue = new DeleteUserAccountRequest();
            inValue.UserToken = UserToken;
            inValue.UserName = UserName;
            DeleteUserAccountResponse retVal = ((IManagerSvc)(this)).DeleteUserAccount(inValue);
            UserToken = retVal.UserToken;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetListAgentsResponse IManagerSvc.GetListAgents(GetListAgentsRequest request) {
            return base.Channel.GetListAgents(request);
        }
        
        public ListAgents GetListAgents(ref UserToken UserToken, string UserName, FilterAgentState State) {
            GetListAgentsRequest inValue = new GetListAgentsRequest();
            inValue.UserToken = UserToken;
            inValue.UserName = UserName;
            inValue.State = State;
            GetListAgentsResponse retVal = ((IManagerSvc)(this)).GetListAgents(inValue);
            UserToken = retVal.UserToken;
            return retVal.ListAgents;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AssignUserAccountToAgentResponse IManagerSvc.AssignUserAccountToAgent(AssignUserAccountToAgentRequest request) {
            return base.Channel.AssignUserAccountToAgent(request);
        }
        
        public void AssignUserAccountToAgent(ref UserToken UserToken, string UserName, string AgentUsername, AssignUserAssignmentAction AssignmentAction) {
            AssignUserAccountToAgentRequest inValue = new AssignUserAccountToAgentRequest();
            inValue.UserToken = UserToken;
            inValue.UserName = UserName;
            inValue.AgentUsername = AgentUsername;
            inValue.AssignmentAction = AssignmentAction;
            AssignUserAccountToAgentResponse retVal = ((IManagerSvc)(this)).AssignUserAccountToAgent(inValue);
            UserToken = retVal.UserToken;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateUserAccountResponse IManagerSvc.UpdateUserAccount(UpdateUserAccountRequest request) {
            return base.Channel.UpdateUserAccount(request);
        }
        
        public void UpdateUserAccount(ref UserToken UserToken, string UserName, eAccountState UserAccountState, string FirstName, string LastName, string Email, string Comments) {
            UpdateUserAccountRequest inValue = new UpdateUserAccountRequest();
            inValue.UserToken = UserToken;
            inValue.UserName = UserName;
            inValue.UserAccountState = UserAccountState;
            inValue.FirstName = FirstName;
            inValue.LastName = LastName;
            inValue.Email = Email;
            inValue.Comments = Comments;
            UpdateUserAccountResponse retVal = ((IManagerSvc)(this)).UpdateUserAccount(inValue);
            UserToken = retVal.UserToken;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCaregiversResponse IManagerSvc.GetCaregivers(GetCaregiversRequest request) {
            return base.Channel.GetCaregivers(request);
        }
        
        public UserAccounts GetCaregivers(ref UserToken UserToken, string PatientUserName) {
            GetCaregiversRequest inValue = new GetCaregiversRequest();
            inValue.UserToken = UserToken;
            inValue.PatientUserName = PatientUserName;
            GetCaregiversResponse retVal = ((IManagerSvc)(this)).GetCaregivers(inValue);
            UserToken = retVal.UserToken;
            return retVal.Accounts;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPatientOIDResponse IManagerSvc.GetPatientOID(GetPatientOIDRequest request) {
            return base.Channel.GetPatientOID(request);
        }
        
        public string GetPatientOID(ref UserToken UserToken, string PatientUserName) {
            GetPatientOIDRequest inValue = new GetPatientOIDRequest();
            inValue.UserToken = UserToken;
            inValue.PatientUserName = PatientUserName;
            GetPatientOIDResponse retVal = ((IManagerSvc)(this)).GetPatientOID(inValue);
            UserToken = retVal.UserToken;
            return retVal.PatientOID;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AssignPatientResponse IManagerSvc.AssignPatientToCaregiver(AssignPatientRequest request) {
            return base.Channel.AssignPatientToCaregiver(request);
        }
        
        public void AssignPatientToCaregiver(ref UserToken UserToken, string PatientUserName, string CaregiverUserName, AssignUserAssignmentAction AssignmentAction) {
            AssignPatientRequest inValue = new AssignPatientRequest();
            inValue.UserToken = UserToken;
            inValue.PatientUserName = PatientUserName;
            inValue.CaregiverUserName = CaregiverUserName;
            inValue.AssignmentAction = AssignmentAction;
            AssignPatientResponse retVal = ((IManagerSvc)(this)).AssignPatientToCaregiver(inValue);
            UserToken = retVal.UserToken;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AssignFacilityResponse IManagerSvc.AssignFacilityToCaregiver(AssignFacilityRequest request) {
            return base.Channel.AssignFacilityToCaregiver(request);
        }
        
        public void AssignFacilityToCaregiver(ref UserToken UserToken, string FacilityOID, string CaregiverUserName, AssignUserAssignmentAction AssignmentAction) {
            AssignFacilityRequest inValue = new AssignFacilityRequest();
            inValue.UserToken = UserToken;
            inValue.FacilityOID = FacilityOID;
            inValue.CaregiverUserName = CaregiverUserName;
            inValue.AssignmentAction = AssignmentAction;
            AssignFacilityResponse retVal = ((IManagerSvc)(this)).AssignFacilityToCaregiver(inValue);
            UserToken = retVal.UserToken;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAssignedPatientsResponse IManagerSvc.GetAssignedPatients(GetAssignedPatientsRequest request) {
            return base.Channel.GetAssignedPatients(request);
        }
        
        public Patients GetAssignedPatients(ref UserToken UserToken, ePatientExtendedInfo ExtendedInfo, string ParentUsername, Paging Paging, SearchElement[] SearchCriteria) {
            GetAssignedPatientsRequest inValue = new GetAssignedPatientsRequest();
            inValue.UserToken = UserToken;
            inValue.ExtendedInfo = ExtendedInfo;
            inValue.ParentUsername = ParentUsername;
            inValue.Paging = Paging;
            inValue.SearchCriteria = SearchCriteria;
            GetAssignedPatientsResponse retVal = ((IManagerSvc)(this)).GetAssignedPatients(inValue);
            UserToken = retVal.UserToken;
            return retVal.Patients;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAssignedPatientsCountResponse IManagerSvc.GetAssignedPatientsCount(GetAssignedPatientsCountRequest request) {
            return base.Channel.GetAssignedPatientsCount(request);
        }
        
        public int GetAssignedPatientsCount(ref UserToken UserToken, string ParentUsername, SearchElement[] SearchCriteria) {
            GetAssignedPatientsCountRequest inValue = new GetAssignedPatientsCountRequest();
            inValue.UserToken = UserToken;
            inValue.ParentUsername = ParentUsername;
            inValue.SearchCriteria = SearchCriteria;
            GetAssignedPatientsCountResponse retVal = ((IManagerSvc)(this)).GetAssignedPatientsCount(inValue);
            UserToken = retVal.UserToken;
            return retVal.Count;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetFamilyManagersResponse IManagerSvc.GetFamilyManagers(GetFamilyManagersRequest request) {
            return base.Channel.GetFamilyManagers(request);
        }
        
        public UserAccounts GetFamilyManagers(ref UserToken UserToken, string PatientUserName) {
            GetFamilyManagersRequest inValue = new GetFamilyManagersRequest();
            inValue.UserToken = UserToken;
            inValue.PatientUserName = PatientUserName;
            GetFamilyManagersResponse retVal = ((IManagerSvc)(this)).GetFamilyManagers(inValue);
            UserToken = retVal.UserToken;
            return retVal.Accounts;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetEventMessagesResponse IManagerSvc.GetEventMessages(GetEventMessagesRequest request) {
            return base.Channel.GetEventMessages(request);
        }
        
        public GetEventMessages GetEventMessages(ref UserToken UserToken, eEventMessageType MessageType, eEventMessageState MessageState, System.Nullable<System.DateTime> DateFrom, System.Nullable<System.DateTime> DateTo, string UserName, OrderValues OrderValues, Paging Paging, int EventMessageExtendedInfo) {
            GetEventMessagesRequest inValue = new GetEventMessagesRequest();
            inValue.UserToken = UserToken;
            inValue.MessageType = MessageType;
            inValue.MessageState = MessageState;
            inValue.DateFrom = DateFrom;
            inValue.DateTo = DateTo;
            inValue.UserName = UserName;
            inValue.OrderValues = OrderValues;
            inValue.Paging = Paging;
            inValue.EventMessageExtendedInfo = EventMessageExtendedInfo;
            GetEventMessagesResponse retVal = ((IManagerSvc)(this)).GetEventMessages(inValue);
            UserToken = retVal.UserToken;
            return retVal.GetEventMessages;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateHierarchicalParameterResponse IManagerSvc.UpdateHierarchicalParameter(UpdateHierarchicalParameterRequest request) {
            return base.Channel.UpdateHierarchicalParameter(request);
        }
        
        public void UpdateHierarchicalParameter(ref UserToken UserToken, HierarchicalTarget Target, PharmacyParameterValue UpdatePharmacyParameter) {
            UpdateHierarchicalParameterRequest inValue = new UpdateHierarchicalParameterRequest();
            inValue.UserToken = UserToken;
            inValue.Target = Target;
            inValue.UpdatePharmacyParameter = UpdatePharmacyParameter;
            UpdateHierarchicalParameterResponse retVal = ((IManagerSvc)(this)).UpdateHierarchicalParameter(inValue);
            UserToken = retVal.UserToken;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ManagerAssignAccountRequestResponse IManagerSvc.ManagerAssignAccountRequest(ManagerAssignAccountRequestRequest request) {
            return base.Channel.ManagerAssignAccountRequest(request);
        }
        
        public void ManagerAssignAccountRequest(ref UserToken UserToken, string GuestUserName, string GuestPassword, bool ConsentForGuest, string ConsentOID, string Description) {
            ManagerAssignAccountRequestRequest inValue = new ManagerAssignAccountRequestRequest();
            inValue.UserToken = UserToken;
            inValue.GuestUserName = GuestUserName;
            inValue.GuestPassword = GuestPassword;
            inValue.ConsentForGuest = ConsentForGuest;
            inValue.ConsentOID = ConsentOID;
            inValue.Description = Description;
            ManagerAssignAccountRequestResponse retVal = ((IManagerSvc)(this)).ManagerAssignAccountRequest(inValue);
            UserToken = retVal.UserToken;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AccountAssignManagerRequestResponse IManagerSvc.AccountAssignManagerRequest(AccountAssignManagerRequestRequest request) {
            return base.Channel.AccountAssignManagerRequest(request);
        }
        
        public void AccountAssignManagerRequest(ref UserToken UserToken, string GuestUserName, string GuestPassword, bool ConsentForGuest, string ConsentOID, string Description) {
            AccountAssignManagerRequestRequest inValue = new AccountAssignManagerRequestRequest();
            inValue.UserToken = UserToken;
            inValue.GuestUserName = GuestUserName;
            inValue.GuestPassword = GuestPassword;
            inValue.ConsentForGuest = ConsentForGuest;
            inValue.ConsentOID = ConsentOID;
            inValue.Description = Description;
            AccountAssignManagerRequestResponse retVal = ((IManagerSvc)(this)).AccountAssignManagerRequest(inValue);
            UserToken = retVal.UserToken;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetManagerRequestsResponse IManagerSvc.GetManagerRequests(GetManagerRequestsRequest request) {
            return base.Channel.GetManagerRequests(request);
        }
        
        public FamilyManagerPatientRequests GetManagerRequests(ref UserToken UserToken, eFamilyManagerAssignRequestState RequestsState) {
            GetManagerRequestsRequest inValue = new GetManagerRequestsRequest();
            inValue.UserToken = UserToken;
            inValue.RequestsState = RequestsState;
            GetManagerRequestsResponse retVal = ((IManagerSvc)(this)).GetManagerRequests(inValue);
            UserToken = retVal.UserToken;
            return retVal.FamilyManagerPatientRequests;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DeleteAccountAssociationResponse IManagerSvc.DeleteAccountAssociation(DeleteAccountAssociationRequest request) {
            return base.Channel.DeleteAccountAssociation(request);
        }
        
        public void DeleteAccountAssociation(ref UserToken UserToken, string ManagerUsername, string ManagedUsername, bool? SendNotification) {
            DeleteAccountAssociationRequest inValue = new DeleteAccountAssociationRequest();
            inValue.UserToken = UserToken;
            inValue.ManagerUsername = ManagerUsername;
            inValue.ManagedUsername = ManagedUsername;
            inValue.SendNotification = SendNotification;
            DeleteAccountAssociationResponse retVal = ((IManagerSvc)(this)).DeleteAccountAssociation(inValue);
            UserToken = retVal.UserToken;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPharmacyFacilitiesResponse IManagerSvc.GetPharmacyFacilities(GetPharmacyFacilitiesRequest request) {
            return base.Channel.GetPharmacyFacilities(request);
        }
        
        public FacilitiesAssigned GetPharmacyFacilities(ref UserToken UserToken, string ContractNumber, string ParentUsername, FacilityAssignmentStatus FacilityAssignmentStatus, Paging Paging) {
            GetPharmacyFacilitiesRequest inValue = new GetPharmacyFacilitiesRequest();
            inValue.UserToken = UserToken;
            inValue.ContractNumber = ContractNumber;
            inValue.ParentUsername = ParentUsername;
            inValue.FacilityAssignmentStatus = FacilityAssignmentStatus;
            inValue.Paging = Paging;
            GetPharmacyFacilitiesResponse retVal = ((IManagerSvc)(this)).GetPharmacyFacilities(inValue);
            UserToken = retVal.UserToken;
            return retVal.FacilitiesAssigned;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPharmacyFacilitiesCountResponse IManagerSvc.GetPharmacyFacilitiesCount(GetPharmacyFacilitiesCountRequest request) {
            return base.Channel.GetPharmacyFacilitiesCount(request);
        }
        
        public int GetPharmacyFacilitiesCount(ref UserToken UserToken, string ContractNumber, string ParentUsername, FacilityAssignmentStatus FacilityAssignmentStatus) {
            GetPharmacyFacilitiesCountRequest inValue = new GetPharmacyFacilitiesCountRequest();
            inValue.UserToken = UserToken;
            inValue.ContractNumber = ContractNumber;
            inValue.ParentUsername = ParentUsername;
            inValue.FacilityAssignmentStatus = FacilityAssignmentStatus;
            GetPharmacyFacilitiesCountResponse retVal = ((IManagerSvc)(this)).GetPharmacyFacilitiesCount(inValue);
            UserToken = retVal.UserToken;
            return retVal.Count;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetListPatientsResponse IManagerSvc.GetListPatients(GetListPatientsRequest request) {
            return base.Channel.GetListPatients(request);
        }
        
        public PatientsAssigned GetListPatients(ref UserToken UserToken, string ContractNumber, string ParentUsername, ePatientExtendedInfo ExtendedInfo, SearchElement[] SearchCriteria, Paging Paging) {
            GetListPatientsRequest inValue = new GetListPatientsRequest();
            inValue.UserToken = UserToken;
            inValue.ContractNumber = ContractNumber;
            inValue.ParentUsername = ParentUsername;
            inValue.ExtendedInfo = ExtendedInfo;
            inValue.SearchCriteria = SearchCriteria;
            inValue.Paging = Paging;
            GetListPatientsResponse retVal = ((IManagerSvc)(this)).GetListPatients(inValue);
            UserToken = retVal.UserToken;
            return retVal.PatientsAssigned;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetHierarchicalParametersResponse IManagerSvc.GetHierarchicalParameters(GetHierarchicalParametersRequest request) {
            return base.Channel.GetHierarchicalParameters(request);
        }
        
        public PharmacyParametersValue GetHierarchicalParameters(ref UserToken UserToken, HierarchicalTarget Target, FilterParameters FilterParameters, eParametersExtendedInfo ParametersExtendedInfo) {
            GetHierarchicalParametersRequest inValue = new GetHierarchicalParametersRequest();
            inValue.UserToken = UserToken;
            inValue.Target = Target;
            inValue.FilterParameters = FilterParameters;
            inValue.ParametersExtendedInfo = ParametersExtendedInfo;
            GetHierarchicalParametersResponse retVal = ((IManagerSvc)(this)).GetHierarchicalParameters(inValue);
            UserToken = retVal.UserToken;
            return retVal.PharmacyParametersValue;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetParametersPermissionResponse IManagerSvc.GetParametersPermission(GetParametersPermissionRequest request) {
            return base.Channel.GetParametersPermission(request);
        }
        
        public ParametersPermission GetParametersPermission(ref UserToken UserToken, eGroup PermissionGroup, ePermissionExtendedInfo PermissionExtendedInfo) {
            GetParametersPermissionRequest inValue = new GetParametersPermissionRequest();
            inValue.UserToken = UserToken;
            inValue.PermissionGroup = PermissionGroup;
            inValue.PermissionExtendedInfo = PermissionExtendedInfo;
            GetParametersPermissionResponse retVal = ((IManagerSvc)(this)).GetParametersPermission(inValue);
            UserToken = retVal.UserToken;
            return retVal.ParametersPermission;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateParameterPermissionResponse IManagerSvc.UpdateParameterPermission(UpdateParameterPermissionRequest request) {
            return base.Channel.UpdateParameterPermission(request);
        }
        
        public void UpdateParameterPermission(ref UserToken UserToken, UpdateParameterPermission UpdateValue) {
            UpdateParameterPermissionRequest inValue = new UpdateParameterPermissionRequest();
            inValue.UserToken = UserToken;
            inValue.UpdateValue = UpdateValue;
            UpdateParameterPermissionResponse retVal = ((IManagerSvc)(this)).UpdateParameterPermission(inValue);
            UserToken = retVal.UserToken;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddRegionResponse IManagerSvc.AddRegion(AddRegionRequest request) {
            return base.Channel.AddRegion(request);
        }
        
        public string AddRegion(ref UserToken UserToken, Region Region) {
            AddRegionRequest inValue = new AddRegionRequest();
            inValue.UserToken = UserToken;
            inValue.Region = Region;
            AddRegionResponse retVal = ((IManagerSvc)(this)).AddRegion(inValue);
            UserToken = retVal.UserToken;
            return retVal.OID;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateRegionResponse IManagerSvc.UpdateRegion(UpdateRegionRequest request) {
            return base.Channel.UpdateRegion(request);
        }
        
        public void UpdateRegion(ref UserToken UserToken, Region Region) {
            UpdateRegionRequest inValue = new UpdateRegionRequest();
            inValue.UserToken = UserToken;
            inValue.Region = Region;
            UpdateRegionResponse retVal = ((IManagerSvc)(this)).UpdateRegion(inValue);
            UserToken = retVal.UserToken;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DeleteRegionResponse IManagerSvc.DeleteRegion(DeleteRegionRequest request) {
            return base.Channel.DeleteRegion(request);
        }
        
        public void DeleteRegion(ref UserToken UserToken, string OID) {
            DeleteRegionRequest inValue = new DeleteRegionRequest();
            inValue.UserToken = UserToken;
            inValue.OID = OID;
            DeleteRegionResponse retVal = ((IManagerSvc)(this)).DeleteRegion(inValue);
            UserToken = retVal.UserToken;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetListRegionsResponse IManagerSvc.GetListRegions(GetListRegionsRequest request) {
            return base.Channel.GetListRegions(request);
        }
        
        public Regions GetListRegions(ref UserToken UserToken) {
            GetListRegionsRequest inValue = new GetListRegionsRequest();
            inValue.UserToken = UserToken;
            GetListRegionsResponse retVal = ((IManagerSvc)(this)).GetListRegions(inValue);
            UserToken = retVal.UserToken;
            return retVal.ListRegions;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetRegionResponse IManagerSvc.GetRegion(GetRegionRequest request) {
            return base.Channel.GetRegion(request);
        }
        
        public Region GetRegion(ref UserToken UserToken, string OID) {
            GetRegionRequest inValue = new GetRegionRequest();
            inValue.UserToken = UserToken;
            inValue.OID = OID;
            GetRegionResponse retVal = ((IManagerSvc)(this)).GetRegion(inValue);
            UserToken = retVal.UserToken;
            return retVal.Region;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AssignPharmacyRegionResponse IManagerSvc.AssignPharmacyRegion(AssignPharmacyRegionRequest request) {
            return base.Channel.AssignPharmacyRegion(request);
        }
        
        public void AssignPharmacyRegion(ref UserToken UserToken, string ContractNumber, string RegionOID, AssignPharmacyRegionAssignmentAction PharmacyRegionAssignmentAction, bool ApplyParameters) {
            AssignPharmacyRegionRequest inValue = new AssignPharmacyRegionRequest();
            inValue.UserToken = UserToken;
            inValue.ContractNumber = ContractNumber;
            inValue.RegionOID = RegionOID;
            inValue.PharmacyRegionAssignmentAction = PharmacyRegionAssignmentAction;
            inValue.ApplyParameters = ApplyParameters;
            AssignPharmacyRegionResponse retVal = ((IManagerSvc)(this)).AssignPharmacyRegion(inValue);
            UserToken = retVal.UserToken;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPharmacyRegionAssignedResponse IManagerSvc.GetPharmacyRegionAssigned(GetPharmacyRegionAssignedRequest request) {
            return base.Channel.GetPharmacyRegionAssigned(request);
        }
        
        public AssignedPharmacies GetPharmacyRegionAssigned(ref UserToken UserToken, string RegionOID, PharmacySearchElement[] PharmacySearchCriteria, Paging Paging) {
            GetPharmacyRegionAssignedRequest inValue = new GetPharmacyRegionAssignedRequest();
            inValue.UserToken = UserToken;
            inValue.RegionOID = RegionOID;
            inValue.PharmacySearchCriteria = PharmacySearchCriteria;
            inValue.Paging = Paging;
            GetPharmacyRegionAssignedResponse retVal = ((IManagerSvc)(this)).GetPharmacyRegionAssigned(inValue);
            UserToken = retVal.UserToken;
            return retVal.AssignedPharmacies;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPharmacyRegionAssignedCountResponse IManagerSvc.GetPharmacyRegionAssignedCount(GetPharmacyRegionAssignedCountRequest request) {
            return base.Channel.GetPharmacyRegionAssignedCount(request);
        }
        
        public int GetPharmacyRegionAssignedCount(ref UserToken UserToken, string RegionOID, PharmacySearchElement[] PharmacySearchCriteria) {
            GetPharmacyRegionAssignedCountRequest inValue = new GetPharmacyRegionAssignedCountRequest();
            inValue.UserToken = UserToken;
            inValue.RegionOID = RegionOID;
            inValue.PharmacySearchCriteria = PharmacySearchCriteria;
            GetPharmacyRegionAssignedCountResponse retVal = ((IManagerSvc)(this)).GetPharmacyRegionAssignedCount(inValue);
            UserToken = retVal.UserToken;
            return retVal.Count;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CreateEventMessageResponse IManagerSvc.CreateEventMessage(CreateEventMessageRequest request) {
            return base.Channel.CreateEventMessage(request);
        }
        
        public void CreateEventMessage(ref UserToken UserToken, eEventMessageType EventMessageType, string PatientOID, string Email, long? RequestId) {
            CreateEventMessageRequest inValue = new CreateEventMessageRequest();
            inValue.UserToken = UserToken;
            inValue.EventMessageType = EventMessageType;
            inValue.PatientOID = PatientOID;
            inValue.Email = Email;
            inValue.RequestId = RequestId;
            CreateEventMessageResponse retVal = ((IManagerSvc)(this)).CreateEventMessage(inValue);
            UserToken = retVal.UserToken;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ActivateClinicResponse IManagerSvc.ActivateClinic(ActivateClinicRequest request) {
            return base.Channel.ActivateClinic(request);
        }
        
        public void ActivateClinic(ref UserToken UserToken, string OID, string ActivationKey) {
            ActivateClinicRequest inValue = new ActivateClinicRequest();
            inValue.UserToken = UserToken;
            inValue.OID = OID;
            inValue.ActivationKey = ActivationKey;
            ActivateClinicResponse retVal = ((IManagerSvc)(this)).ActivateClinic(inValue);
            UserToken = retVal.UserToken;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListPhysiciansResponse IManagerSvc.ListPhysicians(ListPhysiciansRequest request) {
            return base.Channel.ListPhysicians(request);
        }
        
        public Physicians ListPhysicians(ref UserToken UserToken, PhysicianSearchElement[] PhysicianSearchCriteria, Paging Paging, int PhysiciansExtendedInfoCode) {
            ListPhysiciansRequest inValue = new ListPhysiciansRequest();
            inValue.UserToken = UserToken;
            inValue.PhysicianSearchCriteria = PhysicianSearchCriteria;
            inValue.Paging = Paging;
            inValue.PhysiciansExtendedInfoCode = PhysiciansExtendedInfoCode;
            ListPhysiciansResponse retVal = ((IManagerSvc)(this)).ListPhysicians(inValue);
            UserToken = retVal.UserToken;
            return retVal.ActiveListPhysicians;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddClinicResponse IManagerSvc.AddClinic(AddClinicRequest request) {
            return base.Channel.AddClinic(request);
        }
        
        public string AddClinic(ref UserToken UserToken, Clinic Clinic) {
            AddClinicRequest inValue = new AddClinicRequest();
            inValue.UserToken = UserToken;
            inValue.Clinic = Clinic;
            AddClinicResponse retVal = ((IManagerSvc)(this)).AddClinic(inValue);
            UserToken = retVal.UserToken;
            return retVal.OID;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateClinicResponse IManagerSvc.UpdateClinic(UpdateClinicRequest request) {
            return base.Channel.UpdateClinic(request);
        }
        
        public void UpdateClinic(ref UserToken UserToken, Clinic Clinic) {
            UpdateClinicRequest inValue = new UpdateClinicRequest();
            inValue.UserToken = UserToken;
            inValue.Clinic = Clinic;
            UpdateClinicResponse retVal = ((IManagerSvc)(this)).UpdateClinic(inValue);
            UserToken = retVal.UserToken;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DeactivateClinicResponse IManagerSvc.DeactivateClinic(DeactivateClinicRequest request) {
            return base.Channel.DeactivateClinic(request);
        }
        
        public void DeactivateClinic(ref UserToken UserToken, string OID) {
            DeactivateClinicRequest inValue = new DeactivateClinicRequest();
            inValue.UserToken = UserToken;
            inValue.OID = OID;
            DeactivateClinicResponse retVal = ((IManagerSvc)(this)).DeactivateClinic(inValue);
            UserToken = retVal.UserToken;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListClinicsResponse IManagerSvc.ListClinics(ListClinicsRequest request) {
            return base.Channel.ListClinics(request);
        }
        
        public Clinics ListClinics(ref UserToken UserToken, SearchValues SearchValues, OrderValues OrderValues, Paging Paging) {
            ListClinicsRequest inValue = new ListClinicsRequest();
            inValue.UserToken = UserToken;
            inValue.SearchValues = SearchValues;
            inValue.OrderValues = OrderValues;
            inValue.Paging = Paging;
            ListClinicsResponse retVal = ((IManagerSvc)(this)).ListClinics(inValue);
            UserToken = retVal.UserToken;
            return retVal.Clinics;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetClinicResponse IManagerSvc.GetClinic(GetClinicRequest request) {
            return base.Channel.GetClinic(request);
        }
        
        public Clinic GetClinic(ref UserToken UserToken, string ClinicOID) {
            GetClinicRequest inValue = new GetClinicRequest();
            inValue.UserToken = UserToken;
            inValue.ClinicOID = ClinicOID;
            GetClinicResponse retVal = ((IManagerSvc)(this)).GetClinic(inValue);
            UserToken = retVal.UserToken;
            return retVal.Clinic;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetClinicPhysicianAssignedResponse IManagerSvc.GetClinicPhysicianAssigned(GetClinicPhysicianAssignedRequest request) {
            return base.Channel.GetClinicPhysicianAssigned(request);
        }
        
        public AssignedPhysicians GetClinicPhysicianAssigned(ref UserToken UserToken, string ClinicOID, PhysicianSearchElement[] PhysicianSearchCriteria, Paging Paging) {
            GetClinicPhysicianAssignedRequest inValue = new GetClinicPhysicianAssignedRequest();
            inValue.UserToken = UserToken;
            inValue.ClinicOID = ClinicOID;
            inValue.PhysicianSearchCriteria = PhysicianSearchCriteria;
            inValue.Paging = Paging;
            GetClinicPhysicianAssignedResponse retVal = ((IManagerSvc)(this)).GetClinicPhysicianAssigned(inValue);
            UserToken = retVal.UserToken;
            return retVal.AssignedPhysicians;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetClinicPhysicianAssignedCountResponse IManagerSvc.GetClinicPhysicianAssignedCount(GetClinicPhysicianAssignedCountRequest request) {
            return base.Channel.GetClinicPhysicianAssignedCount(request);
        }
        
        public int GetClinicPhysicianAssignedCount(ref UserToken UserToken, string ClinicOID, PhysicianSearchElement[] PhysicianSearchCriteria) {
            GetClinicPhysicianAssignedCountRequest inValue = new GetClinicPhysicianAssignedCountRequest();
            inValue.UserToken = UserToken;
            inValue.ClinicOID = ClinicOID;
            inValue.PhysicianSearchCriteria = PhysicianSearchCriteria;
            GetClinicPhysicianAssignedCountResponse retVal = ((IManagerSvc)(this)).GetClinicPhysicianAssignedCount(inValue);
            UserToken = retVal.UserToken;
            return retVal.Count;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAgentsCountResponse IManagerSvc.GetAgentsCount(GetAgentsCountRequest request) {
            return base.Channel.GetAgentsCount(request);
        }
        
        public int GetAgentsCount(ref UserToken UserToken, string PharmacyContractNumber, string UserName, bool LinkedPharmacies, SearchValues SearchValues) {
            GetAgentsCountRequest inValue = new GetAgentsCountRequest();
            inValue.UserToken = UserToken;
            inValue.PharmacyContractNumber = PharmacyContractNumber;
            inValue.UserName = UserName;
            inValue.LinkedPharmacies = LinkedPharmacies;
            inValue.SearchValues = SearchValues;
            GetAgentsCountResponse retVal = ((IManagerSvc)(this)).GetAgentsCount(inValue);
            UserToken = retVal.UserToken;
            return retVal.Count;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateContractNumberResponse IManagerSvc.UpdateContractNumber(UpdateContractNumberRequest request) {
            return base.Channel.UpdateContractNumber(request);
        }
        
        public void UpdateContractNumber(ref UserToken UserToken, string OldContractNumber, string NewContractNumber) {
            UpdateContractNumberRequest inValue = new UpdateContractNumberRequest();
            inValue.UserToken = UserToken;
            inValue.OldContractNumber = OldContractNumber;
            inValue.NewContractNumber = NewContractNumber;
            UpdateContractNumberResponse retVal = ((IManagerSvc)(this)).UpdateContractNumber(inValue);
            UserToken = retVal.UserToken;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAccountGroupingResponse IManagerSvc.GetAccountGrouping(GetAccountGroupingRequest request) {
            return base.Channel.GetAccountGrouping(request);
        }
        
        public FamilyManagerPatientRequests GetAccountGrouping(ref UserToken UserToken, string PatientUserName, out FamilyManagerPatientRequests Members) {
            GetAccountGroupingRequest inValue = new GetAccountGroupingRequest();
            inValue.UserToken = UserToken;
            inValue.PatientUserName = PatientUserName;
            GetAccountGroupingResponse retVal = ((IManagerSvc)(this)).GetAccountGrouping(inValue);
            UserToken = retVal.UserToken;
            Members = retVal.Members;
            return retVal.Managers;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetEventMessagesCountResponse IManagerSvc.GetEventMessagesCount(GetEventMessagesCountRequest request) {
            return base.Channel.GetEventMessagesCount(request);
        }
        
        public int GetEventMessagesCount(ref UserToken UserToken, eEventMessageType MessageType, eEventMessageState MessageState, System.Nullable<System.DateTime> DateFrom, System.Nullable<System.DateTime> DateTo, string UserName) {
            GetEventMessagesCountRequest inValue = new GetEventMessagesCountRequest();
            inValue.UserToken = UserToken;
            inValue.MessageType = MessageType;
            inValue.MessageState = MessageState;
            inValue.DateFrom = DateFrom;
            inValue.DateTo = DateTo;
            inValue.UserName = UserName;
            GetEventMessagesCountResponse retVal = ((IManagerSvc)(this)).GetEventMessagesCount(inValue);
            UserToken = retVal.UserToken;
            return retVal.Count;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListClinicsCountResponse IManagerSvc.ListClinicsCount(ListClinicsCountRequest request) {
            return base.Channel.ListClinicsCount(request);
        }
        
        public int ListClinicsCount(ref UserToken UserToken, SearchValues SearchValues) {
            ListClinicsCountRequest inValue = new ListClinicsCountRequest();
            inValue.UserToken = UserToken;
            inValue.SearchValues = SearchValues;
            ListClinicsCountResponse retVal = ((IManagerSvc)(this)).ListClinicsCount(inValue);
            UserToken = retVal.UserToken;
            return retVal.Count;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateSpecialOpeningHoursResponse IManagerSvc.UpdateSpecialOpeningHours(UpdateSpecialOpeningHoursRequest request) {
            return base.Channel.UpdateSpecialOpeningHours(request);
        }
        
        public void UpdateSpecialOpeningHours(ref UserToken UserToken, HierarchicalTarget Target, SpecialOpeningHour SpecialOpeningHour) {
            UpdateSpecialOpeningHoursRequest inValue = new UpdateSpecialOpeningHoursRequest();
            inValue.UserToken = UserToken;
            inValue.Target = Target;
            inValue.SpecialOpeningHour = SpecialOpeningHour;
            UpdateSpecialOpeningHoursResponse retVal = ((IManagerSvc)(this)).UpdateSpecialOpeningHours(inValue);
            UserToken = retVal.UserToken;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListCalendarOpeningHoursResponse IManagerSvc.ListCalendarOpeningHours(ListCalendarOpeningHoursRequest request) {
            return base.Channel.ListCalendarOpeningHours(request);
        }
        
        public CalendarOpeningHours ListCalendarOpeningHours(ref UserToken UserToken, HierarchicalTarget Target, DateFilter DateFilter) {
            ListCalendarOpeningHoursRequest inValue = new ListCalendarOpeningHoursRequest();
            inValue.UserToken = UserToken;
            inValue.Target = Target;
            inValue.DateFilter = DateFilter;
            ListCalendarOpeningHoursResponse retVal = ((IManagerSvc)(this)).ListCalendarOpeningHours(inValue);
            UserToken = retVal.UserToken;
            return retVal.CalendarOpeningHours;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DeleteEstablishmentResponse IManagerSvc.DeleteEstablishment(DeleteEstablishmentRequest request) {
            return base.Channel.DeleteEstablishment(request);
        }
        
        public void DeleteEstablishment(ref UserToken UserToken, HierarchicalTarget Target) {
            DeleteEstablishmentRequest inValue = new DeleteEstablishmentRequest();
            inValue.UserToken = UserToken;
            inValue.Target = Target;
            DeleteEstablishmentResponse retVal = ((IManagerSvc)(this)).DeleteEstablishment(inValue);
            UserToken = retVal.UserToken;
        }
        public Infrastructure.DataContract.Enum.TorsaTroModule Module => Infrastructure.DataContract.Enum.TorsaTroModule.Manager;
    }
}
