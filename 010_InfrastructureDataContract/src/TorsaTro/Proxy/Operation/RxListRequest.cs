namespace Infrastructure.DataContract.TorsaTro.Proxy.Operation
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RxListRequest", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Data")]
    [System.Runtime.Serialization.KnownType(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Operation.RefillRxListRequest))]
    [System.Runtime.Serialization.KnownType(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Operation.IvrRxListRequest))]
    [System.Runtime.Serialization.KnownType(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Operation.PublicRxListRequest))]
    public class RxListRequest : Infrastructure.DataContract.TorsaTro.Proxy.Operation.Request
    {
        private Infrastructure.DataContract.TorsaTro.Proxy.Operation.RxPrescriptions PrescriptionsField;

        private Infrastructure.DataContract.TorsaTro.Proxy.Operation.Account AcccountCreatorField;

        private Infrastructure.DataContract.TorsaTro.Proxy.Operation.RxPatient PatientField;

        private long RequestIdField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Operation.RxPrescriptions Prescriptions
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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Operation.Account AcccountCreator
        {
            get
            {
                return this.AcccountCreatorField;
            }
            set
            {
                this.AcccountCreatorField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Operation.RxPatient Patient
        {
            get
            {
                return this.PatientField;
            }
            set
            {
                this.PatientField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public long RequestId
        {
            get
            {
                return this.RequestIdField;
            }
            set
            {
                this.RequestIdField = value;
            }
        }
    }
}
