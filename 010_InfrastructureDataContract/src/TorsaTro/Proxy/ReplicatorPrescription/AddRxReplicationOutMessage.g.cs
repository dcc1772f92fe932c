namespace Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPrescription {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class AddRxReplicationRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Replication/2010/12", Order=0)]
        public Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPrescription.UserToken UserToken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Replication/2010/12", Order=1)]
        public string PatientOID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.MelvoNia.com/Replication/2010/12", Order=2)]
        public Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPrescription.Prescriptions Prescriptions;
        
        public AddRxReplicationRequest() {
        }
        
        public AddRxReplicationRequest(Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPrescription.UserToken UserToken, string PatientOID, Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPrescription.Prescriptions Prescriptions) {
            this.UserToken = UserToken;
            this.PatientOID = PatientOID;
            this.Prescriptions = Prescriptions;
        }
    }
}
