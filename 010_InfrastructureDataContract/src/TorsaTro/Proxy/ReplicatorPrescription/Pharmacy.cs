namespace Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPrescription {
    using System.Runtime.Serialization;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]

    [System.Runtime.Serialization.DataContractAttribute(Name="Pharmacy", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Data")]
    public class Pharmacy : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string AddressField;
        
        private string ChainField;
        
        private string CityField;
        
        private string ContractNumberField;
        
        private string FaxNumberField;
        
        private string ImageChecksumField;
        
        private string MessageField;
        
        private string NameField;
        
        private string NumberField;
        
        private string OwnerField;
        
        private PharmacyOpeningHour[] PharmacyOpeningHoursField;
        
        private string PhoneNumberField;
        
        private string PostalCodeField;
        
        private eProvince ProvinceField;
        
        private string EmailField;
        
        private string InternalIdField;
        
        private System.Nullable<byte> CountryField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Address {
            get {
                return this.AddressField;
            }
            set {
                this.AddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Chain {
            get {
                return this.ChainField;
            }
            set {
                this.ChainField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string City {
            get {
                return this.CityField;
            }
            set {
                this.CityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string ContractNumber {
            get {
                return this.ContractNumberField;
            }
            set {
                this.ContractNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string FaxNumber {
            get {
                return this.FaxNumberField;
            }
            set {
                this.FaxNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ImageChecksum {
            get {
                return this.ImageChecksumField;
            }
            set {
                this.ImageChecksumField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Message {
            get {
                return this.MessageField;
            }
            set {
                this.MessageField = value;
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
        public string Number {
            get {
                return this.NumberField;
            }
            set {
                this.NumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Owner {
            get {
                return this.OwnerField;
            }
            set {
                this.OwnerField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PharmacyOpeningHour[] PharmacyOpeningHours {
            get {
                return this.PharmacyOpeningHoursField;
            }
            set {
                this.PharmacyOpeningHoursField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string PhoneNumber {
            get {
                return this.PhoneNumberField;
            }
            set {
                this.PhoneNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string PostalCode {
            get {
                return this.PostalCodeField;
            }
            set {
                this.PostalCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public eProvince Province {
            get {
                return this.ProvinceField;
            }
            set {
                this.ProvinceField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public string Email {
            get {
                return this.EmailField;
            }
            set {
                this.EmailField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public string InternalId {
            get {
                return this.InternalIdField;
            }
            set {
                this.InternalIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=16)]
        public System.Nullable<byte> Country {
            get {
                return this.CountryField;
            }
            set {
                this.CountryField = value;
            }
        }
    }
}
