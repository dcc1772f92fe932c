namespace Infrastructure.DataContract.TorsaTro.Proxy.Operation
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RequestUnsubscribe", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Data")]
    public class RequestUnsubscribe : Infrastructure.DataContract.TorsaTro.Proxy.Operation.BaseRequest
    {
        private Infrastructure.DataContract.TorsaTro.Proxy.Operation.RxPatient PatientField;

        private Infrastructure.DataContract.TorsaTro.Proxy.Operation.eUnsubscribeReason ReasonField;

        private string ReasonCommentField;

        private Infrastructure.DataContract.TorsaTro.Proxy.Operation.eProfileReplicationOperation ProfileReplicationField;

        private Infrastructure.DataContract.TorsaTro.Proxy.Operation.eUnsubscribeRequestState StateField;

        private System.DateTime LastStateDateField;

        private string OIDField;

        private long RequestIdField;

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Operation.eUnsubscribeReason Reason
        {
            get
            {
                return this.ReasonField;
            }
            set
            {
                this.ReasonField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string ReasonComment
        {
            get
            {
                return this.ReasonCommentField;
            }
            set
            {
                this.ReasonCommentField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Operation.eProfileReplicationOperation ProfileReplication
        {
            get
            {
                return this.ProfileReplicationField;
            }
            set
            {
                this.ProfileReplicationField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Operation.eUnsubscribeRequestState State
        {
            get
            {
                return this.StateField;
            }
            set
            {
                this.StateField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public System.DateTime LastStateDate
        {
            get
            {
                return this.LastStateDateField;
            }
            set
            {
                this.LastStateDateField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string OID
        {
            get
            {
                return this.OIDField;
            }
            set
            {
                this.OIDField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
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
