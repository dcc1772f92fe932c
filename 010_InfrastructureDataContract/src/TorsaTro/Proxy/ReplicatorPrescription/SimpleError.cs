namespace Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPrescription {
    
    
    /// <summary>
    /// Basic TorsaTro error class
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SimpleError", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLoggerLib.Contracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Error))]
    public class SimpleError : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid CorrelationIdField;
        
        private System.DateTime DateTimeField;
        
        private string DescriptionField;
        
        private string InternalDescriptionField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid CorrelationId {
            get {
                return this.CorrelationIdField;
            }
            set {
                this.CorrelationIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DateTime {
            get {
                return this.DateTimeField;
            }
            set {
                this.DateTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InternalDescription {
            get {
                return this.InternalDescriptionField;
            }
            set {
                this.InternalDescriptionField = value;
            }
        }
    }
}
