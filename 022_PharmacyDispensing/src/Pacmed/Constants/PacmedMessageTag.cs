/*
 * Names the elements and fixed values of the XML dispensing message: batch and drug list, drug and
 * bottle-size details, patient data with custom fields, and prescriptions with dose items. Names
 * prefixed with "drg:" are qualified names, so lookups with them match only when the document
 * binds that prefix; the rest are plain local names. Because these are const, their values are
 * copied into calling assemblies at build time, so changing a value needs those callers rebuilt.
 */
namespace Pharmacy.Dispensing.Pacmed.Constants
{
    public class PacmedMessageTag
    {
        /// <summary>
        /// String form of true for flag element text; "1" is also a valid true value for an XML
        /// Schema boolean.
        /// </summary>
        public const string TrueValue = "1";

        public const string Batch = "Batch";

        public const string DrugList = "DrugList";

        public const string Drug = "Drug";

        public const string DrugMnemonic = "drg:Mnemonic";

        public const string DrugShape = "drg:Shape";

        public const string DrugGenericName = "drg:GenericName";

        public const string DrugBrandName = "drg:BrandName";

        public const string DrugStrength = "drg:Strength";

        public const string DrugDin = "drg:DIN";

        public const string DrugManufacturer = "drg:Manufacturer";

        public const string DrugForm = "drg:Form";

        public const string DrugImprint1 = "drg:Imprint1";

        public const string BottleSize = "drg:BottleSize";

        public const string BottleSizeSize = "drg:Size";

        public const string BottleSizeCost = "drg:Cost";

        public const string BottleSizeUpc = "drg:UPC";

        public const string PatientRxs = "PatientRxs";

        public const string PatientInfo = "PatientInfo";

        /// <summary>
        /// The element name is "PatientID" even though the constant is PatientInfoId; lookups use
        /// the string value, so renaming the constant changes nothing in the XML.
        /// </summary>
        public const string PatientInfoId = "PatientID";

        public const string PatientInfoFirstName = "FirstName";

        public const string PatientInfoLastName = "LastName";

        public const string PatientInfoLanguage = "Language";

        public const string PatientInfoPatientDOB = "DateOfBirth";

        public const string PatientInfoFacility = "Facility";

        public const string PatientInfoLocation = "Location";

        public const string PatientInfoUnit = "Unit";

        public const string PatientInfoRoom = "Room";

        public const string PatientInfoBed = "Bed";

        public const string PatientInfoAddress1 = "Address1";

        public const string PatientInfoCity = "City";

        public const string PatientInfoState = "State";

        public const string PatientInfoCountry = "Country";

        public const string PatientInfoPostalCode = "PostalCode";

        public const string CustomFieldType = "CustomField";

        public const string CustomFieldTypeFieldName = "FieldName";

        public const string CustomFieldTypeValue = "Value";

        public const string CustomFieldTypeFieldNameTable = "Table";

        public const string CustomFieldTypeFieldNameCompleteLocation = "CompleteLocation";

        public const string Rx = "Rx";

        public const string RxItems = "RxItems";

        /// <summary>
        /// "DrugMnemonic" has no prefix, unlike DrugMnemonic's "drg:Mnemonic", so the two match
        /// different elements and cannot be swapped in lookups.
        /// </summary>
        public const string RxItemsDrugMnemonic = "DrugMnemonic";

        public const string RxItemsDose = "Dose";

        public const string RxItemsDoseQuantity = "Quantity";

        public const string RxItemsDoseAdministration = "Administration";

        public const string RxItemsDosePrn = "PRN";

        public const string RxItemsToCrush = "ToCrush";

        public const string RxItemsPackAlone = "PackAlone";

        public const string RxNumber = "RxNumber";

        public const string RxRemainingRenewals = "RemainingRenewals";

        public const string DoctorName = "DoctorName";

        public const string RxDirections = "Directions";

        public const string RxComments = "Comments";

        public const string OrderType = "OrderType";

        public const string MultipleDrugsPerBag = "MultipleDrugsPerBag";

        public const string SingleDrugPerBag = "SingleDrugPerBag";
    }
}
