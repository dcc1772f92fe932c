namespace Infrastructure.DataContract.TorsaTro.Proxy.ERenewalAuthorizationRequest {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="NewErarPrescription", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Data")]
    public class NewErarPrescription : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string PharmacyPrescriptionOIDField;
        
        private string CommentField;
        
        private string DrugNameField;
        
        private string DosageField;
        
        private string IndicationField;
        
        private string HoursField;
        
        private string DrugStrengthField;
        
        private string SigField;
        
        private string DinField;
        
        private int QuantityPrescribedField;
        
        private int QuantityTotalField;
        
        private System.DateTime ExpirationDateField;
        
        private int NbRefillField;
        
        private short RefillTypeField;
        
        private System.DateTime LastFillDateField;
        
        private System.DateTime PrescriptionWritingDateField;
        
        private bool DoNotSubstituteField;
        
        private string DisIdField;
        
        private Infrastructure.DataContract.TorsaTro.Proxy.ERenewalAuthorizationRequest.ErarPrescriptionTherapeuticIndications ErarPrescriptionTherapeuticIndicationsField;
        
        private string OriginalPhysicianLastNameField;
        
        private string OriginalPhysicianNameField;
        
        private string OriginalPhysicianLicenseField;
        
        private System.Nullable<int> NbOriginalRefillsField;
        
        private string LastDispenseMedicationField;
        
        private string LastDispenseSigField;
        
        private System.Nullable<decimal> LastDispenseQtyField;
        
        private string LastDispenseQtyUnitField;
        
        private System.Nullable<decimal> LastDispenseDaysSupplyField;
        
        private System.Nullable<System.DateTime> LastDispenseWhenPreparedField;
        
        private System.Nullable<System.DateTime> LastDispenseWhenHandedOverField;
        
        private System.Nullable<int> LastDispenseRefillRemainingField;
        
        private string QuantityPrescribedUnitField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string PharmacyPrescriptionOID {
            get {
                return this.PharmacyPrescriptionOIDField;
            }
            set {
                this.PharmacyPrescriptionOIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string Comment {
            get {
                return this.CommentField;
            }
            set {
                this.CommentField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string DrugName {
            get {
                return this.DrugNameField;
            }
            set {
                this.DrugNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string Dosage {
            get {
                return this.DosageField;
            }
            set {
                this.DosageField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string Indication {
            get {
                return this.IndicationField;
            }
            set {
                this.IndicationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string Hours {
            get {
                return this.HoursField;
            }
            set {
                this.HoursField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string DrugStrength {
            get {
                return this.DrugStrengthField;
            }
            set {
                this.DrugStrengthField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public string Sig {
            get {
                return this.SigField;
            }
            set {
                this.SigField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public string Din {
            get {
                return this.DinField;
            }
            set {
                this.DinField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public int QuantityPrescribed {
            get {
                return this.QuantityPrescribedField;
            }
            set {
                this.QuantityPrescribedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public int QuantityTotal {
            get {
                return this.QuantityTotalField;
            }
            set {
                this.QuantityTotalField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public System.DateTime ExpirationDate {
            get {
                return this.ExpirationDateField;
            }
            set {
                this.ExpirationDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public int NbRefill {
            get {
                return this.NbRefillField;
            }
            set {
                this.NbRefillField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
        public short RefillType {
            get {
                return this.RefillTypeField;
            }
            set {
                this.RefillTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=14)]
        public System.DateTime LastFillDate {
            get {
                return this.LastFillDateField;
            }
            set {
                this.LastFillDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=15)]
        public System.DateTime PrescriptionWritingDate {
            get {
                return this.PrescriptionWritingDateField;
            }
            set {
                this.PrescriptionWritingDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=16)]
        public bool DoNotSubstitute {
            get {
                return this.DoNotSubstituteField;
            }
            set {
                this.DoNotSubstituteField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=17)]
        public string DisId {
            get {
                return this.DisIdField;
            }
            set {
                this.DisIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=18)]
        public Infrastructure.DataContract.TorsaTro.Proxy.ERenewalAuthorizationRequest.ErarPrescriptionTherapeuticIndications ErarPrescriptionTherapeuticIndications {
            get {
                return this.ErarPrescriptionTherapeuticIndicationsField;
            }
            set {
                this.ErarPrescriptionTherapeuticIndicationsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=19)]
        public string OriginalPhysicianLastName {
            get {
                return this.OriginalPhysicianLastNameField;
            }
            set {
                this.OriginalPhysicianLastNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=20)]
        public string OriginalPhysicianName {
            get {
                return this.OriginalPhysicianNameField;
            }
            set {
                this.OriginalPhysicianNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=21)]
        public string OriginalPhysicianLicense {
            get {
                return this.OriginalPhysicianLicenseField;
            }
            set {
                this.OriginalPhysicianLicenseField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=22)]
        public System.Nullable<int> NbOriginalRefills {
            get {
                return this.NbOriginalRefillsField;
            }
            set {
                this.NbOriginalRefillsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=23)]
        public string LastDispenseMedication {
            get {
                return this.LastDispenseMedicationField;
            }
            set {
                this.LastDispenseMedicationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=24)]
        public string LastDispenseSig {
            get {
                return this.LastDispenseSigField;
            }
            set {
                this.LastDispenseSigField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=25)]
        public System.Nullable<decimal> LastDispenseQty {
            get {
                return this.LastDispenseQtyField;
            }
            set {
                this.LastDispenseQtyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=26)]
        public string LastDispenseQtyUnit {
            get {
                return this.LastDispenseQtyUnitField;
            }
            set {
                this.LastDispenseQtyUnitField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=27)]
        public System.Nullable<decimal> LastDispenseDaysSupply {
            get {
                return this.LastDispenseDaysSupplyField;
            }
            set {
                this.LastDispenseDaysSupplyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=28)]
        public System.Nullable<System.DateTime> LastDispenseWhenPrepared {
            get {
                return this.LastDispenseWhenPreparedField;
            }
            set {
                this.LastDispenseWhenPreparedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=29)]
        public System.Nullable<System.DateTime> LastDispenseWhenHandedOver {
            get {
                return this.LastDispenseWhenHandedOverField;
            }
            set {
                this.LastDispenseWhenHandedOverField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=30)]
        public System.Nullable<int> LastDispenseRefillRemaining {
            get {
                return this.LastDispenseRefillRemainingField;
            }
            set {
                this.LastDispenseRefillRemainingField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=31)]
        public string QuantityPrescribedUnit {
            get {
                return this.QuantityPrescribedUnitField;
            }
            set {
                this.QuantityPrescribedUnitField = value;
            }
        }
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FilterErars", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Data")]
    public class FilterErars : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Infrastructure.DataContract.TorsaTro.Proxy.ERenewalAuthorizationRequest.ErarState[] StatesField;
        
        private System.Nullable<bool> IsActiveField;
        
        private System.Nullable<bool> IsNewField;
        
        private string[] ErarOIDsField;
        
        private string[] PatientOidsField;
        
        private System.Nullable<System.DateTime> StartDateField;
        
        private System.Nullable<System.DateTime> EndDateField;
        
        private string[] PhysicianLicensesField;
        
        private string[] ErarPatientPHNsField;
        
        private Infrastructure.DataContract.TorsaTro.Proxy.ERenewalAuthorizationRequest.FilterErarPatientName[] ErarPatientNamesField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Infrastructure.DataContract.TorsaTro.Proxy.ERenewalAuthorizationRequest.ErarState[] States {
            get {
                return this.StatesField;
            }
            set {
                this.StatesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.Nullable<bool> IsActive {
            get {
                return this.IsActiveField;
            }
            set {
                this.IsActiveField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.Nullable<bool> IsNew {
            get {
                return this.IsNewField;
            }
            set {
                this.IsNewField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string[] ErarOIDs {
            get {
                return this.ErarOIDsField;
            }
            set {
                this.ErarOIDsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string[] PatientOids {
            get {
                return this.PatientOidsField;
            }
            set {
                this.PatientOidsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public System.Nullable<System.DateTime> StartDate {
            get {
                return this.StartDateField;
            }
            set {
                this.StartDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public System.Nullable<System.DateTime> EndDate {
            get {
                return this.EndDateField;
            }
            set {
                this.EndDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string[] PhysicianLicenses {
            get {
                return this.PhysicianLicensesField;
            }
            set {
                this.PhysicianLicensesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string[] ErarPatientPHNs {
            get {
                return this.ErarPatientPHNsField;
            }
            set {
                this.ErarPatientPHNsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public Infrastructure.DataContract.TorsaTro.Proxy.ERenewalAuthorizationRequest.FilterErarPatientName[] ErarPatientNames {
            get {
                return this.ErarPatientNamesField;
            }
            set {
                this.ErarPatientNamesField = value;
            }
        }
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ErarReply", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Data")]
    public class ErarReply : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string ErarOIDField;
        
        private string PhysicianLicenseField;
        
        private Infrastructure.DataContract.TorsaTro.Proxy.ERenewalAuthorizationRequest.ErarPrescriptionReply[] PrescriptionRepliesField;
        
        private short IssuedPrescriptionTransportField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string ErarOID {
            get {
                return this.ErarOIDField;
            }
            set {
                this.ErarOIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string PhysicianLicense {
            get {
                return this.PhysicianLicenseField;
            }
            set {
                this.PhysicianLicenseField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Infrastructure.DataContract.TorsaTro.Proxy.ERenewalAuthorizationRequest.ErarPrescriptionReply[] PrescriptionReplies {
            get {
                return this.PrescriptionRepliesField;
            }
            set {
                this.PrescriptionRepliesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public short IssuedPrescriptionTransport {
            get {
                return this.IssuedPrescriptionTransportField;
            }
            set {
                this.IssuedPrescriptionTransportField = value;
            }
        }
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ErarPrescriptionReply", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Data")]
    public class ErarPrescriptionReply : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string ParentPrescriptionOIDField;
        
        private string ClinicPrescriptionOIDField;
        
        private string CommentField;
        
        private string DrugNameField;
        
        private string DrugStrengthField;
        
        private string DosageField;
        
        private string IndicationField;
        
        private string HoursField;
        
        private string SigField;
        
        private string DinField;
        
        private short StatusField;
        
        private string DisIdField;
        
        private int QuantityPrescribedField;
        
        private int QuantityTotalField;
        
        private System.DateTime ExpirationDateField;
        
        private int NbRefillField;
        
        private short RefillTypeField;
        
        private System.DateTime LastFillDateField;
        
        private System.DateTime PrescriptionWritingDateField;
        
        private bool DoNotSubstitueField;
        
        private Infrastructure.DataContract.TorsaTro.Proxy.ERenewalAuthorizationRequest.ErarPrescriptionTherapeuticIndications TherapeuticIndicationsField;
        
        private string QualifiedRefillsField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string ParentPrescriptionOID {
            get {
                return this.ParentPrescriptionOIDField;
            }
            set {
                this.ParentPrescriptionOIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string ClinicPrescriptionOID {
            get {
                return this.ClinicPrescriptionOIDField;
            }
            set {
                this.ClinicPrescriptionOIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string Comment {
            get {
                return this.CommentField;
            }
            set {
                this.CommentField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string DrugName {
            get {
                return this.DrugNameField;
            }
            set {
                this.DrugNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string DrugStrength {
            get {
                return this.DrugStrengthField;
            }
            set {
                this.DrugStrengthField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string Dosage {
            get {
                return this.DosageField;
            }
            set {
                this.DosageField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string Indication {
            get {
                return this.IndicationField;
            }
            set {
                this.IndicationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public string Hours {
            get {
                return this.HoursField;
            }
            set {
                this.HoursField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public string Sig {
            get {
                return this.SigField;
            }
            set {
                this.SigField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public string Din {
            get {
                return this.DinField;
            }
            set {
                this.DinField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public short Status {
            get {
                return this.StatusField;
            }
            set {
                this.StatusField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public string DisId {
            get {
                return this.DisIdField;
            }
            set {
                this.DisIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public int QuantityPrescribed {
            get {
                return this.QuantityPrescribedField;
            }
            set {
                this.QuantityPrescribedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
        public int QuantityTotal {
            get {
                return this.QuantityTotalField;
            }
            set {
                this.QuantityTotalField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=14)]
        public System.DateTime ExpirationDate {
            get {
                return this.ExpirationDateField;
            }
            set {
                this.ExpirationDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=15)]
        public int NbRefill {
            get {
                return this.NbRefillField;
            }
            set {
                this.NbRefillField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=16)]
        public short RefillType {
            get {
                return this.RefillTypeField;
            }
            set {
                this.RefillTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=17)]
        public System.DateTime LastFillDate {
            get {
                return this.LastFillDateField;
            }
            set {
                this.LastFillDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=18)]
        public System.DateTime PrescriptionWritingDate {
            get {
                return this.PrescriptionWritingDateField;
            }
            set {
                this.PrescriptionWritingDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=19)]
        public bool DoNotSubstitue {
            get {
                return this.DoNotSubstitueField;
            }
            set {
                this.DoNotSubstitueField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=20)]
        public Infrastructure.DataContract.TorsaTro.Proxy.ERenewalAuthorizationRequest.ErarPrescriptionTherapeuticIndications TherapeuticIndications {
            get {
                return this.TherapeuticIndicationsField;
            }
            set {
                this.TherapeuticIndicationsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=21)]
        public string QualifiedRefills {
            get {
                return this.QualifiedRefillsField;
            }
            set {
                this.QualifiedRefillsField = value;
            }
        }
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SimpleError", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLogger" +
        "Lib.Contracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.ERenewalAuthorizationRequest.Error))]
    public class SimpleError : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid CorrelationIdField;
        
        private System.DateTime DateTimeField;
        
        private string DescriptionField;
        
        private string InternalDescriptionField;
        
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
