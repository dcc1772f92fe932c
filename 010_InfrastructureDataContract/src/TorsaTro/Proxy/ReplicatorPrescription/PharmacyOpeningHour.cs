namespace Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPrescription {
    
    
    /// <summary>
    /// Shows when a Pharmacy is open.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PharmacyOpeningHour", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Data")]
    public class PharmacyOpeningHour : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int HourFromField;
        
        private int HourToField;
        
        private System.DayOfWeek WeekDayField;
        
        private System.TimeSpan HourFromV2Field;
        
        private System.TimeSpan HourToV2Field;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int HourFrom {
            get {
                return this.HourFromField;
            }
            set {
                this.HourFromField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int HourTo {
            get {
                return this.HourToField;
            }
            set {
                this.HourToField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DayOfWeek WeekDay {
            get {
                return this.WeekDayField;
            }
            set {
                this.WeekDayField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public System.TimeSpan HourFromV2 {
            get {
                return this.HourFromV2Field;
            }
            set {
                this.HourFromV2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public System.TimeSpan HourToV2 {
            get {
                return this.HourToV2Field;
            }
            set {
                this.HourToV2Field = value;
            }
        }
    }
}
