namespace Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPrescription {
    
    
    /// <summary>
    /// Type PrescriptionDisplay contains information on a prescription on TorsaTro
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PrescriptionDisplay", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Data")]
    public class PrescriptionDisplay : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Nullable<System.DateTime> ExpirationDateField;
        
        private System.Nullable<int> RemainingQuantityField;
        
        private System.Nullable<int> RemainingRepeatsField;
        
        private System.Nullable<short> IsAutomatedRefillAllowedField;
        
        private System.Nullable<short> IsRefillReminderAllowedField;
        
        private System.Nullable<System.DateTime> NextExpectedDateField;
        
        private string OperationalEventOidField;
        
        private System.Nullable<bool> IsPreAuthorizedField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> ExpirationDate {
            get {
                return this.ExpirationDateField;
            }
            set {
                this.ExpirationDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> RemainingQuantity {
            get {
                return this.RemainingQuantityField;
            }
            set {
                this.RemainingQuantityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> RemainingRepeats {
            get {
                return this.RemainingRepeatsField;
            }
            set {
                this.RemainingRepeatsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public System.Nullable<short> IsAutomatedRefillAllowed {
            get {
                return this.IsAutomatedRefillAllowedField;
            }
            set {
                this.IsAutomatedRefillAllowedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public System.Nullable<short> IsRefillReminderAllowed {
            get {
                return this.IsRefillReminderAllowedField;
            }
            set {
                this.IsRefillReminderAllowedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public System.Nullable<System.DateTime> NextExpectedDate {
            get {
                return this.NextExpectedDateField;
            }
            set {
                this.NextExpectedDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string OperationalEventOid {
            get {
                return this.OperationalEventOidField;
            }
            set {
                this.OperationalEventOidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public System.Nullable<bool> IsPreAuthorized {
            get {
                return this.IsPreAuthorizedField;
            }
            set {
                this.IsPreAuthorizedField = value;
            }
        }
    }
}
