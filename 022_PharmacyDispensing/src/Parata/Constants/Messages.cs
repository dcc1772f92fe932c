/*
 * Holds the string constants used to build and read the XML messages exchanged with the dispenser:
 * action values, event kinds, MsgType values, request names and element names. Parsing code
 * compares element names and MsgType text against these values exactly, including case, so
 * changing one changes what is recognised on the wire. Every member is const, so its value is
 * copied into each assembly that uses it at compile time, and those assemblies must be rebuilt
 * after a change.
 */
namespace Pharmacy.Dispensing.Parata.Constants
{
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics;

    [ExcludeFromCodeCoverage]
    [DebuggerStepThrough]
    public class ParataAction
    {
        #region Constants

        public const string Fill = "Fill";
        public const string Cancel = "Cancel";
        public const string Edit = "Edit";

        #endregion
    }

    /// <summary>
    /// These are the kinds of event that ConsumeEvent in the messenger switches on. GetEventType
    /// produces these strings, and any other result makes ConsumeEvent throw.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [DebuggerStepThrough]
    public class ParataMessageEventType
    {
        #region Constants

        /// <summary>
        /// This must stay equal to ParataMessageTag.NdcInfoList. For inventory events GetEventType
        /// returns the element's local name rather than this constant, so the two values have to
        /// match for the switch to pick the inventory case.
        /// </summary>
        public const string NdcInfoList = "NdcInfoList";
        /// <summary>
        /// This is not an element name: GetEventType returns it when the single child of
        /// EventContents is ScriptStatus.
        /// </summary>
        public const string FillEvent = "FillEvent";

        #endregion
    }

    /// <summary>
    /// These are the values of the MsgType element. SplitMessages pairs each received message with
    /// its MsgType text, and the listener matches only Ack, Nak and Event. A message with any other
    /// value, Request included, is read and then dropped.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [DebuggerStepThrough]
    public class ParataMessageType
    {
        #region Constants

        public const string Ack = "ACK";
        public const string Nak = "NAK";
        public const string Event = "EVENT";
        public const string Request = "REQUEST";

        #endregion
    }

    /// <summary>
    /// These are request names. NdcList's value differs from its constant name, so search for
    /// GetAllNdcStatus when tracing it in message text.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [DebuggerStepThrough]
    public class ParataMessage
    {
        #region Constants

        public const string NdcList = "GetAllNdcStatus";
        public const string FillScript = "FillScript";

        #endregion
    }

    /// <summary>
    /// These are element names, looked up as local names with no namespace. Title, FirstName,
    /// Address1, City, State and Zip each repeat under several constants because the same child
    /// name occurs under patient, pharmacist, prescriber and store parents. Which one is meant
    /// depends on the parent element the lookup starts from.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [DebuggerStepThrough]
    public class ParataMessageTag
    {
        #region Constants
        /// <summary>
        /// GetVersion, GetEventType and SplitMessages compare against the literal ParataRds_Msg
        /// rather than this constant, so a change here alone does not reach them.
        /// </summary>
        public const string Root = "ParataRds_Msg";
        public const string Header = "Msg_Header";
        public const string Version = "Version";
        /// <summary>
        /// AckNakResponseReader reads the GUID of the replied-to message from this child of Header.
        /// </summary>
        public const string MsgId = "Msg_ID";
        /// <summary>
        /// SplitMessages also uses a literal for this name and requires exactly one per message.
        /// </summary>
        public const string MsgType = "MsgType";
        public const string RequestType = "RequestType";
        /// <summary>
        /// GetEventType decides the event kind from the single child of this element.
        /// </summary>
        public const string EventContents = "EventContents";
        public const string NdcInfoList = "NdcInfoList";
        public const string NdcData = "NdcData";
        /// <summary>
        /// Ndc, DrugName and Qty are required under each NdcData. NdcListResponseReader throws when
        /// any of them is missing, and it parses Qty with int.Parse.
        /// </summary>
        public const string Ndc = "NDC";
        public const string DrugName = "DrugName";
        public const string Qty = "Qty";
        public const string Device = "Device";
        /// <summary>
        /// This is read both under Device in inventory events and directly under ScriptStatus in
        /// fill events.
        /// </summary>
        public const string DeviceName = "DeviceName";
        public const string FillData = "FillData";
        public const string DispenseData = "DispenseData";

        /// <summary>
        /// The fill event's RxId becomes the Identifier of the message passed to the dispenser
        /// callback.
        /// </summary>
        public const string RxId = "RxId";
        public const string RxNumber = "RxNumber";
        /// <summary>
        /// EventResponseReader parses this to an int, and missing or non-numeric text yields 0.
        /// </summary>
        public const string RefillNumber = "RefillNumber";
        public const string Action = "Action";
        public const string PatientName = "PatientName";
        public const string PatientTitle = "Title";
        public const string PatientFirstName = "FirstName";
        public const string PatientMiddleInitial = "MiddleInitial";
        public const string PatientLastName = "LastName";
        public const string DrugNdc = "DrugNDC";
        public const string DispensedDrugName = "DispensedDrugName";
        public const string InventorySelector = "InventorySelector";
        public const string DispenseQuantity = "DispenseQuantity";
        public const string Urgency = "Urgency";
        public const string AltDispensedDrugName = "AltDispensedDrugName";
        public const string DrugSubstitutionList = "DrugSubstitutionList";
        public const string RefillsRemaining = "RefillsRemaining";
        public const string RefillsAuthorized = "RefillsAuthorized";
        public const string RxStartDate = "RxStartDate";
        public const string RefillDate = "RefillDate";
        public const string FillDate = "FillDate";
        public const string RxExpirationDate = "RxExpirationDate";
        public const string PrescribedDrugName = "PrescribedDrugName";
        public const string PrescribedDrugChemicalName = "PrescribedDrugChemicalName";
        public const string DrugClass = "DrugClass";
        public const string DrugMfg = "DrugMfg";
        public const string DrugImprint = "DrugImprint";
        public const string DrugFormulation = "DrugFormulation";
        public const string DaysSupply = "DaysSupply";
        public const string DrugWarningLabel1 = "DrugWarningLabel1";
        public const string DrugWarningLabel2 = "DrugWarningLabel2";
        public const string DrugWarningLabel3 = "DrugWarningLabel3";
        public const string DrugWarningLabel4 = "DrugWarningLabel4";
        public const string DrugWarningLabel5 = "DrugWarningLabel5";
        public const string Sig = "Sig";
        public const string UnicodeSig = "UnicodeSig";
        public const string SafetyCap = "SafetyCap";
        public const string StoreDea = "StoreDEA";
        public const string StoreName = "StoreName";
        public const string StoreNumber = "StoreNumber";
        public const string StoreAddress = "StoreAddress";
        public const string StoreAddress1 = "Address1";
        public const string StoreAddress2 = "Address2";
        public const string StoreCity = "City";
        public const string StoreState = "State";
        public const string StoreZip = "Zip";
        public const string StorePhoneNumber = "StorePhoneNumber";
        public const string PharmacistName = "PharmacistName";
        public const string PharmacistTitle = "Title";
        public const string PharmacistFirstName = "FirstName";
        public const string PharmacistMiddleInitial = "MiddleInitial";
        public const string PharmacistLastName = "LastName";
        public const string RphLicenseNum = "RphLicenseNum";
        public const string RphInitials = "RphInitials";
        public const string TechInitials = "TechInitials";
        public const string SourceTerminal = "SourceTerminal";
        public const string PatientId = "PatientID";
        public const string PatientAddress = "PatientAddress";
        public const string PatientAddress1 = "Address1";
        public const string PatientAddress2 = "Address2";
        public const string PatientCity = "City";
        public const string PatientState = "State";
        public const string PatientZip = "Zip";
        public const string PatientPhoneNumber = "PatientPhoneNumber";
        public const string PatientSsn = "PatientSSN";
        public const string PatientDob = "PatientDOB";
        public const string PrescriberName = "PrescriberName";
        public const string PrescriberTitle = "Title";
        public const string PrescriberFirstName = "FirstName";
        /// <summary>
        /// This is spelled MiddleInital, unlike the MiddleInitial used for patient and pharmacist
        /// names. XML names match only exactly, so the two values are not interchangeable.
        /// </summary>
        public const string PrescriberMiddleInital = "MiddleInital";
        public const string PrescriberLastName = "LastName";
        public const string PrescriberDea = "PrescriberDea";
        public const string PrescriberAddress = "PrescriberAddress";
        public const string PrescriberAddress1 = "Address1";
        public const string PrescriberAddress2 = "Address2";
        public const string PrescriberCity = "City";
        public const string PrescriberState = "State";
        public const string PrescriberZip = "Zip";
        public const string PrescriberPhoneNumber = "PrescriberPhoneNumber";
        public const string PrescriberType = "PrescriberType";
        public const string WorkFlowBarCode = "WorkFlowBarcode";
        public const string Affiliate = "Affiliate";
        public const string FillDateText = "FillDateText";
        public const string RxExpirationDateText = "RxExpirationDateText";
        public const string ReasonPrescribed = "ReasonPrescribed";
        public const string DrugExpirationDateText = "DrugExpirationDateText";
        public const string WarningMessage = "WarningMessage";
        public const string ServiceCode = "ServiceCode";
        public const string LanguageCode = "LanguageCode";
        public const string BedLabel = "Bed:";
        public const string BedNumber = "BedNumber";
        public const string CustomerId = "CustomerID";
        public const string BillingCode = "BillingCode";
        public const string DiscardDate = "DiscardDate";
        public const string DrugStrength = "DrugStrength";
        public const string EntryDate = "EntryDate";
        public const string EntryInitials = "EntryInitials";
        public const string FacilityId = "FacilityID";
        public const string FamilyId = "FamilyID";
        public const string Liquid = "Liquid";
        public const string Partial = "Partial";
        public const string PillLineGroup = "PillLineGroup";
        public const string PrescriberNpi = "PrescriberNPI";
        public const string Price = "Price";
        public const string Refrigerated = "Refrigerated";
        public const string TotalPillsPrescribed = "TotalPillsPrescribed";
        public const string TotalPillsRemaining = "TotalPillsRemaining";

        /// <summary>
        /// A ScriptStatus child of EventContents marks a fill event, and EventResponseReader
        /// requires exactly one in the message.
        /// </summary>
        public const string ScriptStatus = "ScriptStatus";
        /// <summary>
        /// EventResponseReader reads this as a direct child of ScriptStatus and parses it into the
        /// fill event status enum. Address State elements sit under their own parents, so they are
        /// not picked up.
        /// </summary>
        public const string State = "State";
        public const string ErrorCode = "ErrorCode";
        public const string Replenisher = "Replenisher";
        public const string DropOffLocation = "DropOffLocation";
        public const string LotNumber = "LotNumber";
        public const string LotExpirationDate = "LotExpirationDate";
        /// <summary>
        /// This is parsed to an int, giving 0 when it is missing or not a whole number.
        /// </summary>
        public const string VialCount = "VialCount";
        #endregion
    }
}
