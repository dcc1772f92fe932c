namespace Infrastructure.DataContract.TorsaTro.Proxy.Operation
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OperationalEvent", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Data")]
    public class OperationalEvent : object, System.Runtime.Serialization.IExtensibleDataObject
    {
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private System.DateTime CreatedDateField;

        private System.DateTime EventStartField;

        private System.Nullable<System.DateTime> LastOperationField;

        private string MessageField;

        private System.DateTime NextOperationField;

        private string OIDField;

        private Infrastructure.DataContract.TorsaTro.Proxy.Operation.eOperationalEventState OperationalEventStateField;

        private long RecurrenceField;

        private Infrastructure.DataContract.TorsaTro.Proxy.Operation.eRecurrenceType RecurrenceTypeField;

        private System.Nullable<Infrastructure.DataContract.TorsaTro.Proxy.Operation.AccountPreferenceeLanguagesSupported> CommunicationLanguageField;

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
        public System.DateTime CreatedDate
        {
            get
            {
                return this.CreatedDateField;
            }
            set
            {
                this.CreatedDateField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime EventStart
        {
            get
            {
                return this.EventStartField;
            }
            set
            {
                this.EventStartField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> LastOperation
        {
            get
            {
                return this.LastOperationField;
            }
            set
            {
                this.LastOperationField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Message
        {
            get
            {
                return this.MessageField;
            }
            set
            {
                this.MessageField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime NextOperation
        {
            get
            {
                return this.NextOperationField;
            }
            set
            {
                this.NextOperationField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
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

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Infrastructure.DataContract.TorsaTro.Proxy.Operation.eOperationalEventState OperationalEventState
        {
            get
            {
                return this.OperationalEventStateField;
            }
            set
            {
                this.OperationalEventStateField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long Recurrence
        {
            get
            {
                return this.RecurrenceField;
            }
            set
            {
                this.RecurrenceField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Operation.eRecurrenceType RecurrenceType
        {
            get
            {
                return this.RecurrenceTypeField;
            }
            set
            {
                this.RecurrenceTypeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public System.Nullable<Infrastructure.DataContract.TorsaTro.Proxy.Operation.AccountPreferenceeLanguagesSupported> CommunicationLanguage
        {
            get
            {
                return this.CommunicationLanguageField;
            }
            set
            {
                this.CommunicationLanguageField = value;
            }
        }
    }
}
