namespace Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPatient {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Facility", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Data")]
    public partial class Facility : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string OIDField;
        
        private string NumberField;
        
        private string NameField;
        
        private string PhoneField;
        
        private string FaxField;
        
        private string AddressField;
        
        private string CityField;
        
        private string PostalCodeField;
        
        private Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPrescription.eProvince ProvinceField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OID {
            get {
                return this.OIDField;
            }
            set {
                this.OIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Number {
            get {
                return this.NumberField;
            }
            set {
                this.NumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Phone {
            get {
                return this.PhoneField;
            }
            set {
                this.PhoneField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Fax {
            get {
                return this.FaxField;
            }
            set {
                this.FaxField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Address {
            get {
                return this.AddressField;
            }
            set {
                this.AddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string City {
            get {
                return this.CityField;
            }
            set {
                this.CityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PostalCode {
            get {
                return this.PostalCodeField;
            }
            set {
                this.PostalCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPrescription.eProvince Province {
            get {
                return this.ProvinceField;
            }
            set {
                this.ProvinceField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Patient", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Data")]
    public partial class Patient : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string OIDField;
        
        private string FirstNameField;
        
        private string LastNameField;
        
        private string AliasField;
        
        private string UserNameField;
        
        private System.Nullable<System.DateTime> BirthDateV2Field;
        
        private Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPrescription.eGender GenderField;
        
        private Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPrescription.eLanguage LanguageField;
        
        private string PatientFileField;
        
        private string PhoneNumberField;
        
        private string WorkPhoneNumberField;
        
        private PatientContacts ContactsField;
        
        private bool DeceasedField;
        
        private System.Nullable<System.DateTime> CreationDateV2Field;
        
        private System.Nullable<System.DateTime> ModificationDateV2Field;
        
        private string PHNField;
        
        private ePHNType PHNTypeField;
        
        private string AddressField;
        
        private string CityField;
        
        private string PostalCodeField;
        
        private Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPrescription.eProvince ProvinceField;
        
        private int WeightField;
        
        private decimal HeightField;
        
        private System.Nullable<System.DateTime> HeightWeightModificationDateV2Field;
        
        private System.Nullable<decimal> CreatinineClearanceField;
        
        private string DISKeyField;
        
        private bool DISExcludedField;
        
        private Facility FacilityField;
        
        private bool FacilityActiveField;
        
        private string FacilityBedField;
        
        private string FacilityFloorField;
        
        private string FacilityRoomField;
        
        private string FacilityTableField;
        
        private System.Nullable<System.DateTime> FacilityDepartureDateV2Field;
        
        private System.Nullable<System.DateTime> FacilityReturnDateV2Field;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OID {
            get {
                return this.OIDField;
            }
            set {
                this.OIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FirstName {
            get {
                return this.FirstNameField;
            }
            set {
                this.FirstNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LastName {
            get {
                return this.LastNameField;
            }
            set {
                this.LastNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Alias {
            get {
                return this.AliasField;
            }
            set {
                this.AliasField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName {
            get {
                return this.UserNameField;
            }
            set {
                this.UserNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> BirthDateV2 {
            get {
                return this.BirthDateV2Field;
            }
            set {
                this.BirthDateV2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPrescription.eGender Gender {
            get {
                return this.GenderField;
            }
            set {
                this.GenderField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPrescription.eLanguage Language {
            get {
                return this.LanguageField;
            }
            set {
                this.LanguageField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PatientFile {
            get {
                return this.PatientFileField;
            }
            set {
                this.PatientFileField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PhoneNumber {
            get {
                return this.PhoneNumberField;
            }
            set {
                this.PhoneNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WorkPhoneNumber {
            get {
                return this.WorkPhoneNumberField;
            }
            set {
                this.WorkPhoneNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PatientContacts Contacts {
            get {
                return this.ContactsField;
            }
            set {
                this.ContactsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Deceased {
            get {
                return this.DeceasedField;
            }
            set {
                this.DeceasedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> CreationDateV2 {
            get {
                return this.CreationDateV2Field;
            }
            set {
                this.CreationDateV2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> ModificationDateV2 {
            get {
                return this.ModificationDateV2Field;
            }
            set {
                this.ModificationDateV2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PHN {
            get {
                return this.PHNField;
            }
            set {
                this.PHNField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ePHNType PHNType {
            get {
                return this.PHNTypeField;
            }
            set {
                this.PHNTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Address {
            get {
                return this.AddressField;
            }
            set {
                this.AddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string City {
            get {
                return this.CityField;
            }
            set {
                this.CityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PostalCode {
            get {
                return this.PostalCodeField;
            }
            set {
                this.PostalCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPrescription.eProvince Province {
            get {
                return this.ProvinceField;
            }
            set {
                this.ProvinceField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Weight {
            get {
                return this.WeightField;
            }
            set {
                this.WeightField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Height {
            get {
                return this.HeightField;
            }
            set {
                this.HeightField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> HeightWeightModificationDateV2 {
            get {
                return this.HeightWeightModificationDateV2Field;
            }
            set {
                this.HeightWeightModificationDateV2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> CreatinineClearance {
            get {
                return this.CreatinineClearanceField;
            }
            set {
                this.CreatinineClearanceField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DISKey {
            get {
                return this.DISKeyField;
            }
            set {
                this.DISKeyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DISExcluded {
            get {
                return this.DISExcludedField;
            }
            set {
                this.DISExcludedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Facility Facility {
            get {
                return this.FacilityField;
            }
            set {
                this.FacilityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool FacilityActive {
            get {
                return this.FacilityActiveField;
            }
            set {
                this.FacilityActiveField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FacilityBed {
            get {
                return this.FacilityBedField;
            }
            set {
                this.FacilityBedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FacilityFloor {
            get {
                return this.FacilityFloorField;
            }
            set {
                this.FacilityFloorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FacilityRoom {
            get {
                return this.FacilityRoomField;
            }
            set {
                this.FacilityRoomField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FacilityTable {
            get {
                return this.FacilityTableField;
            }
            set {
                this.FacilityTableField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> FacilityDepartureDateV2 {
            get {
                return this.FacilityDepartureDateV2Field;
            }
            set {
                this.FacilityDepartureDateV2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> FacilityReturnDateV2 {
            get {
                return this.FacilityReturnDateV2Field;
            }
            set {
                this.FacilityReturnDateV2Field = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PatientContact", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Data")]
    public partial class PatientContact : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private eContactType ContactTypeField;
        
        private string ValueField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public eContactType ContactType {
            get {
                return this.ContactTypeField;
            }
            set {
                this.ContactTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Value {
            get {
                return this.ValueField;
            }
            set {
                this.ValueField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="PatientContacts", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Data", ItemName="PatientContact")]
    public class PatientContacts : System.Collections.Generic.List<PatientContact> {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="User", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Data")]
    public partial class User : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
    }
}
