/*
 * Maps prescription data between the RxOriginalPrescription model and two contract shapes,
 * PrescriptionDataContract and PrescriptionServiceDataContract. Each contract splits the data into
 * a prescription-specific section and a common section. The two Copy overrides hand off to static
 * CopyTo overloads, and the compiler picks among those by the static types of source and
 * destination. The whole-contract overloads only route each section to a field-by-field overload,
 * so a field is added once per direction and both contract shapes pick it up. A separate overload
 * fills only the common section of a service contract from an RxProduct.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.CDM;
using Infrastructure.Common.Converter;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Note;

namespace Pharmacy.DataContract.Converter
{
    /// <summary>
    /// The attribute names this class as its own TypeConverter, and the two Copy overrides cover
    /// the model-to-contract and contract-to-model directions.
    /// </summary>
    [TypeConverter(typeof(RxOriginalPrescriptionConverter))]
    public class RxOriginalPrescriptionConverter :
        PharmacyConverterBase<RxOriginalPrescription, PrescriptionDataContract>
    {
        #region Copy

        /// <summary>
        /// Overload resolution sends this call to the CopyTo that takes a whole
        /// PrescriptionDataContract as destination.
        /// </summary>
        public override void Copy(CultureInfo culture, RxOriginalPrescription source, PrescriptionDataContract destination)
        {
            RxOriginalPrescriptionConverter.CopyTo(culture, source, destination);
        }

        /// <summary>
        /// Overload resolution sends this call to the CopyTo that reads a whole
        /// PrescriptionDataContract into the model.
        /// </summary>
        public override void Copy(CultureInfo culture, PrescriptionDataContract source, RxOriginalPrescription destination)
        {
            RxOriginalPrescriptionConverter.CopyTo(culture, source, destination);
        }

        #endregion

        #region CopyTo

        /// <summary>
        /// destination.PrescriptionSpecific and destination.Common are used without a null check,
        /// so the caller must pass a contract whose sections already exist, or a
        /// NullReferenceException is thrown.
        /// </summary>
        public static void CopyTo(CultureInfo culture, RxOriginalPrescription source, PrescriptionDataContract destination)
        {
            CopyTo(culture, source, destination.PrescriptionSpecific);
            CopyTo(culture, source, destination.Common);
        }

        /// <summary>
        /// Same split as the overload above, but a service contract keeps its common data in
        /// OriginalCommon, which receives the same fields that Common does there.
        /// </summary>
        public static void CopyTo(CultureInfo culture, RxOriginalPrescription source, PrescriptionServiceDataContract destination)
        {
            CopyTo(culture, source, destination.PrescriptionSpecific);
            CopyTo(culture, source, destination.OriginalCommon);
        }

        /// <summary>
        /// Reads the common section first and the specific section second. The two field lists
        /// write different model properties, so swapping the order would not change the result for
        /// the fields listed here.
        /// </summary>
        public static void CopyTo(CultureInfo culture, PrescriptionDataContract source, RxOriginalPrescription destination)
        {
            CopyTo(culture, source.Common, destination);
            CopyTo(culture, source.PrescriptionSpecific, destination);
        }

        /// <summary>
        /// Service-contract counterpart of the overload above: OriginalCommon is read in place of
        /// Common, and both sub-objects must be non-null.
        /// </summary>
        public static void CopyTo(CultureInfo culture, PrescriptionServiceDataContract source, RxOriginalPrescription destination)
        {
            CopyTo(culture, source.OriginalCommon, destination);
            CopyTo(culture, source.PrescriptionSpecific, destination);
        }

        /// <summary>
        /// Identifiers, dates, quantities, statuses and options are assigned as they are, while
        /// nested contract objects go through Clone.
        /// </summary>
        public static void CopyTo(CultureInfo culture, RxOriginalPrescription source, PrescriptionSpecificDataContract destination)
        {
            destination.UniqueId = source.UniqueId;
            destination.PrescriptionId = source.PrescriptionId;
            destination.PrescriptionIdentifier = source.PrescriptionIdentifier;
            destination.PatientUniqueId = source.PatientUniqueId;
            destination.RxNumber = source.RxNumber;
            destination.WrittenDate = source.WrittenDate;
            destination.QtyPrescribed = source.QtyPrescribed;
            destination.NumberOfRefills = source.NumberOfRefills;
            destination.QtyMaxIssuedByService = source.QtyMaxIssuedByService;
            destination.StopDate = source.StopDate;
            destination.RxExpiryDate = source.RxExpiryDate;
            destination.Attribute = source.Attribute;
            destination.RxPrescriberType = source.RxPrescriberType;
            destination.RxAuthoritativeSource = source.RxAuthoritativeSource;
            destination.RxLegalStatus = source.RxLegalStatus;
            destination.OriginalRxNumber = source.OriginalRxNumber;
            destination.RxStatus = source.RxStatus;
            destination.RxStatusDetail = source.RxStatusDetail;
            destination.RxStatusPrescriber = source.RxStatusPrescriber;
            destination.RxReleaseDetail = source.RxReleaseDetail;
            destination.TransferredInQty = source.TransferredInQty;
            // RxStatusNote and HoaCalendar go through Clone rather than plain assignment, as do
            // the indications and both transfer objects below.
            destination.RxStatusNote = Clone<NoteDataContract>(source.RxStatusNote);
            destination.HoaCalendar = Clone<HoaCalendarDataContract>(source.HoaCalendar);
            destination.ProductSelection = source.ProductSelection;
            destination.DUROptions = source.DUROptions;
            destination.TreatmentTypeUniqueId = source.TreatmentTypeUniqueId;
            // The model calls this property Indications while the contract calls it
            // PrescriptionIndications; the reverse overload maps them back under the same pairing.
            destination.PrescriptionIndications = Clone<PrescriptionIndicationsDataContract>(source.Indications);
            destination.Transfer = Clone<TransferDataContract>(source.Transfer);
            destination.TransferIN = Clone<TransferDataContract>(source.TransferIN);
            destination.OriginalQtyPrescribed = source.OriginalQtyPrescribed;
            destination.OriginalTotalQtyPrescribed = source.OriginalTotalQtyPrescribed;
            destination.OriginalNumberOfRefills = source.OriginalNumberOfRefills;
            destination.OriginalAdministrationRouteUniqueId = source.OriginalAdministrationRouteUniqueId;
            destination.OriginalAdministrationRouteName = source.OriginalAdministrationRouteName;
            destination.OriginalMinimumRefillInterval = source.OriginalMinimumRefillInterval;
            destination.RxDisNumber = source.RxDisNumber;
            destination.DisOriginalTxNumber = source.DisOriginalTxNumber;
            destination.ExpectedServiceDate = source.ExpectedServiceDate;
            // The model's CreationDate fills PrescriptionCreationDate here in addition to
            // CreationDate in the common section. The reverse overload never reads
            // PrescriptionCreationDate, so on the way back the date comes only from the common
            // section.
            destination.PrescriptionCreationDate = source.CreationDate;
        }

        /// <summary>
        /// Copies the product, medication, prescriber, Sig and health-professional fields that the
        /// contract keeps in its common section.
        /// </summary>
        public static void CopyTo(CultureInfo culture, RxOriginalPrescription source, PrescriptionServiceCommonDataContract destination)
        {
            destination.CreationDate = source.CreationDate;
            destination.CreationUserUniqueId = source.CreationUserUniqueId;
            destination.PrescriberUniqueId = source.PrescriberUniqueId;
            destination.PrescriberProfessionalType = Clone<ProfessionalTypeDataContract>(source.PrescriberProfessionalType);
            destination.PrescriberEstablishmentUniqueId = source.PrescriberEstablishmentUniqueId;
            destination.ProductPackUniqueId = source.ProductPackUniqueId;
            destination.ProductUniqueId = source.ProductUniqueId;
            destination.ImageUniqueId = source.ImageUniqueId;
            destination.ProductIdentifier = source.ProductIdentifier;
            destination.MedicationGenericName = source.MedicationGenericName;
            destination.ProductName = source.ProductName;
            destination.MedicationStrength = source.MedicationStrength;
            destination.MedicationForm = source.MedicationForm;
            // The (object) cast makes this a reference null check that bypasses any == operator
            // StringDataContract may define. When the description is null, or its Current text is
            // null or empty, a new StringDataContract is built from MedicationForm; a description
            // whose Current is "" is replaced that way, while one with non-empty Current is
            // cloned. The same rule appears in both other common-section overloads.
            destination.MedicationFormDescription = (object)source.MedicationFormDescription == null || String.IsNullOrEmpty(source.MedicationFormDescription.Current) ? new StringDataContract(source.MedicationForm) : Clone<StringDataContract>(source.MedicationFormDescription);
            destination.MedicationFormUniqueId = source.MedicationFormUniqueId;
            destination.DaysSupply = source.DaysSupply;
            destination.Sig = source.Sig;
            destination.SigDecoded = source.SigDecoded;
            destination.SigDecodedNonLatin = source.SigDecodedNonLatin;
            destination.Indication = source.Indication;
            destination.IndicationDecoded = source.IndicationDecoded;
            destination.IsPrn = source.IsPrn;
            destination.IsDevice = source.IsDevice;
            destination.HealthProfessionalDisLicenseExistsAtImport = source.HealthProfessionalDisLicenseExistsAtImport;
            destination.Compound = Clone<PrescriptionCompoundDataContract>(source.Compound);
            destination.HealthProfessional = Clone<HealthProfessionalDataContract>(source.HealthProfessional);
            // The establishment and restriction arrays go through CloneArray, while single nested
            // objects use Clone.
            destination.HealthProfessionalEstablishments = CloneArray<HealthProfessionalEstablishmentDataContract>(source.HealthProfessionalEstablishments);
            destination.HealthProfessionalRestrictions = CloneArray<HealthProfessionalRestrictionDataContract>(source.HealthProfessionalRestrictions);
            destination.ProductLegalStatus = source.ProductLegalStatus;
        }

        /// <summary>
        /// Mirrors the outgoing specific copy with the same field list, except that
        /// PrescriptionCreationDate has no counterpart in this direction.
        /// </summary>
        public static void CopyTo(CultureInfo culture, PrescriptionSpecificDataContract source, RxOriginalPrescription destination)
        {
            destination.UniqueId = source.UniqueId;
            destination.PrescriptionId = source.PrescriptionId;
            destination.PrescriptionIdentifier = source.PrescriptionIdentifier;
            destination.PatientUniqueId = source.PatientUniqueId;
            destination.RxNumber = source.RxNumber;
            destination.WrittenDate = source.WrittenDate;
            destination.QtyPrescribed = source.QtyPrescribed;
            destination.NumberOfRefills = source.NumberOfRefills;
            destination.QtyMaxIssuedByService = source.QtyMaxIssuedByService;
            destination.StopDate = source.StopDate;
            destination.RxExpiryDate = source.RxExpiryDate;
            destination.Attribute = source.Attribute;
            destination.RxPrescriberType = source.RxPrescriberType;
            destination.RxAuthoritativeSource = source.RxAuthoritativeSource;
            destination.RxLegalStatus = source.RxLegalStatus;
            destination.OriginalRxNumber = source.OriginalRxNumber;
            destination.RxStatus = source.RxStatus;
            destination.RxStatusDetail = source.RxStatusDetail;
            destination.RxStatusPrescriber = source.RxStatusPrescriber;
            destination.RxReleaseDetail = source.RxReleaseDetail;
            destination.TransferredInQty = source.TransferredInQty;
            destination.RxStatusNote = Clone<NoteDataContract>(source.RxStatusNote);
            destination.HoaCalendar = Clone<HoaCalendarDataContract>(source.HoaCalendar);
            destination.ProductSelection = source.ProductSelection;
            destination.DUROptions = source.DUROptions;
            destination.TreatmentTypeUniqueId = source.TreatmentTypeUniqueId;
            // PrescriptionIndications on the contract lands in the model's Indications property.
            destination.Indications = Clone<PrescriptionIndicationsDataContract>(source.PrescriptionIndications);
            destination.Transfer = Clone<TransferDataContract>(source.Transfer);
            destination.TransferIN = Clone<TransferDataContract>(source.TransferIN);
            destination.OriginalQtyPrescribed = source.OriginalQtyPrescribed;
            destination.OriginalTotalQtyPrescribed = source.OriginalTotalQtyPrescribed;
            destination.OriginalNumberOfRefills = source.OriginalNumberOfRefills;
            destination.OriginalAdministrationRouteUniqueId = source.OriginalAdministrationRouteUniqueId;
            destination.OriginalAdministrationRouteName = source.OriginalAdministrationRouteName;
            destination.OriginalMinimumRefillInterval = source.OriginalMinimumRefillInterval;
            destination.RxDisNumber = source.RxDisNumber;
            destination.DisOriginalTxNumber = source.DisOriginalTxNumber;
            destination.ExpectedServiceDate = source.ExpectedServiceDate;
        }

        /// <summary>
        /// Mirrors the outgoing common copy, including the MedicationForm substitution for an
        /// absent or empty MedicationFormDescription, so that rule applies in both directions.
        /// </summary>
        public static void CopyTo(CultureInfo culture, PrescriptionServiceCommonDataContract source, RxOriginalPrescription destination)
        {
            destination.CreationDate = source.CreationDate;
            destination.CreationUserUniqueId = source.CreationUserUniqueId;
            destination.PrescriberUniqueId = source.PrescriberUniqueId;
            destination.PrescriberProfessionalType = Clone<ProfessionalTypeDataContract>(source.PrescriberProfessionalType);
            destination.PrescriberEstablishmentUniqueId = source.PrescriberEstablishmentUniqueId;
            destination.ProductPackUniqueId = source.ProductPackUniqueId;
            destination.ProductUniqueId = source.ProductUniqueId;
            destination.ImageUniqueId = source.ImageUniqueId;
            destination.ProductIdentifier = source.ProductIdentifier;
            destination.MedicationGenericName = source.MedicationGenericName;
            destination.ProductName = source.ProductName;
            destination.MedicationStrength = source.MedicationStrength;
            destination.MedicationForm = source.MedicationForm;
            destination.MedicationFormDescription = (object)source.MedicationFormDescription == null || String.IsNullOrEmpty(source.MedicationFormDescription.Current) ? new StringDataContract(source.MedicationForm) : Clone<StringDataContract>(source.MedicationFormDescription);
            destination.MedicationFormUniqueId = source.MedicationFormUniqueId;
            destination.DaysSupply = source.DaysSupply;
            destination.Sig = source.Sig;
            destination.SigDecoded = source.SigDecoded;
            destination.SigDecodedNonLatin = source.SigDecodedNonLatin;
            destination.Indication = source.Indication;
            destination.IndicationDecoded = source.IndicationDecoded;
            destination.IsPrn = source.IsPrn;
            destination.IsDevice = source.IsDevice;
            destination.HealthProfessionalDisLicenseExistsAtImport = source.HealthProfessionalDisLicenseExistsAtImport;
            destination.Compound = Clone<PrescriptionCompoundDataContract>(source.Compound);
            destination.HealthProfessional = Clone<HealthProfessionalDataContract>(source.HealthProfessional);
            destination.HealthProfessionalEstablishments = CloneArray<HealthProfessionalEstablishmentDataContract>(source.HealthProfessionalEstablishments);
            destination.HealthProfessionalRestrictions = CloneArray<HealthProfessionalRestrictionDataContract>(source.HealthProfessionalRestrictions);
            destination.ProductLegalStatus = source.ProductLegalStatus;
        }

        /// <summary>
        /// Writes only into destination.OriginalCommon, leaving PrescriptionSpecific and the
        /// prescriber, Sig and health-professional fields untouched; OriginalCommon must already
        /// exist. It also sets product fields that the prescription overloads never write, such as
        /// pack coverages, categories, activity and redirection flags, and warning codes.
        /// </summary>
        public static void CopyTo(CultureInfo culture, RxProduct source, PrescriptionServiceDataContract destination)
        {
            destination.OriginalCommon.Compound = Clone<PrescriptionCompoundDataContract>(source.Compound);
            destination.OriginalCommon.ImageUniqueId = source.ImageUniqueId;
            destination.OriginalCommon.MedicationForm = source.MedicationForm;
            // Same MedicationForm fallback as in the prescription overloads: a null description or
            // one with empty Current is rebuilt from MedicationForm.
            destination.OriginalCommon.MedicationFormDescription = (object)source.MedicationFormDescription == null || String.IsNullOrEmpty(source.MedicationFormDescription.Current) ? new StringDataContract(source.MedicationForm) : Clone<StringDataContract>(source.MedicationFormDescription);
            destination.OriginalCommon.MedicationFormUniqueId = source.MedicationFormUniqueId;
            destination.OriginalCommon.MedicationGenericName = source.MedicationGenericName;
            destination.OriginalCommon.MedicationStrength = source.MedicationStrength;
            destination.OriginalCommon.ProductIdentifier = source.ProductIdentifier;
            destination.OriginalCommon.ProductName = source.ProductName;
            destination.OriginalCommon.ProductLegalStatus = source.ProductLegalStatus;
            destination.OriginalCommon.ProductPackUniqueId = source.ProductPackUniqueId;
            // Source and destination names differ here: ProductPackUnitUniqueId goes to
            // PackUnitUniqueId, and two lines down MedicationManuf goes to MedicationManufacturer.
            destination.OriginalCommon.PackUnitUniqueId = source.ProductPackUnitUniqueId;
            destination.OriginalCommon.ProductUniqueId = source.ProductUniqueId;
            destination.OriginalCommon.MedicationManufacturer = source.MedicationManuf;
            destination.OriginalCommon.MedicationPackSize = source.MedicationPackSize;
            destination.OriginalCommon.IsProductGenericImageVisible = source.IsProductGenericImageVisible;
            destination.OriginalCommon.GenericCode = source.GenericCode;
            destination.OriginalCommon.OralSolid = source.OralSolid;
            destination.OriginalCommon.PackCoverages = CloneArray<PackCoverageDataContract>(source.PackCoverages);
            destination.OriginalCommon.ProductCategories = CloneArray<ProductCategoryDataContract>(source.ProductCategories);
            destination.OriginalCommon.AdministrativeServiceType = source.AdministrativeServiceType;
            destination.OriginalCommon.IsProductActive = source.IsProductActive;
            destination.OriginalCommon.IsPackActive = source.IsPackActive;
            destination.OriginalCommon.IsRedirectPack = source.IsRedirectPack;
            destination.OriginalCommon.RedirectionPackUniqueId = source.RedirectionPackUniqueId;
            destination.OriginalCommon.PackDeactivationReason = source.PackDeactivationReason;
            destination.OriginalCommon.HasInventoryDevice = source.HasInventoryDevice;
            destination.OriginalCommon.ProductWarningCodes = CloneArray<ProductWarningCodeDataContract>(source.ProductWarningCodes);
            destination.OriginalCommon.InventoryManaged = source.InventoryManaged;
        }
        #endregion
    }
}
