namespace Infrastructure.DataContract.TorsaTro.Proxy.Operation
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RxNewRequest", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Data")]
    public class RxNewRequest : Infrastructure.DataContract.TorsaTro.Proxy.Operation.Request
    {
        private short PatientDefaultPharmacyField;

        private Infrastructure.DataContract.TorsaTro.Proxy.Operation.RxRenewPrescriptions PrescriptionsField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public short PatientDefaultPharmacy
        {
            get
            {
                return this.PatientDefaultPharmacyField;
            }
            set
            {
                this.PatientDefaultPharmacyField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Operation.RxRenewPrescriptions Prescriptions
        {
            get
            {
                return this.PrescriptionsField;
            }
            set
            {
                this.PrescriptionsField = value;
            }
        }
    }
}
