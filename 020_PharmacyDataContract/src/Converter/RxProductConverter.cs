/*
 * Maps product details in both directions between a flat RxProduct and the sectioned
 * PrescriptionServiceDataContract, whose values live in its Common, PrescriptionServiceSpecific
 * and PrescriptionSpecific parts. The instance Copy overrides only forward to the static CopyTo
 * pair, so callers can use either a converter object or the static methods. The two CopyTo methods
 * mirror each other field for field, so a field added to one direction must also be added to the
 * other or it is lost on a round trip. Nested objects and arrays go through the Clone and
 * CloneArray helpers, and every other value is assigned directly.
 */
using System;
using System.Globalization;
using Infrastructure.Common.Converter;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Converter
{
    /// <summary>
    /// The Copy and CopyTo overloads differ only in argument types, so which one runs depends on
    /// the static types of source and destination at the call site.
    /// </summary>
    public class RxProductConverter : PharmacyConverterBase<RxProduct, PrescriptionServiceDataContract>
    {
        public override void Copy(CultureInfo culture, RxProduct source, PrescriptionServiceDataContract destination)
        {
            CopyTo(culture, source, destination);
        }
        public override void Copy(CultureInfo culture, PrescriptionServiceDataContract source, RxProduct destination)
        {
            CopyTo(culture, source, destination);
        }
        /// <summary>
        /// Writes into destination.Common, PrescriptionServiceSpecific and PrescriptionSpecific
        /// without null checks, so all three sections must already exist, and source must be
        /// non-null. Only the listed fields are assigned, so any other values already on the
        /// destination stay as they are.
        /// </summary>
        public static void CopyTo(CultureInfo culture, RxProduct source, PrescriptionServiceDataContract destination)
        {
            // Compound and MedicationFormDescription go through the Clone helper rather than plain
            // assignment, and the reverse method treats them the same way.
            destination.Common.Compound = PharmacyConverterBaseWithoutEmptyCtor<RxProduct, PrescriptionServiceDataContract>.Clone(source.Compound);
            destination.Common.ImageUniqueId = source.ImageUniqueId;
            destination.Common.MedicationForm = source.MedicationForm;
            destination.Common.MedicationFormDescription = PharmacyConverterBaseWithoutEmptyCtor<RxProduct, PrescriptionServiceDataContract>.Clone(source.MedicationFormDescription);
            destination.Common.MedicationFormUniqueId = source.MedicationFormUniqueId;
            destination.Common.MedicationGenericName = source.MedicationGenericName;
            destination.Common.MedicationStrength = source.MedicationStrength;
            // ProductExpirationDate is kept in the service-specific section rather than Common,
            // and the reverse method reads it back from there.
            destination.PrescriptionServiceSpecific.ProductExpirationDate = source.ProductExpirationDate;
            destination.Common.ProductIdentifier = source.ProductIdentifier;
            destination.Common.ProductName = source.ProductName;
            destination.Common.ProductLegalStatus = source.ProductLegalStatus;
            destination.Common.ProductPackUniqueId = source.ProductPackUniqueId;
            // Property names differ between the two types here: ProductPackUnitUniqueId maps to
            // PackUnitUniqueId, and further down MedicationManuf maps to MedicationManufacturer.
            destination.Common.PackUnitUniqueId = source.ProductPackUnitUniqueId;
            destination.Common.ProductUniqueId = source.ProductUniqueId;
            // RxLegalStatus is the only product field stored in PrescriptionSpecific, while
            // ProductLegalStatus above stays in Common.
            destination.PrescriptionSpecific.RxLegalStatus = source.RxLegalStatus;
            destination.Common.MedicationManufacturer = source.MedicationManuf;
            destination.Common.MedicationPackSize = source.MedicationPackSize;
            destination.Common.IsProductGenericImageVisible = source.IsProductGenericImageVisible;
            destination.Common.GenericCode = source.GenericCode;
            destination.Common.OralSolid = source.OralSolid;
            // The three array-valued fields, PackCoverages, ProductCategories and
            // ProductWarningCodes, all go through CloneArray.
            destination.Common.PackCoverages = PharmacyConverterBaseWithoutEmptyCtor<RxProduct, PrescriptionServiceDataContract>.CloneArray(source.PackCoverages);
            // MedicationLot is stored in PrescriptionServiceSpecific, like ProductExpirationDate.
            destination.PrescriptionServiceSpecific.MedicationLot = source.MedicationLot;
            destination.Common.ProductCategories = PharmacyConverterBaseWithoutEmptyCtor<RxProduct, PrescriptionServiceDataContract>.CloneArray(source.ProductCategories);
            destination.Common.AdministrativeServiceType = source.AdministrativeServiceType;
            destination.Common.IsProductActive = source.IsProductActive;
            destination.Common.IsPackActive = source.IsPackActive;
            destination.Common.IsRedirectPack = source.IsRedirectPack;
            destination.Common.RedirectionPackUniqueId = source.RedirectionPackUniqueId;
            destination.Common.PackDeactivationReason = source.PackDeactivationReason;
            destination.Common.HasInventoryDevice = source.HasInventoryDevice;
            destination.Common.ProductWarningCodes = PharmacyConverterBaseWithoutEmptyCtor<RxProduct, PrescriptionServiceDataContract>.CloneArray(source.ProductWarningCodes);
            destination.Common.InventoryManaged = source.InventoryManaged;
        }
        /// <summary>
        /// Reverse direction: reads from all three source sections without null checks and writes
        /// each value to the flat RxProduct property of the matching name. It applies the same two
        /// renamings as the forward method.
        /// </summary>
        public static void CopyTo(CultureInfo culture, PrescriptionServiceDataContract source, RxProduct destination)
        {
            destination.Compound = PharmacyConverterBaseWithoutEmptyCtor<RxProduct, PrescriptionServiceDataContract>.Clone(source.Common.Compound);
            destination.ImageUniqueId = source.Common.ImageUniqueId;
            destination.MedicationForm = source.Common.MedicationForm;
            destination.MedicationFormDescription = PharmacyConverterBaseWithoutEmptyCtor<RxProduct, PrescriptionServiceDataContract>.Clone(source.Common.MedicationFormDescription);
            destination.MedicationFormUniqueId = source.Common.MedicationFormUniqueId;
            destination.MedicationGenericName = source.Common.MedicationGenericName;
            destination.MedicationStrength = source.Common.MedicationStrength;
            destination.ProductExpirationDate = source.PrescriptionServiceSpecific.ProductExpirationDate;
            destination.ProductIdentifier = source.Common.ProductIdentifier;
            destination.ProductName = source.Common.ProductName;
            destination.ProductLegalStatus = source.Common.ProductLegalStatus;
            destination.ProductPackUniqueId = source.Common.ProductPackUniqueId;
            destination.ProductPackUnitUniqueId = source.Common.PackUnitUniqueId;
            destination.ProductUniqueId = source.Common.ProductUniqueId;
            destination.RxLegalStatus = source.PrescriptionSpecific.RxLegalStatus;
            destination.MedicationManuf = source.Common.MedicationManufacturer;
            destination.MedicationPackSize = source.Common.MedicationPackSize;
            destination.IsProductGenericImageVisible = source.Common.IsProductGenericImageVisible;
            destination.GenericCode = source.Common.GenericCode;
            destination.OralSolid = source.Common.OralSolid;
            destination.PackCoverages = PharmacyConverterBaseWithoutEmptyCtor<RxProduct, PrescriptionServiceDataContract>.CloneArray(source.Common.PackCoverages);
            destination.MedicationLot = source.PrescriptionServiceSpecific.MedicationLot;
            destination.ProductCategories = PharmacyConverterBaseWithoutEmptyCtor<RxProduct, PrescriptionServiceDataContract>.CloneArray(source.Common.ProductCategories);
            destination.AdministrativeServiceType = source.Common.AdministrativeServiceType;
            destination.IsProductActive = source.Common.IsProductActive;
            destination.IsPackActive = source.Common.IsPackActive;
            destination.IsRedirectPack = source.Common.IsRedirectPack;
            destination.RedirectionPackUniqueId = source.Common.RedirectionPackUniqueId;
            destination.PackDeactivationReason = source.Common.PackDeactivationReason;
            destination.HasInventoryDevice = source.Common.HasInventoryDevice;
            destination.ProductWarningCodes = PharmacyConverterBaseWithoutEmptyCtor<RxProduct, PrescriptionServiceDataContract>.CloneArray(source.Common.ProductWarningCodes);
            destination.InventoryManaged = source.Common.InventoryManaged;
        }
    }
}
