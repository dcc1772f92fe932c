namespace Infrastructure.DataContract.TorsaTro.Proxy.Operation
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class OperationSvcClient : System.ServiceModel.ClientBase<Infrastructure.DataContract.TorsaTro.Proxy.Operation.IOperationSvc>, Infrastructure.DataContract.TorsaTro.Proxy.Operation.IOperationSvc, ITorsaTroOperationChannel, ITorsaTroChannel
    {
        public OperationSvcClient()
        {
        }

        public OperationSvcClient(string endpointConfigurationName) :
            base(endpointConfigurationName)
        {
        }

        public OperationSvcClient(string endpointConfigurationName, string remoteAddress) :
            base(endpointConfigurationName, remoteAddress)
        {
        }

        public OperationSvcClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
            base(endpointConfigurationName, remoteAddress)
        {
        }

        public OperationSvcClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
            base(binding, remoteAddress)
        {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAutomatedRefillsByPatientOIDResponse IOperationSvc.GetAutomatedRefillsByPatientOID(GetAutomatedRefillsByPatientOidRequest request)
        {
            return base.Channel.GetAutomatedRefillsByPatientOID(request);
        }

        public AutomatedRefills GetAutomatedRefillsByPatientOID(ref UserToken UserToken, string PatientOid)
        {
            GetAutomatedRefillsByPatientOidRequest inValue = new GetAutomatedRefillsByPatientOidRequest();
            inValue.UserToken = UserToken;
            inValue.PatientOid = PatientOid;
            GetAutomatedRefillsByPatientOIDResponse retVal = ((IOperationSvc)(this)).GetAutomatedRefillsByPatientOID(inValue);
            UserToken = retVal.UserToken;
            return retVal.AutomatedRefills;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAutomatedRefillByOIDResponse IOperationSvc.GetAutomatedRefillByOID(GetAutomatedRefillByOIDRequest request)
        {
            return base.Channel.GetAutomatedRefillByOID(request);
        }

        public AutomatedRefill GetAutomatedRefillByOID(ref UserToken UserToken, string OID)
        {
            GetAutomatedRefillByOIDRequest inValue = new GetAutomatedRefillByOIDRequest();
            inValue.UserToken = UserToken;
            inValue.OID = OID;
            GetAutomatedRefillByOIDResponse retVal = ((IOperationSvc)(this)).GetAutomatedRefillByOID(inValue);
            UserToken = retVal.UserToken;
            return retVal.AutomatedRefill;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddAutomatedRefillResponse IOperationSvc.AddAutomatedRefill(AddAutomatedRefillRequest request)
        {
            return base.Channel.AddAutomatedRefill(request);
        }

        public string AddAutomatedRefill(ref UserToken UserToken, string PatientOID, RxNewRequest RxNewRequest, OperationalEvent OperationalEvent, out string OID)
        {
            AddAutomatedRefillRequest inValue = new AddAutomatedRefillRequest();
            inValue.UserToken = UserToken;
            inValue.PatientOID = PatientOID;
            inValue.RxNewRequest = RxNewRequest;
            inValue.OperationalEvent = OperationalEvent;
            AddAutomatedRefillResponse retVal = ((IOperationSvc)(this)).AddAutomatedRefill(inValue);
            UserToken = retVal.UserToken;
            OID = retVal.OID;
            return retVal.RequestOid;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateAutomatedRefillResponse IOperationSvc.UpdateAutomatedRefill(UpdateAutomatedRefillRequest request)
        {
            return base.Channel.UpdateAutomatedRefill(request);
        }

        public void UpdateAutomatedRefill(ref UserToken UserToken, string PatientOID, RxNewRequest RxNewRequest, OperationalEvent OperationalEvent)
        {
            UpdateAutomatedRefillRequest inValue = new UpdateAutomatedRefillRequest();
            inValue.UserToken = UserToken;
            inValue.PatientOID = PatientOID;
            inValue.RxNewRequest = RxNewRequest;
            inValue.OperationalEvent = OperationalEvent;
            UpdateAutomatedRefillResponse retVal = ((IOperationSvc)(this)).UpdateAutomatedRefill(inValue);
            UserToken = retVal.UserToken;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DeleteAutomatedRefillResponse IOperationSvc.DeleteAutomatedRefill(DeleteAutomatedRefillRequest request)
        {
            return base.Channel.DeleteAutomatedRefill(request);
        }

        public void DeleteAutomatedRefill(ref UserToken UserToken, string OID)
        {
            DeleteAutomatedRefillRequest inValue = new DeleteAutomatedRefillRequest();
            inValue.UserToken = UserToken;
            inValue.OID = OID;
            DeleteAutomatedRefillResponse retVal = ((IOperationSvc)(this)).DeleteAutomatedRefill(inValue);
            UserToken = retVal.UserToken;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetExpectedAutomatedRefillResponse IOperationSvc.GetExpectedAutomatedRefill(GetExpectedAutomatedRefillRequest request)
        {
            return base.Channel.GetExpectedAutomatedRefill(request);
        }

        public AutomatedRefillCalendars GetExpectedAutomatedRefill(ref UserToken UserToken, OperationalEvent OperationalEvent, string PharmacyContractNumber, string OriginalPrescriptionOID, eMedReleaseMode MedReleaseMode)
        {
            GetExpectedAutomatedRefillRequest inValue = new GetExpectedAutomatedRefillRequest();
            inValue.UserToken = UserToken;
            inValue.OperationalEvent = OperationalEvent;
            inValue.PharmacyContractNumber = PharmacyContractNumber;
            inValue.OriginalPrescriptionOID = OriginalPrescriptionOID;
            inValue.MedReleaseMode = MedReleaseMode;
            GetExpectedAutomatedRefillResponse retVal = ((IOperationSvc)(this)).GetExpectedAutomatedRefill(inValue);
            UserToken = retVal.UserToken;
            return retVal.AutomatedRefillCalendars;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetRefillRemindersByPatientOIDResponse IOperationSvc.GetRefillRemindersByPatientOID(GetRefillRemindersByPatientOIDRequest request)
        {
            return base.Channel.GetRefillRemindersByPatientOID(request);
        }

        public RefillReminders GetRefillRemindersByPatientOID(ref UserToken UserToken, string PatientOid)
        {
            GetRefillRemindersByPatientOIDRequest inValue = new GetRefillRemindersByPatientOIDRequest();
            inValue.UserToken = UserToken;
            inValue.PatientOid = PatientOid;
            GetRefillRemindersByPatientOIDResponse retVal = ((IOperationSvc)(this)).GetRefillRemindersByPatientOID(inValue);
            UserToken = retVal.UserToken;
            return retVal.RefillReminders;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetRefillReminderByOIDResponse IOperationSvc.GetRefillReminderByOID(GetRefillReminderByOIDRequest request)
        {
            return base.Channel.GetRefillReminderByOID(request);
        }

        public RefillReminder GetRefillReminderByOID(ref UserToken UserToken, string OID)
        {
            GetRefillReminderByOIDRequest inValue = new GetRefillReminderByOIDRequest();
            inValue.UserToken = UserToken;
            inValue.OID = OID;
            GetRefillReminderByOIDResponse retVal = ((IOperationSvc)(this)).GetRefillReminderByOID(inValue);
            UserToken = retVal.UserToken;
            return retVal.RefillReminder;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddRefillReminderResponse IOperationSvc.AddRefillReminder(AddRefillReminderRequest request)
        {
            return base.Channel.AddRefillReminder(request);
        }

        public string AddRefillReminder(ref UserToken UserToken, OperationalEvent OperationalEvent, string OriginalPrescriptionOID, string PatientOID, int BufferTimeHours, string MobilePhoneNumber, string Email)
        {
            AddRefillReminderRequest inValue = new AddRefillReminderRequest();
            inValue.UserToken = UserToken;
            inValue.OperationalEvent = OperationalEvent;
            inValue.OriginalPrescriptionOID = OriginalPrescriptionOID;
            inValue.PatientOID = PatientOID;
            inValue.BufferTimeHours = BufferTimeHours;
            inValue.MobilePhoneNumber = MobilePhoneNumber;
            inValue.Email = Email;
            AddRefillReminderResponse retVal = ((IOperationSvc)(this)).AddRefillReminder(inValue);
            UserToken = retVal.UserToken;
            return retVal.OID;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateRefillReminderResponse IOperationSvc.UpdateRefillReminder(UpdateRefillReminderRequest request)
        {
            return base.Channel.UpdateRefillReminder(request);
        }

        public void UpdateRefillReminder(ref UserToken UserToken, OperationalEvent OperationalEvent, string OriginalPrescriptionOID, int BufferTimeHours, string MobilePhoneNumber, string Email)
        {
            UpdateRefillReminderRequest inValue = new UpdateRefillReminderRequest();
            inValue.UserToken = UserToken;
            inValue.OperationalEvent = OperationalEvent;
            inValue.OriginalPrescriptionOID = OriginalPrescriptionOID;
            inValue.BufferTimeHours = BufferTimeHours;
            inValue.MobilePhoneNumber = MobilePhoneNumber;
            inValue.Email = Email;
            UpdateRefillReminderResponse retVal = ((IOperationSvc)(this)).UpdateRefillReminder(inValue);
            UserToken = retVal.UserToken;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DeleteRefillReminderResponse IOperationSvc.DeleteRefillReminder(DeleteRefillReminderRequest request)
        {
            return base.Channel.DeleteRefillReminder(request);
        }

        public void DeleteRefillReminder(ref UserToken UserToken, string OID)
        {
            DeleteRefillReminderRequest inValue = new DeleteRefillReminderRequest();
            inValue.UserToken = UserToken;
            inValue.OID = OID;
            DeleteRefillReminderResponse retVal = ((IOperationSvc)(this)).DeleteRefillReminder(inValue);
            UserToken = retVal.UserToken;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetExpectedRefillReminderResponse IOperationSvc.GetExpectedRefillReminder(GetExpectedRefillReminderRequest request)
        {
            return base.Channel.GetExpectedRefillReminder(request);
        }

        public RefillReminderCalendars GetExpectedRefillReminder(ref UserToken UserToken, OperationalEvent OperationalEvent, string PharmacyContractNumber, string OriginalPrescriptionOID)
        {
            GetExpectedRefillReminderRequest inValue = new GetExpectedRefillReminderRequest();
            inValue.UserToken = UserToken;
            inValue.OperationalEvent = OperationalEvent;
            inValue.PharmacyContractNumber = PharmacyContractNumber;
            inValue.OriginalPrescriptionOID = OriginalPrescriptionOID;
            GetExpectedRefillReminderResponse retVal = ((IOperationSvc)(this)).GetExpectedRefillReminder(inValue);
            UserToken = retVal.UserToken;
            return retVal.RefillReminderCalendars;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetPatientRefillReminderResponse IOperationSvc.SetPatientRefillReminder(SetPatientRefillReminderRequest request)
        {
            return base.Channel.SetPatientRefillReminder(request);
        }

        public void SetPatientRefillReminder(ref UserToken UserToken, string PatientOID, PatientRefillReminder PatientRefillReminder)
        {
            SetPatientRefillReminderRequest inValue = new SetPatientRefillReminderRequest();
            inValue.UserToken = UserToken;
            inValue.PatientOID = PatientOID;
            inValue.PatientRefillReminder = PatientRefillReminder;
            SetPatientRefillReminderResponse retVal = ((IOperationSvc)(this)).SetPatientRefillReminder(inValue);
            UserToken = retVal.UserToken;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPatientRefillReminderResponse IOperationSvc.GetPatientRefillReminder(GetPatientRefillReminderRequest request)
        {
            return base.Channel.GetPatientRefillReminder(request);
        }

        public PatientRefillReminder GetPatientRefillReminder(ref UserToken UserToken, string PatientOID)
        {
            GetPatientRefillReminderRequest inValue = new GetPatientRefillReminderRequest();
            inValue.UserToken = UserToken;
            inValue.PatientOID = PatientOID;
            GetPatientRefillReminderResponse retVal = ((IOperationSvc)(this)).GetPatientRefillReminder(inValue);
            UserToken = retVal.UserToken;
            return retVal.PatientRefillReminder;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetPrescriptionRefillReminderResponse IOperationSvc.SetPrescriptionRefillReminder(SetPrescriptionRefillReminderRequest request)
        {
            return base.Channel.SetPrescriptionRefillReminder(request);
        }

        public void SetPrescriptionRefillReminder(ref UserToken UserToken, string OriginalPrescriptionOID, bool Exclude)
        {
            SetPrescriptionRefillReminderRequest inValue = new SetPrescriptionRefillReminderRequest();
            inValue.UserToken = UserToken;
            inValue.OriginalPrescriptionOID = OriginalPrescriptionOID;
            inValue.Exclude = Exclude;
            SetPrescriptionRefillReminderResponse retVal = ((IOperationSvc)(this)).SetPrescriptionRefillReminder(inValue);
            UserToken = retVal.UserToken;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PostponePatientRefillReminderResponse IOperationSvc.PostponePatientRefillReminder(PostponePatientRefillReminderRequest request)
        {
            return base.Channel.PostponePatientRefillReminder(request);
        }

        public void PostponePatientRefillReminder(string PostponeKey, byte PostponeNbDays)
        {
            PostponePatientRefillReminderRequest inValue = new PostponePatientRefillReminderRequest();
            inValue.PostponeKey = PostponeKey;
            inValue.PostponeNbDays = PostponeNbDays;
            PostponePatientRefillReminderResponse retVal = ((IOperationSvc)(this)).PostponePatientRefillReminder(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DeclinePreAuthorizationResponse IOperationSvc.DeclinePreAuthorization(DeclinePreAuthorizationRequest request)
        {
            return base.Channel.DeclinePreAuthorization(request);
        }

        public void DeclinePreAuthorization(ref UserToken UserToken, PreAuthorizationPatient PreAuthorizationPatient)
        {
            DeclinePreAuthorizationRequest inValue = new DeclinePreAuthorizationRequest();
            inValue.UserToken = UserToken;
            inValue.PreAuthorizationPatient = PreAuthorizationPatient;
            DeclinePreAuthorizationResponse retVal = ((IOperationSvc)(this)).DeclinePreAuthorization(inValue);
            UserToken = retVal.UserToken;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddPreAuthorizationResponse IOperationSvc.AddPreAuthorization(AddPreAuthorizationRequest request)
        {
            return base.Channel.AddPreAuthorization(request);
        }

        public void AddPreAuthorization(ref UserToken UserToken, PreAuthorizationPatient PreAuthorizationPatient, PreAuthorizationPrescriptions PreAuthorizationPrescriptions, OperationalEvent OperationalEvent, Pharmacy Pharmacy)
        {
            AddPreAuthorizationRequest inValue = new AddPreAuthorizationRequest();
            inValue.UserToken = UserToken;
            inValue.PreAuthorizationPatient = PreAuthorizationPatient;
            inValue.PreAuthorizationPrescriptions = PreAuthorizationPrescriptions;
            inValue.OperationalEvent = OperationalEvent;
            inValue.Pharmacy = Pharmacy;
            AddPreAuthorizationResponse retVal = ((IOperationSvc)(this)).AddPreAuthorization(inValue);
            UserToken = retVal.UserToken;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPreAuthorizationResponse IOperationSvc.GetPreAuthorization(GetPreAuthorizationRequest request)
        {
            return base.Channel.GetPreAuthorization(request);
        }

        public PreAuthorizationPatient GetPreAuthorization(ref UserToken UserToken, string PatientOID, int ExtendedInfo, out PreAuthorizationPrescriptions PreAuthorizationPrescriptions, out OperationalEvent OperationalEvent, out PreAuthorizationHistories PreAuthorizationHistories, out Pharmacy Pharmacy)
        {
            GetPreAuthorizationRequest inValue = new GetPreAuthorizationRequest();
            inValue.UserToken = UserToken;
            inValue.PatientOID = PatientOID;
            inValue.ExtendedInfo = ExtendedInfo;
            GetPreAuthorizationResponse retVal = ((IOperationSvc)(this)).GetPreAuthorization(inValue);
            UserToken = retVal.UserToken;
            PreAuthorizationPrescriptions = retVal.PreAuthorizationPrescriptions;
            OperationalEvent = retVal.OperationalEvent;
            PreAuthorizationHistories = retVal.PreAuthorizationHistories;
            Pharmacy = retVal.Pharmacy;
            return retVal.PreAuthorizationPatient;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListPreAuthorizationRefillsResponse IOperationSvc.ListPreAuthorizationRefills(ListPreAuthorizationRefillsRequest request)
        {
            return base.Channel.ListPreAuthorizationRefills(request);
        }

        public PreAuthorizationRefills ListPreAuthorizationRefills(ref UserToken UserToken, PreAuthorizationRefillsFilter Filter, int ExtendedInfo, SearchValues SearchValues, Paging Paging)
        {
            ListPreAuthorizationRefillsRequest inValue = new ListPreAuthorizationRefillsRequest();
            inValue.UserToken = UserToken;
            inValue.Filter = Filter;
            inValue.ExtendedInfo = ExtendedInfo;
            inValue.SearchValues = SearchValues;
            inValue.Paging = Paging;
            ListPreAuthorizationRefillsResponse retVal = ((IOperationSvc)(this)).ListPreAuthorizationRefills(inValue);
            UserToken = retVal.UserToken;
            return retVal.PreAuthorizationRefills;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListPreAuthorizationRefillsCountResponse IOperationSvc.ListPreAuthorizationRefillsCount(ListPreAuthorizationRefillsCountRequest request)
        {
            return base.Channel.ListPreAuthorizationRefillsCount(request);
        }

        public int ListPreAuthorizationRefillsCount(ref UserToken UserToken, PreAuthorizationRefillsFilter Filter, SearchValues SearchValues, bool NoDrillDown)
        {
            ListPreAuthorizationRefillsCountRequest inValue = new ListPreAuthorizationRefillsCountRequest();
            inValue.UserToken = UserToken;
            inValue.Filter = Filter;
            inValue.SearchValues = SearchValues;
            inValue.NoDrillDown = NoDrillDown;
            ListPreAuthorizationRefillsCountResponse retVal = ((IOperationSvc)(this)).ListPreAuthorizationRefillsCount(inValue);
            UserToken = retVal.UserToken;
            return retVal.Count;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdatePreAuthorizationRefillsResponse IOperationSvc.UpdatePreAuthorizationRefills(UpdatePreAuthorizationRefillsRequest request)
        {
            return base.Channel.UpdatePreAuthorizationRefills(request);
        }

        public void UpdatePreAuthorizationRefills(ref UserToken UserToken, string OID, System.Nullable<short> RefillStatus, System.Nullable<bool> Called, string Comments, System.Nullable<short> ReleaseMode)
        {
            UpdatePreAuthorizationRefillsRequest inValue = new UpdatePreAuthorizationRefillsRequest();
            inValue.UserToken = UserToken;
            inValue.OID = OID;
            inValue.RefillStatus = RefillStatus;
            inValue.Called = Called;
            inValue.Comments = Comments;
            inValue.ReleaseMode = ReleaseMode;
            UpdatePreAuthorizationRefillsResponse retVal = ((IOperationSvc)(this)).UpdatePreAuthorizationRefills(inValue);
            UserToken = retVal.UserToken;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        StopPreAuthorizationResponse IOperationSvc.StopPreAuthorization(StopPreAuthorizationRequest request)
        {
            return base.Channel.StopPreAuthorization(request);
        }

        public void StopPreAuthorization(ref UserToken UserToken, PreAuthorizationPatient PreAuthorizationPatient)
        {
            StopPreAuthorizationRequest inValue = new StopPreAuthorizationRequest();
            inValue.UserToken = UserToken;
            inValue.PreAuthorizationPatient = PreAuthorizationPatient;
            StopPreAuthorizationResponse retVal = ((IOperationSvc)(this)).StopPreAuthorization(inValue);
            UserToken = retVal.UserToken;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdatePreAuthorizationResponse IOperationSvc.UpdatePreAuthorization(UpdatePreAuthorizationRequest request)
        {
            return base.Channel.UpdatePreAuthorization(request);
        }

        public void UpdatePreAuthorization(ref UserToken UserToken, PreAuthorizationPatient PreAuthorizationPatient, PreAuthorizationPrescriptions PreAuthorizationPrescriptions, OperationalEvent OperationalEvent, Pharmacy Pharmacy)
        {
            UpdatePreAuthorizationRequest inValue = new UpdatePreAuthorizationRequest();
            inValue.UserToken = UserToken;
            inValue.PreAuthorizationPatient = PreAuthorizationPatient;
            inValue.PreAuthorizationPrescriptions = PreAuthorizationPrescriptions;
            inValue.OperationalEvent = OperationalEvent;
            inValue.Pharmacy = Pharmacy;
            UpdatePreAuthorizationResponse retVal = ((IOperationSvc)(this)).UpdatePreAuthorization(inValue);
            UserToken = retVal.UserToken;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PausePreAuthorizationResponse IOperationSvc.PausePreAuthorization(PausePreAuthorizationRequest request)
        {
            return base.Channel.PausePreAuthorization(request);
        }

        public void PausePreAuthorization(ref UserToken UserToken, PreAuthorizationPatient PreAuthorizationPatient)
        {
            PausePreAuthorizationRequest inValue = new PausePreAuthorizationRequest();
            inValue.UserToken = UserToken;
            inValue.PreAuthorizationPatient = PreAuthorizationPatient;
            PausePreAuthorizationResponse retVal = ((IOperationSvc)(this)).PausePreAuthorization(inValue);
            UserToken = retVal.UserToken;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ResumePreAuthorizationResponse IOperationSvc.ResumePreAuthorization(ResumePreAuthorizationRequest request)
        {
            return base.Channel.ResumePreAuthorization(request);
        }

        public void ResumePreAuthorization(ref UserToken UserToken, PreAuthorizationPatient PreAuthorizationPatient)
        {
            ResumePreAuthorizationRequest inValue = new ResumePreAuthorizationRequest();
            inValue.UserToken = UserToken;
            inValue.PreAuthorizationPatient = PreAuthorizationPatient;
            ResumePreAuthorizationResponse retVal = ((IOperationSvc)(this)).ResumePreAuthorization(inValue);
            UserToken = retVal.UserToken;
        }
        
        public Infrastructure.DataContract.Enum.TorsaTroModule Module
        {
            get
            {
                return Infrastructure.DataContract.Enum.TorsaTroModule.Operation;
            }
        }
    }
}
