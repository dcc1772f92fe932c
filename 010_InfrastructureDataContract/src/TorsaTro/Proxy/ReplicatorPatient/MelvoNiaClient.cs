#pragma warning disable 1591

namespace Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPatient {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class MelvoNiaClient : System.ServiceModel.ClientBase<MelvoNia>, MelvoNia, ITorsaTroPatientReplicationChannel, ITorsaTroChannel {
        public MelvoNiaClient() {
        }
        
        public MelvoNiaClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public MelvoNiaClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MelvoNiaClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MelvoNiaClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddPatientResponse MelvoNia.Add(AddPatientRequest request) {
            return base.Channel.Add(request);
        }
        
        public void Add(ref UserToken UserToken, Patient Patient, User User, int EnrollmentType) {
            AddPatientRequest inValue = new AddPatientRequest();
            inValue.UserToken = UserToken;
            inValue.Patient = Patient;
            inValue.User = User;
            inValue.EnrollmentType = EnrollmentType;
            AddPatientResponse retVal = ((MelvoNia)(this)).Add(inValue);
            UserToken = retVal.UserToken;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdatePatientResponse MelvoNia.Update(UpdatePatientRequest request) {
            return base.Channel.Update(request);
        }
        
        public void Update(ref UserToken UserToken, Patient Patient, string Password) {
            UpdatePatientRequest inValue = new UpdatePatientRequest();
            inValue.UserToken = UserToken;
            inValue.Patient = Patient;
            inValue.Password = Password;
            UpdatePatientResponse retVal = ((MelvoNia)(this)).Update(inValue);
            UserToken = retVal.UserToken;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DeletePatientResponse MelvoNia.Delete(DeletePatientRequest request) {
            return base.Channel.Delete(request);
        }
        
        public void Delete(ref UserToken UserToken, string PatientOID, eUnsubscribeReason Reason) {
            DeletePatientRequest inValue = new DeletePatientRequest();
            inValue.UserToken = UserToken;
            inValue.PatientOID = PatientOID;
            inValue.Reason = Reason;
            DeletePatientResponse retVal = ((MelvoNia)(this)).Delete(inValue);
            UserToken = retVal.UserToken;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RevokePatientResponse MelvoNia.Revoke(RevokePatientRequest request) {
            return base.Channel.Revoke(request);
        }
        
        public void Revoke(ref UserToken UserToken, string PatientOID) {
            RevokePatientRequest inValue = new RevokePatientRequest();
            inValue.UserToken = UserToken;
            inValue.PatientOID = PatientOID;
            RevokePatientResponse retVal = ((MelvoNia)(this)).Revoke(inValue);
            UserToken = retVal.UserToken;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AuthorizePatientResponse MelvoNia.Authorize(AuthorizePatientRequest request) {
            return base.Channel.Authorize(request);
        }
        
        public void Authorize(ref UserToken UserToken, string PatientOID, string Password) {
            AuthorizePatientRequest inValue = new AuthorizePatientRequest();
            inValue.UserToken = UserToken;
            inValue.PatientOID = PatientOID;
            inValue.Password = Password;
            AuthorizePatientResponse retVal = ((MelvoNia)(this)).Authorize(inValue);
            UserToken = retVal.UserToken;
        }

        public Infrastructure.DataContract.Enum.TorsaTroModule Module {
            get { return Infrastructure.DataContract.Enum.TorsaTroModule.Patient; }
        }
    }
}
#pragma warning restore 1591
