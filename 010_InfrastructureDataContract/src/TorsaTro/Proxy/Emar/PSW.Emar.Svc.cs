namespace Infrastructure.DataContract.TorsaTro.Proxy.Emar {
    using System.ServiceModel;
    using System.ComponentModel;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class EmarSvcClient : System.ServiceModel.ClientBase<IEmarSvc>, IEmarSvc, ITorsaTroEmarChannel, ITorsaTroChannel {
        
        public EmarSvcClient() {
        }
        
        public EmarSvcClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public EmarSvcClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public EmarSvcClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public EmarSvcClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddEmarPatientResponse IEmarSvc.AddPatient(AddEmarPatientRequest request) {
            return base.Channel.AddPatient(request);
        }

        public void AddPatient(
                    ref UserToken UserToken, 
                    EmarPatient Patient) {
            AddEmarPatientRequest inValue = new AddEmarPatientRequest();
            inValue.UserToken = UserToken;
            inValue.Patient = Patient;
            AddEmarPatientResponse retVal = ((IEmarSvc)(this)).AddPatient(inValue);
            UserToken = retVal.UserToken;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DeleteEmarPatientResponse IEmarSvc.DeletePatient(DeleteEmarPatientRequest request) {
            return base.Channel.DeletePatient(request);
        }

        public void DeletePatient(
                    ref UserToken UserToken, 
                    string PatientOID) {
            DeleteEmarPatientRequest inValue = new DeleteEmarPatientRequest();
            inValue.UserToken = UserToken;
            inValue.PatientOID = PatientOID;
            DeleteEmarPatientResponse retVal = ((IEmarSvc)(this)).DeletePatient(inValue);
            UserToken = retVal.UserToken;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddEmarPrescriptionResponse IEmarSvc.AddPrescription(AddEmarPrescriptionRequest request) {
            return base.Channel.AddPrescription(request);
        }

        public void AddPrescription(
                    ref UserToken UserToken, 
                    string PatientOID, 
                    EmarPrescriptions Prescriptions) {
            AddEmarPrescriptionRequest inValue = new AddEmarPrescriptionRequest();
            inValue.UserToken = UserToken;
            inValue.PatientOID = PatientOID;
            inValue.Prescriptions = Prescriptions;
            AddEmarPrescriptionResponse retVal = ((IEmarSvc)(this)).AddPrescription(inValue);
            UserToken = retVal.UserToken;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DeleteEmarPrescriptionResponse IEmarSvc.DeletePrescription(DeleteEmarPrescriptionRequest request) {
            return base.Channel.DeletePrescription(request);
        }

        public void DeletePrescription(
                    ref UserToken UserToken, 
                    string[] OIDs) {
            DeleteEmarPrescriptionRequest inValue = new DeleteEmarPrescriptionRequest();
            inValue.UserToken = UserToken;
            inValue.OIDs = OIDs;
            DeleteEmarPrescriptionResponse retVal = ((IEmarSvc)(this)).DeletePrescription(inValue);
            UserToken = retVal.UserToken;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetEmarProfileResponse IEmarSvc.GetProfile(GetEmarProfileRequest request) {
            return base.Channel.GetProfile(request);
        }
        
        public EmarPatient GetProfile(
                    ref UserToken UserToken, 
                    string PatientOID, 
                    System.DateTime RxDateFilter, 
                    int ExtendedInfo, 
                    Paging Paging, 
                    out EmarPrescriptions Prescriptions) {
            GetEmarProfileRequest inValue = new GetEmarProfileRequest();
            inValue.UserToken = UserToken;
            inValue.PatientOID = PatientOID;
            inValue.RxDateFilter = RxDateFilter;
            inValue.ExtendedInfo = ExtendedInfo;
            inValue.Paging = Paging;
            GetEmarProfileResponse retVal = ((IEmarSvc)(this)).GetProfile(inValue);
            UserToken = retVal.UserToken;
            Prescriptions = retVal.Prescriptions;
            return retVal.Patient;
        }
        
        public Infrastructure.DataContract.Enum.TorsaTroModule Module {
            get {
                return Infrastructure.DataContract.Enum.TorsaTroModule.Emar;
            }
        }
    }
}
