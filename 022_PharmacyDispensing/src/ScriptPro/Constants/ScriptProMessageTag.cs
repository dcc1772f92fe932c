/*
 * Literal strings that must match exactly, including case and spelling. Being consts, they are
 * copied into calling assemblies at compile time, so a changed value only takes effect once those
 * callers are rebuilt. Several constant names differ from their values, so code matching incoming
 * text must rely on the values shown, not on the names.
 */
namespace Pharmacy.Dispensing.ScriptPro.Constants
{
    /// <summary>
    ///     ScriptPro messages tags.
    /// </summary>
    public static class ScriptProMessageTag
    {
        public const string Root = "Message";
        public const string Header = "MessageHeader";
        /// <summary>
        /// Distinct from MsgId, whose value is "Msg_ID"; the two are not interchangeable.
        /// </summary>
        public const string MessageId = "MessageId";
        /// <summary>
        /// RequestType, MsgType and MessageType are three separate strings; using the wrong one
        /// silently matches nothing.
        /// </summary>
        public const string RequestType = "RequestType";
        public const string MsgId = "Msg_ID";
        public const string MsgType = "MsgType";
        public const string EventContents = "EventContents";
        public const string ScriptStatus = "ScriptStatus";
        public const string State = "State";
        public const string ErrorCode = "ErrorCode";
        public const string Data = "Data";
        /// <summary>
        /// The constant name omits "Dispensed", but the value includes it.
        /// </summary>
        public const string DrugNdc = "DispensedDrugNdc";
        public const string Instructions = "Instructions";
        public const string DispensedQuantity = "DispensedQuantity";
        public const string PatientId = "PatientId";
        public const string PatientName = "PatientName";
        public const string ScriptNumber = "ScriptNumber";
        public const string DispensedDrugName = "DispensedDrugName";
        public const string BrandDrugName = "BrandDrugName";
        public const string GenericDrugName = "GenericDrugName";
        public const string DrugExpirationDate = "DrugExpirationDate";
        public const string FillDate = "FillDate";
        public const string Manufacturer = "Manufacturer";
        public const string PatientDateOfBirth = "PatientDateOfBirth";
        public const string PharmacistInitials = "PharmacistInitials";
        public const string RefillInformation = "RefillInformation";
        public const string SafetyCapIndicator = "SafetyCapIndicator";
        public const string PatientAddress = "PatientAddress";
        public const string PatientPhoneNumber = "PatientPhoneNumber";
        public const string PhysicianName = "PhysicianName";
        public const string PharmacyAddress = "PharmacyAddress";
        public const string PharmacyName = "PharmacyName";
        public const string PharmacyPhoneNumber = "PharmacyPhoneNumber";
        public const string OriginalFillDate = "OriginalFillDate";
        public const string MessageType = "MessageType";
        public const string MedicalRecordCode = "MedicalRecordCode";
        public const string FillPriorityIndicator = "FillPriorityIndicator";
        public const string ScriptExpirationDate = "ScriptExpirationDate";
        public const string DispenseUnits = "DispenseUnits";
        public const string TechnicianInitials = "TechnicianInitials";
        public const string WrittenDate = "WrittenDate";
        public const string WrittenDrugName = "WrittenDrugName";
        public const string CopaymentAmount = "CopaymentAmount";
        public const string RetailPrice = "RetailPrice";
        public const string ThirdPartyBillingDescription = "ThirdPartyBillingDescription";
        public const string DoubleCountIndicator = "DoubleCountIndicator";
        public const string CompoundDrugIndicator = "CompoundDrugIndicator";
        public const string MessageDateTime = "MessageDateTime";
        public const string ProgramName = "ProgramName";
        public const string IvrIndicator = "IvrIndicator";
        public const string NursingHomeName = "NursingHomeName";
        public const string PhysicianNpi = "PhysicianNpi";
    }
}
