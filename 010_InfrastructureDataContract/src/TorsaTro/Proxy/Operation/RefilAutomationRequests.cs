namespace Infrastructure.DataContract.TorsaTro.Proxy.Operation
{
    using System.Diagnostics;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetExpectedAutomatedRefillRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Operation.UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=1)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Operation.OperationalEvent OperationalEvent;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=2)]
        public string PharmacyContractNumber;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=3)]
        public string OriginalPrescriptionOID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=4)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Operation.eMedReleaseMode MedReleaseMode;
        
        public GetExpectedAutomatedRefillRequest()
        {
        }
        
        public GetExpectedAutomatedRefillRequest(Infrastructure.DataContract.TorsaTro.Proxy.Operation.UserToken UserToken, Infrastructure.DataContract.TorsaTro.Proxy.Operation.OperationalEvent OperationalEvent, string PharmacyContractNumber, string OriginalPrescriptionOID, Infrastructure.DataContract.TorsaTro.Proxy.Operation.eMedReleaseMode MedReleaseMode)
        {
            this.UserToken = UserToken;
            this.OperationalEvent = OperationalEvent;
            this.PharmacyContractNumber = PharmacyContractNumber;
            this.OriginalPrescriptionOID = OriginalPrescriptionOID;
            this.MedReleaseMode = MedReleaseMode;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class AddRefillReminderRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Operation.UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=1)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Operation.OperationalEvent OperationalEvent;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=2)]
        public string OriginalPrescriptionOID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=3)]
        public string PatientOID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=4)]
        public int BufferTimeHours;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=5)]
        public string MobilePhoneNumber;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=6)]
        public string Email;
        
        public AddRefillReminderRequest()
        {
        }
        
        public AddRefillReminderRequest(Infrastructure.DataContract.TorsaTro.Proxy.Operation.UserToken UserToken, Infrastructure.DataContract.TorsaTro.Proxy.Operation.OperationalEvent OperationalEvent, string OriginalPrescriptionOID, string PatientOID, int BufferTimeHours, string MobilePhoneNumber, string Email)
        {
            this.UserToken = UserToken;
            this.OperationalEvent = OperationalEvent;
            this.OriginalPrescriptionOID = OriginalPrescriptionOID;
            this.PatientOID = PatientOID;
            this.BufferTimeHours = BufferTimeHours;
            this.MobilePhoneNumber = MobilePhoneNumber;
            this.Email = Email;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UpdateRefillReminderRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Operation.UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=1)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Operation.OperationalEvent OperationalEvent;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=2)]
        public string OriginalPrescriptionOID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=3)]
        public int BufferTimeHours;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=4)]
        public string MobilePhoneNumber;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=5)]
        public string Email;
        
        public UpdateRefillReminderRequest()
        {
        }
        
        public UpdateRefillReminderRequest(Infrastructure.DataContract.TorsaTro.Proxy.Operation.UserToken UserToken, Infrastructure.DataContract.TorsaTro.Proxy.Operation.OperationalEvent OperationalEvent, string OriginalPrescriptionOID, int BufferTimeHours, string MobilePhoneNumber, string Email)
        {
            this.UserToken = UserToken;
            this.OperationalEvent = OperationalEvent;
            this.OriginalPrescriptionOID = OriginalPrescriptionOID;
            this.BufferTimeHours = BufferTimeHours;
            this.MobilePhoneNumber = MobilePhoneNumber;
            this.Email = Email;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetExpectedRefillReminderRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Operation.UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=1)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Operation.OperationalEvent OperationalEvent;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=2)]
        public string PharmacyContractNumber;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=3)]
        public string OriginalPrescriptionOID;
        
        public GetExpectedRefillReminderRequest()
        {
        }
        
        public GetExpectedRefillReminderRequest(Infrastructure.DataContract.TorsaTro.Proxy.Operation.UserToken UserToken, Infrastructure.DataContract.TorsaTro.Proxy.Operation.OperationalEvent OperationalEvent, string PharmacyContractNumber, string OriginalPrescriptionOID)
        {
            this.UserToken = UserToken;
            this.OperationalEvent = OperationalEvent;
            this.PharmacyContractNumber = PharmacyContractNumber;
            this.OriginalPrescriptionOID = OriginalPrescriptionOID;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SetPatientRefillReminderRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Operation.UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=1)]
        public string PatientOID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=2)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Operation.PatientRefillReminder PatientRefillReminder;
        
        public SetPatientRefillReminderRequest()
        {
        }
        
        public SetPatientRefillReminderRequest(Infrastructure.DataContract.TorsaTro.Proxy.Operation.UserToken UserToken, string PatientOID, Infrastructure.DataContract.TorsaTro.Proxy.Operation.PatientRefillReminder PatientRefillReminder)
        {
            this.UserToken = UserToken;
            this.PatientOID = PatientOID;
            this.PatientRefillReminder = PatientRefillReminder;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SetPrescriptionRefillReminderRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Operation.UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=1)]
        public string OriginalPrescriptionOID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=2)]
        public bool Exclude;
        
        public SetPrescriptionRefillReminderRequest()
        {
        }
        
        public SetPrescriptionRefillReminderRequest(Infrastructure.DataContract.TorsaTro.Proxy.Operation.UserToken UserToken, string OriginalPrescriptionOID, bool Exclude)
        {
            this.UserToken = UserToken;
            this.OriginalPrescriptionOID = OriginalPrescriptionOID;
            this.Exclude = Exclude;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class AddPreAuthorizationRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Operation.UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=1)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Operation.PreAuthorizationPatient PreAuthorizationPatient;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=2)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Operation.PreAuthorizationPrescriptions PreAuthorizationPrescriptions;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=3)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Operation.OperationalEvent OperationalEvent;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=4)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Operation.Pharmacy Pharmacy;
        
        public AddPreAuthorizationRequest()
        {
        }
        
        public AddPreAuthorizationRequest(Infrastructure.DataContract.TorsaTro.Proxy.Operation.UserToken UserToken, Infrastructure.DataContract.TorsaTro.Proxy.Operation.PreAuthorizationPatient PreAuthorizationPatient, Infrastructure.DataContract.TorsaTro.Proxy.Operation.PreAuthorizationPrescriptions PreAuthorizationPrescriptions, Infrastructure.DataContract.TorsaTro.Proxy.Operation.OperationalEvent OperationalEvent, Infrastructure.DataContract.TorsaTro.Proxy.Operation.Pharmacy Pharmacy)
        {
            this.UserToken = UserToken;
            this.PreAuthorizationPatient = PreAuthorizationPatient;
            this.PreAuthorizationPrescriptions = PreAuthorizationPrescriptions;
            this.OperationalEvent = OperationalEvent;
            this.Pharmacy = Pharmacy;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetPreAuthorizationRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Operation.UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=1)]
        public string PatientOID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=2)]
        public int ExtendedInfo;
        
        public GetPreAuthorizationRequest()
        {
        }
        
        public GetPreAuthorizationRequest(Infrastructure.DataContract.TorsaTro.Proxy.Operation.UserToken UserToken, string PatientOID, int ExtendedInfo)
        {
            this.UserToken = UserToken;
            this.PatientOID = PatientOID;
            this.ExtendedInfo = ExtendedInfo;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetPreAuthorizationResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Operation.UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=1)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Operation.PreAuthorizationPatient PreAuthorizationPatient;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=2)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Operation.PreAuthorizationPrescriptions PreAuthorizationPrescriptions;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=3)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Operation.OperationalEvent OperationalEvent;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=4)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Operation.PreAuthorizationHistories PreAuthorizationHistories;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.pharmacyservice.example/Operation/2012/08", Order=5)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Operation.Pharmacy Pharmacy;
        
        public GetPreAuthorizationResponse()
        {
        }
        
        public GetPreAuthorizationResponse(Infrastructure.DataContract.TorsaTro.Proxy.Operation.UserToken UserToken, Infrastructure.DataContract.TorsaTro.Proxy.Operation.PreAuthorizationPatient PreAuthorizationPatient, Infrastructure.DataContract.TorsaTro.Proxy.Operation.PreAuthorizationPrescriptions PreAuthorizationPrescriptions, Infrastructure.DataContract.TorsaTro.Proxy.Operation.OperationalEvent OperationalEvent, Infrastructure.DataContract.TorsaTro.Proxy.Operation.PreAuthorizationHistories PreAuthorizationHistories, Infrastructure.DataContract.TorsaTro.Proxy.Operation.Pharmacy Pharmacy)
        {
            this.UserToken = UserToken;
            this.PreAuthorizationPatient = PreAuthorizationPatient;
            this.PreAuthorizationPrescriptions = PreAuthorizationPrescriptions;
            this.OperationalEvent = OperationalEvent;
            this.PreAuthorizationHistories = PreAuthorizationHistories;
            this.Pharmacy = Pharmacy;
        }
    }
}
