namespace Infrastructure.DataContract.TorsaTro.Proxy.Emar {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EmarPrescription", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Data")]
    public class EmarPrescription : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private bool AbortedField;
        
        private System.Nullable<System.DateTime> AbortedDateField;
        
        private eAbortedReason AbortedReasonField;
        
        private int AcquisitionCostField;
        
        private int AmountPaidByPatientField;
        
        private eAttributeType AttributeTypeField;
        
        private eCalendarType CalendarTypeField;
        
        private bool ChronicField;
        
        private bool CompoundField;
        
        private int CompoundingFeeField;
        
        private System.Nullable<System.DateTime> CreationDateField;
        
        private short CurrentRepeatField;
        
        private short DaysSupplyField;
        
        private bool DeferredField;
        
        private System.Nullable<System.DateTime> DeliveryDateField;
        
        private eDeliveryStatus DeliveryStatusField;
        
        private int DiscountField;
        
        private System.Nullable<System.DateTime> ExpirationDateField;
        
        private int FeeField;
        
        private string IndicationField;
        
        private string IndicationDecodedField;
        
        private string IndicationFreeTextField;
        
        private System.Nullable<System.DateTime> LastChangeDateField;
        
        private int MarkupField;
        
        private bool NarcoticField;
        
        private string OIDField;
        
        private string OriginalNarcoticRxNumberField;
        
        private ePackagingType PackagingTypeField;
        
        private Pharmacist PharmacistField;
        
        private Prescriber PrescriberField;
        
        private bool PRNField;
        
        private Product ProductField;
        
        private int QuantityFilledField;
        
        private int QuantityPrescribedField;
        
        private short RemainingRepeatsField;
        
        private eRenewType RenewTypeField;
        
        private short RepeatsField;
        
        private System.DateTime RxDateField;
        
        private string RxNumberField;
        
        private dorvaFenType RxTypeField;
        
        private string SigField;
        
        private string SigDecodedField;
        
        private string SigFreeTextField;
        
        private int SpecialServicesFeeField;
        
        private int ThirdParty1BilledAmountField;
        
        private int ThirdParty2BilledAmountField;
        
        private int ThirdParty3BilledAmountField;
        
        private int TotalField;
        
        private int TotalDaysSupplyField;
        
        private int TotalQuantityFilledField;
        
        private int TotalQuantityPrescribedField;
        
        private long TrxNumberField;
        
        private int UnitCostField;
        
        private int UpChargeField;
        
        private System.Nullable<System.DateTime> WrittenDateField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> AbortedDate {
            get {
                return this.AbortedDateField;
            }
            set {
                this.AbortedDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public eAbortedReason AbortedReason {
            get {
                return this.AbortedReasonField;
            }
            set {
                this.AbortedReasonField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int AcquisitionCost {
            get {
                return this.AcquisitionCostField;
            }
            set {
                this.AcquisitionCostField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int AmountPaidByPatient {
            get {
                return this.AmountPaidByPatientField;
            }
            set {
                this.AmountPaidByPatientField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public eAttributeType AttributeType {
            get {
                return this.AttributeTypeField;
            }
            set {
                this.AttributeTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public eCalendarType CalendarType {
            get {
                return this.CalendarTypeField;
            }
            set {
                this.CalendarTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool Chronic {
            get {
                return this.ChronicField;
            }
            set {
                this.ChronicField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool Compound {
            get {
                return this.CompoundField;
            }
            set {
                this.CompoundField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int CompoundingFee {
            get {
                return this.CompoundingFeeField;
            }
            set {
                this.CompoundingFeeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> CreationDate {
            get {
                return this.CreationDateField;
            }
            set {
                this.CreationDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public short CurrentRepeat {
            get {
                return this.CurrentRepeatField;
            }
            set {
                this.CurrentRepeatField = value;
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool Deferred {
            get {
                return this.DeferredField;
            }
            set {
                this.DeferredField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> DeliveryDate {
            get {
                return this.DeliveryDateField;
            }
            set {
                this.DeliveryDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public eDeliveryStatus DeliveryStatus {
            get {
                return this.DeliveryStatusField;
            }
            set {
                this.DeliveryStatusField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int Discount {
            get {
                return this.DiscountField;
            }
            set {
                this.DiscountField = value;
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int Fee {
            get {
                return this.FeeField;
            }
            set {
                this.FeeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Indication {
            get {
                return this.IndicationField;
            }
            set {
                this.IndicationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string IndicationDecoded {
            get {
                return this.IndicationDecodedField;
            }
            set {
                this.IndicationDecodedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string IndicationFreeText {
            get {
                return this.IndicationFreeTextField;
            }
            set {
                this.IndicationFreeTextField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> LastChangeDate {
            get {
                return this.LastChangeDateField;
            }
            set {
                this.LastChangeDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int Markup {
            get {
                return this.MarkupField;
            }
            set {
                this.MarkupField = value;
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
        public string OriginalNarcoticRxNumber {
            get {
                return this.OriginalNarcoticRxNumberField;
            }
            set {
                this.OriginalNarcoticRxNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public ePackagingType PackagingType {
            get {
                return this.PackagingTypeField;
            }
            set {
                this.PackagingTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Pharmacist Pharmacist {
            get {
                return this.PharmacistField;
            }
            set {
                this.PharmacistField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Prescriber Prescriber {
            get {
                return this.PrescriberField;
            }
            set {
                this.PrescriberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=30)]
        public bool PRN {
            get {
                return this.PRNField;
            }
            set {
                this.PRNField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=31)]
        public Product Product {
            get {
                return this.ProductField;
            }
            set {
                this.ProductField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=32)]
        public int QuantityFilled {
            get {
                return this.QuantityFilledField;
            }
            set {
                this.QuantityFilledField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=33)]
        public int QuantityPrescribed {
            get {
                return this.QuantityPrescribedField;
            }
            set {
                this.QuantityPrescribedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=34)]
        public short RemainingRepeats {
            get {
                return this.RemainingRepeatsField;
            }
            set {
                this.RemainingRepeatsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=35)]
        public eRenewType RenewType {
            get {
                return this.RenewTypeField;
            }
            set {
                this.RenewTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=36)]
        public short Repeats {
            get {
                return this.RepeatsField;
            }
            set {
                this.RepeatsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=37)]
        public System.DateTime RxDate {
            get {
                return this.RxDateField;
            }
            set {
                this.RxDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=38)]
        public string RxNumber {
            get {
                return this.RxNumberField;
            }
            set {
                this.RxNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=39)]
        public dorvaFenType RxType {
            get {
                return this.RxTypeField;
            }
            set {
                this.RxTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=40)]
        public string Sig {
            get {
                return this.SigField;
            }
            set {
                this.SigField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=41)]
        public string SigDecoded {
            get {
                return this.SigDecodedField;
            }
            set {
                this.SigDecodedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=42)]
        public string SigFreeText {
            get {
                return this.SigFreeTextField;
            }
            set {
                this.SigFreeTextField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=43)]
        public int SpecialServicesFee {
            get {
                return this.SpecialServicesFeeField;
            }
            set {
                this.SpecialServicesFeeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=44)]
        public int ThirdParty1BilledAmount {
            get {
                return this.ThirdParty1BilledAmountField;
            }
            set {
                this.ThirdParty1BilledAmountField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=45)]
        public int ThirdParty2BilledAmount {
            get {
                return this.ThirdParty2BilledAmountField;
            }
            set {
                this.ThirdParty2BilledAmountField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=46)]
        public int ThirdParty3BilledAmount {
            get {
                return this.ThirdParty3BilledAmountField;
            }
            set {
                this.ThirdParty3BilledAmountField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=47)]
        public int Total {
            get {
                return this.TotalField;
            }
            set {
                this.TotalField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=48)]
        public int TotalDaysSupply {
            get {
                return this.TotalDaysSupplyField;
            }
            set {
                this.TotalDaysSupplyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=49)]
        public int TotalQuantityFilled {
            get {
                return this.TotalQuantityFilledField;
            }
            set {
                this.TotalQuantityFilledField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=50)]
        public int TotalQuantityPrescribed {
            get {
                return this.TotalQuantityPrescribedField;
            }
            set {
                this.TotalQuantityPrescribedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=51)]
        public long TrxNumber {
            get {
                return this.TrxNumberField;
            }
            set {
                this.TrxNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=52)]
        public int UnitCost {
            get {
                return this.UnitCostField;
            }
            set {
                this.UnitCostField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=53)]
        public int UpCharge {
            get {
                return this.UpChargeField;
            }
            set {
                this.UpChargeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=54)]
        public System.Nullable<System.DateTime> WrittenDate {
            get {
                return this.WrittenDateField;
            }
            set {
                this.WrittenDateField = value;
            }
        }
    }
}
