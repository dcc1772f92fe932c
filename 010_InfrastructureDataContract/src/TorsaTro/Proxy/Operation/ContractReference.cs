namespace Infrastructure.DataContract.TorsaTro.Proxy.Operation {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RxPrescription", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contr" +
        "acts.Data")]
    public class RxPrescription : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private bool AbortedField;
        
        private string CommentsField;
        
        private short DaysSupplyField;
        
        private int ExpirationDateField;
        
        private Infrastructure.DataContract.TorsaTro.Proxy.Operation.dorvaFenPrescriptionState LastStateField;
        
        private System.DateTime LastStateDateField;
        
        private bool NarcoticField;
        
        private string OIDField;
        
        private bool PRNField;
        
        private string ProductDinField;
        
        private string ProductFormField;
        
        private string ProductNameField;
        
        private string ProductStrengthField;
        
        private int QuantityFilledField;
        
        private int QuantityPrescribedField;
        
        private short RepeatsField;
        
        private int RxDateField;
        
        private Infrastructure.DataContract.TorsaTro.Proxy.Operation.RxPrescription RxNewPrescriptionField;
        
        private string RxNumberField;
        
        private string SigDecodedField;
        
        private int TotalField;
        
        private long TrxNumberField;
        
        private System.DateTime RxDateV2Field;
        
        private System.Nullable<System.DateTime> ExpirationDateV2Field;
        
        private Infrastructure.DataContract.TorsaTro.Proxy.Operation.PrescriptionRestrictions RestrictionsField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool Aborted {
            get {
                return this.AbortedField;
            }
            set {
                this.AbortedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Comments {
            get {
                return this.CommentsField;
            }
            set {
                this.CommentsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public short DaysSupply {
            get {
                return this.DaysSupplyField;
            }
            set {
                this.DaysSupplyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ExpirationDate {
            get {
                return this.ExpirationDateField;
            }
            set {
                this.ExpirationDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Operation.dorvaFenPrescriptionState LastState {
            get {
                return this.LastStateField;
            }
            set {
                this.LastStateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime LastStateDate {
            get {
                return this.LastStateDateField;
            }
            set {
                this.LastStateDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool Narcotic {
            get {
                return this.NarcoticField;
            }
            set {
                this.NarcoticField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string OID {
            get {
                return this.OIDField;
            }
            set {
                this.OIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool PRN {
            get {
                return this.PRNField;
            }
            set {
                this.PRNField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string ProductDin {
            get {
                return this.ProductDinField;
            }
            set {
                this.ProductDinField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductForm {
            get {
                return this.ProductFormField;
            }
            set {
                this.ProductFormField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string ProductName {
            get {
                return this.ProductNameField;
            }
            set {
                this.ProductNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductStrength {
            get {
                return this.ProductStrengthField;
            }
            set {
                this.ProductStrengthField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int QuantityFilled {
            get {
                return this.QuantityFilledField;
            }
            set {
                this.QuantityFilledField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int QuantityPrescribed {
            get {
                return this.QuantityPrescribedField;
            }
            set {
                this.QuantityPrescribedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public short Repeats {
            get {
                return this.RepeatsField;
            }
            set {
                this.RepeatsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RxDate {
            get {
                return this.RxDateField;
            }
            set {
                this.RxDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Operation.RxPrescription RxNewPrescription {
            get {
                return this.RxNewPrescriptionField;
            }
            set {
                this.RxNewPrescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string RxNumber {
            get {
                return this.RxNumberField;
            }
            set {
                this.RxNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SigDecoded {
            get {
                return this.SigDecodedField;
            }
            set {
                this.SigDecodedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int Total {
            get {
                return this.TotalField;
            }
            set {
                this.TotalField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long TrxNumber {
            get {
                return this.TrxNumberField;
            }
            set {
                this.TrxNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=22)]
        public System.DateTime RxDateV2 {
            get {
                return this.RxDateV2Field;
            }
            set {
                this.RxDateV2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=23)]
        public System.Nullable<System.DateTime> ExpirationDateV2 {
            get {
                return this.ExpirationDateV2Field;
            }
            set {
                this.ExpirationDateV2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=24)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Operation.PrescriptionRestrictions Restrictions {
            get {
                return this.RestrictionsField;
            }
            set {
                this.RestrictionsField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RxRenewPrescription", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contr" +
        "acts.Data")]
    public class RxRenewPrescription : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string CommentsField;
        
        private string OIDField;
        
        private string RxNumberField;
        
        private bool NarcoticField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Comments {
            get {
                return this.CommentsField;
            }
            set {
                this.CommentsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string OID {
            get {
                return this.OIDField;
            }
            set {
                this.OIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RxNumber {
            get {
                return this.RxNumberField;
            }
            set {
                this.RxNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public bool Narcotic {
            get {
                return this.NarcoticField;
            }
            set {
                this.NarcoticField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RefillReminder", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contr" +
        "acts.Data")]
    public class RefillReminder : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int BufferTimehoursField;
        
        private Infrastructure.DataContract.TorsaTro.Proxy.Operation.OperationalEvent OperationalEventField;
        
        private string OriginalPrescriptionOIDField;
        
        private string MobilePhoneNumberField;
        
        private string EmailField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int BufferTimehours {
            get {
                return this.BufferTimehoursField;
            }
            set {
                this.BufferTimehoursField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Operation.OperationalEvent OperationalEvent {
            get {
                return this.OperationalEventField;
            }
            set {
                this.OperationalEventField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string OriginalPrescriptionOID {
            get {
                return this.OriginalPrescriptionOIDField;
            }
            set {
                this.OriginalPrescriptionOIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string MobilePhoneNumber {
            get {
                return this.MobilePhoneNumberField;
            }
            set {
                this.MobilePhoneNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string Email {
            get {
                return this.EmailField;
            }
            set {
                this.EmailField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PatientRefillReminder", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contr" +
        "acts.Data")]
    public class PatientRefillReminder : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private bool SubscribeField;
        
        private byte SendNbDaysBeforeField;
        
        private System.TimeSpan SendTimeField;

        private string EmailDestinatorUsernameField;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool Subscribe {
            get {
                return this.SubscribeField;
            }
            set {
                this.SubscribeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public byte SendNbDaysBefore {
            get {
                return this.SendNbDaysBeforeField;
            }
            set {
                this.SendNbDaysBeforeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public System.TimeSpan SendTime {
            get {
                return this.SendTimeField;
            }
            set {
                this.SendTimeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order= 3)]
        public string EmailDestinatorUsername { 
            get { return EmailDestinatorUsernameField; }
            set { EmailDestinatorUsernameField = value; } 
        }
    }

  
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PreAuthorizationPatient", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contr" +
        "acts.Data")]
    public class PreAuthorizationPatient : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string OIDField;
        
        private string FirstNameField;
        
        private string LastNameField;
        
        private System.DateTime BirthDateField;
        
        private string PhoneNumberField;
        
        private string CommentsField;
        
        private short PreAuthorizationStatusField;
        
        private short MedReleaseModeField;
        
        private System.DateTime ModificationField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string OID {
            get {
                return this.OIDField;
            }
            set {
                this.OIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string FirstName {
            get {
                return this.FirstNameField;
            }
            set {
                this.FirstNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string LastName {
            get {
                return this.LastNameField;
            }
            set {
                this.LastNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public System.DateTime BirthDate {
            get {
                return this.BirthDateField;
            }
            set {
                this.BirthDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string PhoneNumber {
            get {
                return this.PhoneNumberField;
            }
            set {
                this.PhoneNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string Comments {
            get {
                return this.CommentsField;
            }
            set {
                this.CommentsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public short PreAuthorizationStatus {
            get {
                return this.PreAuthorizationStatusField;
            }
            set {
                this.PreAuthorizationStatusField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public short MedReleaseMode {
            get {
                return this.MedReleaseModeField;
            }
            set {
                this.MedReleaseModeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public System.DateTime Modification {
            get {
                return this.ModificationField;
            }
            set {
                this.ModificationField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PreAuthorizationPrescription", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contr" +
        "acts.Data")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PreAuthRefillPrescription))]
    public class PreAuthorizationPrescription : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string OIDField;
        
        private string RxNumberField;
        
        private string ProductDinField;
        
        private string ProductNameField;
        
        private string ProductFormField;
        
        private string ProductStrengthField;
        
        private short DaysSupplyField;
        
        private int QuantityFilledField;
        
        private string SigDecodedField;
        
        private System.Nullable<int> QuantityLockedField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string OID {
            get {
                return this.OIDField;
            }
            set {
                this.OIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string RxNumber {
            get {
                return this.RxNumberField;
            }
            set {
                this.RxNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string ProductDin {
            get {
                return this.ProductDinField;
            }
            set {
                this.ProductDinField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string ProductName {
            get {
                return this.ProductNameField;
            }
            set {
                this.ProductNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string ProductForm {
            get {
                return this.ProductFormField;
            }
            set {
                this.ProductFormField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string ProductStrength {
            get {
                return this.ProductStrengthField;
            }
            set {
                this.ProductStrengthField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public short DaysSupply {
            get {
                return this.DaysSupplyField;
            }
            set {
                this.DaysSupplyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public int QuantityFilled {
            get {
                return this.QuantityFilledField;
            }
            set {
                this.QuantityFilledField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string SigDecoded {
            get {
                return this.SigDecodedField;
            }
            set {
                this.SigDecodedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public System.Nullable<int> QuantityLocked {
            get {
                return this.QuantityLockedField;
            }
            set {
                this.QuantityLockedField = value;
            }
        }
    }
}
