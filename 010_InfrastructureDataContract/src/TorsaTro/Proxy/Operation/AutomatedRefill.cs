namespace Infrastructure.DataContract.TorsaTro.Proxy.Operation
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AutomatedRefill", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Data")]
    public class AutomatedRefill : object, System.Runtime.Serialization.IExtensibleDataObject
    {
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private Infrastructure.DataContract.TorsaTro.Proxy.Operation.OperationalEvent OperationalEventField;

        private string[] OriginalPrescriptionsOIDField;

        private Infrastructure.DataContract.TorsaTro.Proxy.Operation.Request RequestField;

        private Infrastructure.DataContract.TorsaTro.Proxy.Operation.RxPrescriptions RxPrescriptionsField;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Operation.OperationalEvent OperationalEvent
        {
            get
            {
                return this.OperationalEventField;
            }
            set
            {
                this.OperationalEventField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string[] OriginalPrescriptionsOID
        {
            get
            {
                return this.OriginalPrescriptionsOIDField;
            }
            set
            {
                this.OriginalPrescriptionsOIDField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Operation.Request Request
        {
            get
            {
                return this.RequestField;
            }
            set
            {
                this.RequestField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Infrastructure.DataContract.TorsaTro.Proxy.Operation.RxPrescriptions RxPrescriptions
        {
            get
            {
                return this.RxPrescriptionsField;
            }
            set
            {
                this.RxPrescriptionsField = value;
            }
        }
    }
}
