namespace Infrastructure.DataContract.TorsaTro.Proxy.Emar {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Product", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Data")]
    public class Product : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private ProductCompounds CompoundsField;
        
        private string DINField;
        
        private short DINPackSizeField;
        
        private string FlavorField;
        
        private string FormField;
        
        private eGenderTargeted GenderTargetedField;
        
        private string GenericNameField;
        
        private short GroupField;
        
        private bool IncludedInInventoryMngField;
        
        private bool IndivisibleField;
        
        private eLegalStatus LegalStatusField;
        
        private bool MultipleActiveIngredientsField;
        
        private string NameField;
        
        private string PackDescriptionField;
        
        private int PackSizeField;
        
        private string PackSizeMeasureUnitField;
        
        private short ScheduleField;
        
        private eServiceType ServiceTypeField;
        
        private string SigField;
        
        private string SigDecodedField;
        
        private string StrengthField;
        
        private short SubGroupField;
        
        private string SupplierCodeField;
        
        private string SupplierNameField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ProductCompounds Compounds {
            get {
                return this.CompoundsField;
            }
            set {
                this.CompoundsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string DIN {
            get {
                return this.DINField;
            }
            set {
                this.DINField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public short DINPackSize {
            get {
                return this.DINPackSizeField;
            }
            set {
                this.DINPackSizeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Flavor {
            get {
                return this.FlavorField;
            }
            set {
                this.FlavorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Form {
            get {
                return this.FormField;
            }
            set {
                this.FormField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public eGenderTargeted GenderTargeted {
            get {
                return this.GenderTargetedField;
            }
            set {
                this.GenderTargetedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string GenericName {
            get {
                return this.GenericNameField;
            }
            set {
                this.GenericNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public short Group {
            get {
                return this.GroupField;
            }
            set {
                this.GroupField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool IncludedInInventoryMng {
            get {
                return this.IncludedInInventoryMngField;
            }
            set {
                this.IncludedInInventoryMngField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool Indivisible {
            get {
                return this.IndivisibleField;
            }
            set {
                this.IndivisibleField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public eLegalStatus LegalStatus {
            get {
                return this.LegalStatusField;
            }
            set {
                this.LegalStatusField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool MultipleActiveIngredients {
            get {
                return this.MultipleActiveIngredientsField;
            }
            set {
                this.MultipleActiveIngredientsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string PackDescription {
            get {
                return this.PackDescriptionField;
            }
            set {
                this.PackDescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int PackSize {
            get {
                return this.PackSizeField;
            }
            set {
                this.PackSizeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string PackSizeMeasureUnit {
            get {
                return this.PackSizeMeasureUnitField;
            }
            set {
                this.PackSizeMeasureUnitField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public short Schedule {
            get {
                return this.ScheduleField;
            }
            set {
                this.ScheduleField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public eServiceType ServiceType {
            get {
                return this.ServiceTypeField;
            }
            set {
                this.ServiceTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Sig {
            get {
                return this.SigField;
            }
            set {
                this.SigField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string SigDecoded {
            get {
                return this.SigDecodedField;
            }
            set {
                this.SigDecodedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Strength {
            get {
                return this.StrengthField;
            }
            set {
                this.StrengthField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public short SubGroup {
            get {
                return this.SubGroupField;
            }
            set {
                this.SubGroupField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string SupplierCode {
            get {
                return this.SupplierCodeField;
            }
            set {
                this.SupplierCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string SupplierName {
            get {
                return this.SupplierNameField;
            }
            set {
                this.SupplierNameField = value;
            }
        }
    }
}
