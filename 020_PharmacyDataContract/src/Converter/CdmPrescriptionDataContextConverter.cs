/*
 * Fills display details on prescription contracts from a CDM data-context bundle. Each lookup uses
 * an id the destination already holds (prescriber, pharmacists, product pack, compound
 * ingredients, administration routes, supplier, patient cards), finds the match in a list on the
 * source, and copies the matched names and attributes onto the destination in place. There are two
 * overload families. The PrescriptionServiceDataContract family also covers the original
 * prescriber and compound, patient cards, special considerations, the current route and the
 * supplier. The PrescriptionDataContract family covers only the current prescriber, transfers,
 * products and the original route name. Only the CDM-to-prescription direction is supported; the
 * reverse Copy throws.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Pharmacy.DataContract.Patient;
using Infrastructure.DataContract.CDM;
using Infrastructure.Common.Converter;
using System.Globalization;
using Pharmacy.DataContract.Prescription;
using ThirdPartySpecialConsiderationDataContract = Pharmacy.DataContract.Prescription.ThirdPartySpecialConsiderationDataContract;

namespace Pharmacy.DataContract.Converter
{
    /// <summary>
    /// The attribute registers this same class as the TypeConverter for its own type.
    /// </summary>
    [TypeConverter(typeof(CdmPrescriptionDataContextConverter))]
    public class CdmPrescriptionDataContextConverter : PharmacyConverterBase<PrescriptionServiceDataContract, CdmPrescriptionDataContextDataContract>
    {
        /// <summary>
        /// Both CopyTo overloads return at once on a null source. Otherwise this one runs in order:
        /// health professionals, products, then cards and special considerations, and only then
        /// resolves route and supplier names. The destination, its PrescriptionServiceSpecific,
        /// PrescriptionSpecific, Common and OriginalCommon parts are dereferenced without checks,
        /// so they must be non-null.
        /// </summary>
        public static void CopyTo(CultureInfo currentCulture, CdmPrescriptionDataContextDataContract source, PrescriptionServiceDataContract destination)
        {
            if (source == null) return;
            CopyToHealthProfessional(source, destination);
            CopyToProducts(currentCulture, source, destination);
            CopyToPatientCardsAndSpecialConsiderations(source, destination);

            // FirstOrDefault takes the first route whose UniqueId equals the destination's id. A
            // null list or no match leaves adm null.
            ListItemDataContract adm = source.AdministrationRoutes != null
                ? source.AdministrationRoutes.FirstOrDefault(admRoute => admRoute.UniqueId == destination.PrescriptionServiceSpecific.AdministrationRouteUniqueId)
                : null;
            // An unresolved route clears the name to an empty string instead of keeping an older
            // value. For example, id X absent from AdministrationRoutes gives "".
            destination.PrescriptionServiceSpecific.AdministrationRouteName = adm != null ? adm.Text.GetCurrentString(currentCulture) : string.Empty;

            // The original route is resolved from its own list and its own id, so the current and
            // original names can differ.
            ListItemDataContract originalAdministrationRoute = source.OriginalAdministrationRoutes != null
                ? source.OriginalAdministrationRoutes.FirstOrDefault(admRoute => admRoute.UniqueId == destination.PrescriptionSpecific.OriginalAdministrationRouteUniqueId)
                : null;
            destination.PrescriptionSpecific.OriginalAdministrationRouteName = originalAdministrationRoute != null ? originalAdministrationRoute.Text.GetCurrentString(currentCulture) : string.Empty;

            // The supplier is looked up only when the destination has a supplier id and the source
            // has a supplier list. Unlike the route names, PrescriptionSupplierName is left
            // untouched, not cleared, when either is missing or nothing matches.
            if (destination.PrescriptionServiceSpecific.SupplierUniqueId != null && source.PrescriptionsSuppliers != null)
            {

                SupplierDataContract supplier =
                    source.PrescriptionsSuppliers.FirstOrDefault(ps => ps.UniqueId == destination.PrescriptionServiceSpecific.SupplierUniqueId);
                if (supplier != null)
                {
                    // This reads Name.Current rather than calling GetCurrentString, so
                    // currentCulture is not passed here.
                    destination.PrescriptionServiceSpecific.PrescriptionSupplierName = supplier.Name.Current;
                }
            }
        }

        /// <summary>
        /// The two branches exclude each other. A compound prepared for another establishment
        /// stamps every special consideration from one generic card chosen by insurer type.
        /// Otherwise each applicable patient card is refreshed from source.Cards, and its values
        /// are pushed to the special considerations tied to that card.
        /// </summary>
        private static void CopyToPatientCardsAndSpecialConsiderations(CdmPrescriptionDataContextDataContract source, PrescriptionServiceDataContract destination)
        {
            // IsPreparedForAnotherEstablishment is read only after IsCompound() returns true. When
            // this outer condition holds, the else-if is skipped even if the inner null checks
            // fail, so patient cards are then not touched at all.
            if (destination.IsCompound() && destination.Common.Compound.IsPreparedForAnotherEstablishment)
            {
                if (destination.PrescriptionServiceSpecific.SpecialConsiderations != null && destination.Common.Compound.PatientInsurerType != null)
                {
                    // One generic card is fetched for the compound's insurer type and applied to
                    // all special considerations, whatever their CardUniqueId.
                    Pharmacy.DataContract.Patient.PatientCardDataContract genericCard =
                        GenericPatientCoverageCard.GetGenericPatientCardForInsurerType(destination.Common.Compound.PatientInsurerType.Value);

                    foreach (ThirdPartySpecialConsiderationDataContract sc in destination.PrescriptionServiceSpecific.SpecialConsiderations)
                    {
                        sc.AdjudicatorAgreementType = genericCard.AdjudicatorAgreementType;
                        sc.ThirdPartyUniqueId = genericCard.ThirdPartyUniqueId;
                    }
                }
            }
            else if (destination.PrescriptionServiceSpecific.ApplicablePatientCards != null && source.Cards != null)
            {
                foreach (PatientCardDataContract pCard in destination.PrescriptionServiceSpecific.ApplicablePatientCards)
                {
                    // Source cards are matched on CardUniqueId against the applicable card's
                    // Card.UniqueId, and the first match wins.
                    CdmPrescriptionCardDataContextDataContract card = source.Cards.FirstOrDefault(i => i.CardUniqueId == pCard.Card.UniqueId);
                    if (card != null)
                    {
                        // ThirdPartyUniqueId is copied whenever a match exists.
                        // AdjudicatorAgreementType only changes when the source has a value, so a
                        // null AgreementType keeps the card's current type.
                        pCard.ThirdPartyUniqueId = card.ThirdPartyUniqueId;
                        if (card.AgreementType != null)
                            pCard.AdjudicatorAgreementType = card.AgreementType.Value;
                    }

                    // This step runs even when no source card matched. The linked special
                    // considerations then receive the card's unchanged values. For example,
                    // unmatched card A with third party T passes T to every consideration whose
                    // CardUniqueId is A's.
                    if (destination.PrescriptionServiceSpecific.SpecialConsiderations != null)
                    {
                        // Considerations are filtered by CardUniqueId and materialized with
                        // ToArray before iterating. Each one is overwritten from the card, so all
                        // considerations for one card end up with identical third-party and
                        // agreement values.
                        foreach (
                            ThirdPartySpecialConsiderationDataContract sc in
                                destination.PrescriptionServiceSpecific.SpecialConsiderations.Where(sc =>
                                                                                                     sc.CardUniqueId == pCard.Card.UniqueId).ToArray())
                        {
                            sc.ThirdPartyUniqueId = pCard.ThirdPartyUniqueId;
                            sc.AdjudicatorAgreementType = pCard.AdjudicatorAgreementType;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resolves every health-professional id on the service contract against
        /// source.HealthProfessionals. The ids are the current and original prescribers, the
        /// contacted and user pharmacists of both transfers, and the Rx-status prescriber. A null
        /// HealthProfessionals list skips the whole method and leaves all of these as they were.
        /// </summary>
        private static void CopyToHealthProfessional(CdmPrescriptionDataContextDataContract source, PrescriptionServiceDataContract destination)
        {
            if (source.HealthProfessionals != null)
            {
                // Guid.Empty counts as no prescriber: HealthProfessional, establishments and
                // restrictions are then left untouched rather than cleared.
                if (destination.Common.PrescriberUniqueId != Guid.Empty)
                {
                    // A prescriber id with no match sets HealthProfessional to the FirstOrDefault
                    // default. Establishments and restrictions become fresh arrays filtered by
                    // HealthProfessionalUniqueId, which are empty if nothing matches. Both source
                    // lists are enumerated without a null check.
                    destination.Common.HealthProfessional = source.HealthProfessionals.FirstOrDefault(i => i.UniqueId == destination.Common.PrescriberUniqueId);
                    destination.Common.HealthProfessionalEstablishments = source.HealthProfessionalEstablishments.Where(
                        i => i.HealthProfessionalUniqueId == destination.Common.PrescriberUniqueId).ToArray();
                    destination.Common.HealthProfessionalRestrictions = source.HealthProfessionalRestrictions.Where(i => i.HealthProfessionalUniqueId == destination.Common.PrescriberUniqueId).ToArray();
                }

                // The original prescriber is resolved the same way into OriginalCommon,
                // independently of the current one.
                if (destination.OriginalCommon.PrescriberUniqueId != Guid.Empty)
                {
                    destination.OriginalCommon.HealthProfessional = source.HealthProfessionals.FirstOrDefault(i => i.UniqueId == destination.OriginalCommon.PrescriberUniqueId);
                    destination.OriginalCommon.HealthProfessionalEstablishments = source.HealthProfessionalEstablishments.Where(
                        i => i.HealthProfessionalUniqueId == destination.OriginalCommon.PrescriberUniqueId).ToArray();
                    destination.OriginalCommon.HealthProfessionalRestrictions = source.HealthProfessionalRestrictions.Where(i => i.HealthProfessionalUniqueId == destination.OriginalCommon.PrescriberUniqueId).ToArray();
                }

                if (destination.PrescriptionSpecific.Transfer != null)
                {
                    // ContactedPharmacist is resolved only when its id is non-null. UserPharmacist
                    // below is always looked up, so an unmatched user id replaces any earlier
                    // value with the FirstOrDefault default.
                    if (destination.PrescriptionSpecific.Transfer.ContactedPharmacistUniqueId != null)
                    {
                        destination.PrescriptionSpecific.Transfer.ContactedPharmacist = source.HealthProfessionals.FirstOrDefault(i => i.UniqueId == destination.PrescriptionSpecific.Transfer.ContactedPharmacistUniqueId);
                    }

                    destination.PrescriptionSpecific.Transfer.UserPharmacist = source.HealthProfessionals.FirstOrDefault(i => i.UniqueId == destination.PrescriptionSpecific.Transfer.UserPharmacistUniqueId);
                }

                // The same rules apply to the incoming transfer.
                if (destination.PrescriptionSpecific.TransferIN != null)
                {
                    if (destination.PrescriptionSpecific.TransferIN.ContactedPharmacistUniqueId != null)
                    {
                        destination.PrescriptionSpecific.TransferIN.ContactedPharmacist = source.HealthProfessionals.FirstOrDefault(i => i.UniqueId == destination.PrescriptionSpecific.TransferIN.ContactedPharmacistUniqueId);
                    }

                    destination.PrescriptionSpecific.TransferIN.UserPharmacist = source.HealthProfessionals.FirstOrDefault(i => i.UniqueId == destination.PrescriptionSpecific.TransferIN.UserPharmacistUniqueId);
                }

                // GetValueOrDefault maps a null RxStatusPrescriber to Guid.Empty, so null and
                // empty both skip the lookup. That makes the .Value read inside reachable only
                // with a value present.
                if (destination.PrescriptionSpecific.RxStatusPrescriber.GetValueOrDefault() != Guid.Empty)
                {
                    destination.PrescriptionSpecific.RxStatusPrescriberHealthProfessional = source.HealthProfessionals.FirstOrDefault(i => i.UniqueId == destination.PrescriptionSpecific.RxStatusPrescriber.Value);
                }
            }
        }

        /// <summary>
        /// Public and callable without CopyTo, but it has no null guard: source and source.Products
        /// must be non-null. The main pack copies product and pack details into Common and
        /// PrescriptionServiceSpecific. Compound ingredients of both Common and OriginalCommon are
        /// then enriched from the same Products list.
        /// </summary>
        public static void CopyToProducts(CultureInfo currentCulture, CdmPrescriptionDataContextDataContract source, PrescriptionServiceDataContract destination)
        {
            // The pack whose PackUniqueId equals Common.ProductPackUniqueId supplies the fields
            // below. If none matches, those fields keep their earlier values, but the compound
            // steps still run.
            var prod = source.Products.FirstOrDefault(i => i.PackUniqueId == destination.Common.ProductPackUniqueId);
            if (prod != null)
            {
                destination.PrescriptionServiceSpecific.ProductFeeCode = prod.FeeCode;
                destination.PrescriptionServiceSpecific.ProductFeeSession = prod.FeeSession;
                // Localized names go through GetCurrentString with the caller's culture and fall
                // back to an empty string when the source value is null.
                destination.PrescriptionServiceSpecific.ProductSupplierName = prod.SupplierName != null ? prod.SupplierName.GetCurrentString(currentCulture) : string.Empty;
                destination.Common.MedicationManufacturer = prod.ManufacturerName != null ? prod.ManufacturerName.GetCurrentString(currentCulture) : string.Empty;
                destination.Common.MedicationPackSize = prod.PackFullDescription;
                destination.PrescriptionServiceSpecific.PackQuantity = prod.Quantity;
                destination.PrescriptionServiceSpecific.PackSizeQuantity = prod.PackQuantity;
                destination.PrescriptionServiceSpecific.PackUpc = prod.PackUpc;
                destination.Common.MedicationAppearance = prod.ProductAppearance != null ? prod.ProductAppearance.GetCurrentString(currentCulture) : string.Empty;
                destination.Common.IsProductGenericImageVisible = prod.IsProductGenericExists;
                destination.Common.GenericCode = prod.GenericCode;
                destination.Common.OralSolid = prod.OralSolid;
                destination.Common.ProductSigs = prod.ProductSigs;
                destination.Common.MedicationAppearance = prod.ProductAppearance != null ? prod.ProductAppearance.GetCurrentString(currentCulture) : string.Empty;
                // PackUnit falls back to null, not an empty string, when the pack has no
                // PrescriptionPackUnit.
                destination.Common.PackUnit = prod.PrescriptionPackUnit != null ? prod.PrescriptionPackUnit.Current : null;
                destination.Common.ProductCategories = prod.ProductCategories;
                destination.Common.IsProductActive = prod.IsProductActive;
                destination.Common.IsPackActive = prod.IsPackActive;
                destination.Common.IsRedirectPack = prod.IsRedirectPack;
                destination.Common.RedirectionPackUniqueId = prod.RedirectionPackUniqueId;
                destination.Common.PackDeactivationReason = prod.PackDeactivationReason;
                destination.Common.HasInventoryDevice = prod.HasInventoryDevice;
                destination.Common.ProductWarningCodes = prod.ProductWarningCodes;

                destination.Common.InventoryManaged = prod.InventoryManaged;
            }

            // For a compound with a composition list, the generic flag and GenericCode set above
            // from the main pack are reset to false and null afterwards. This step must follow the
            // pack copy or it would be overwritten. Generic details are kept per ingredient
            // instead.
            if (destination.Common.Compound != null && destination.Common.Compound.Composition != null)
            {
                destination.Common.IsProductGenericImageVisible = false;
                destination.Common.GenericCode = null;

                // Each ingredient is matched by its own ProductPackUniqueId. Ingredients with no
                // matching product keep their existing values.
                foreach (PrescriptionCompoundCompositionDataContract composition in destination.Common.Compound.Composition)
                {
                    // The local alias is the same object as composition and is what the lookup
                    // lambda captures.
                    PrescriptionCompoundCompositionDataContract product = composition;
                    CdmPrescriptionProductDataContextDataContract ingredientProduct =
                        source.Products.FirstOrDefault(i => i.PackUniqueId == product.ProductPackUniqueId);
                    if (ingredientProduct != null)
                    {
                        composition.SupplierName = ingredientProduct.SupplierName != null ? ingredientProduct.SupplierName.GetCurrentString(currentCulture) : string.Empty;
                        composition.MedicationPackSize = ingredientProduct.PackFullDescription;
                        composition.IsProductGenericImageVisible = ingredientProduct.IsProductGenericExists;
                        composition.GenericCode = ingredientProduct.GenericCode;
                        composition.OralSolid = ingredientProduct.OralSolid;
                        composition.MedicationManuf = ingredientProduct.ManufacturerName != null ? ingredientProduct.ManufacturerName.GetCurrentString(currentCulture) : string.Empty;
                        composition.ProductCategories = ingredientProduct.ProductCategories;
                        composition.RedirectionPackUniqueId = ingredientProduct.RedirectionPackUniqueId;
                        composition.PackDeactivationReason = ingredientProduct.PackDeactivationReason;
                        composition.IsPackActive = ingredientProduct.IsPackActive;
                        composition.IsRedirectPack = ingredientProduct.IsRedirectPack;
                    }
                }
            }

            // The original compound's ingredients are enriched the same way. Only the ingredients
            // are resolved; OriginalCommon's own ProductPackUniqueId is never looked up, and only
            // its generic flag and code are reset.
            if (destination.OriginalCommon.Compound != null && destination.OriginalCommon.Compound.Composition != null)
            {
                destination.OriginalCommon.IsProductGenericImageVisible = false;
                destination.OriginalCommon.GenericCode = null;

                foreach (PrescriptionCompoundCompositionDataContract composition in destination.OriginalCommon.Compound.Composition)
                {
                    PrescriptionCompoundCompositionDataContract product = composition;
                    CdmPrescriptionProductDataContextDataContract ingredientProduct =
                        source.Products.FirstOrDefault(i => i.PackUniqueId == product.ProductPackUniqueId);
                    if (ingredientProduct != null)
                    {
                        composition.SupplierName = ingredientProduct.SupplierName != null ? ingredientProduct.SupplierName.GetCurrentString(currentCulture) : string.Empty;
                        composition.MedicationPackSize = ingredientProduct.PackFullDescription;
                        composition.IsProductGenericImageVisible = ingredientProduct.IsProductGenericExists;
                        composition.GenericCode = ingredientProduct.GenericCode;
                        composition.OralSolid = ingredientProduct.OralSolid;
                        composition.MedicationManuf = ingredientProduct.ManufacturerName != null ? ingredientProduct.ManufacturerName.GetCurrentString(currentCulture) : string.Empty;
                        composition.ProductCategories = ingredientProduct.ProductCategories;
                        composition.RedirectionPackUniqueId = ingredientProduct.RedirectionPackUniqueId;
                        composition.PackDeactivationReason = ingredientProduct.PackDeactivationReason;
                        composition.IsPackActive = ingredientProduct.IsPackActive;
                        composition.IsRedirectPack = ingredientProduct.IsRedirectPack;
                    }
                }
            }
        }

        /// <summary>
        /// Converting a service contract back into a data context is not supported and always
        /// throws NotSupportedException.
        /// </summary>
        public override void Copy(CultureInfo culture, PrescriptionServiceDataContract source, CdmPrescriptionDataContextDataContract destination)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Delegates to the static CopyTo, so base-class callers and static callers share one path.
        /// </summary>
        public override void Copy(CultureInfo culture, CdmPrescriptionDataContextDataContract source, PrescriptionServiceDataContract destination)
        {
            CopyTo(culture, source, destination);
        }

        /// <summary>
        /// This overload is lighter. It resolves health professionals, products and the original
        /// route name only. There is no current route, supplier, patient-card,
        /// special-consideration or OriginalCommon handling.
        /// </summary>
        public static void CopyTo(CultureInfo currentCulture, CdmPrescriptionDataContextDataContract source, PrescriptionDataContract destination)
        {
            if (source == null) return;

            CopyToHealthProfessional(source, destination);
            CopyToProducts(currentCulture, source, destination);

            ListItemDataContract oadm = source.OriginalAdministrationRoutes != null
                ? source.OriginalAdministrationRoutes.FirstOrDefault(admRoute => admRoute.UniqueId == destination.PrescriptionSpecific.OriginalAdministrationRouteUniqueId)
                : null;
            // As in the service overload, an unresolved original route clears the name to an empty
            // string.
            destination.PrescriptionSpecific.OriginalAdministrationRouteName = oadm != null ? oadm.Text.GetCurrentString(currentCulture) : string.Empty;
        }

        /// <summary>
        /// This method is not marked override and simply forwards to the static CopyTo for
        /// PrescriptionDataContract.
        /// </summary>
        public void Copy(CultureInfo culture, CdmPrescriptionDataContextDataContract source, PrescriptionDataContract destination)
        {
            CopyTo(culture, source, destination);
        }

        /// <summary>
        /// Applies the same lookup rules as the service-contract version, minus the original
        /// prescriber: Guid.Empty skips the prescriber, and UserPharmacist is always re-resolved. A
        /// null HealthProfessionals list skips everything.
        /// </summary>
        private static void CopyToHealthProfessional(CdmPrescriptionDataContextDataContract source, PrescriptionDataContract destination)
        {
            if (source.HealthProfessionals != null)
            {
                if (destination.Common.PrescriberUniqueId != Guid.Empty)
                {
                    destination.Common.HealthProfessional = source.HealthProfessionals.FirstOrDefault(i => i.UniqueId == destination.Common.PrescriberUniqueId);
                    destination.Common.HealthProfessionalEstablishments = source.HealthProfessionalEstablishments.Where(i => i.HealthProfessionalUniqueId == destination.Common.PrescriberUniqueId).ToArray();
                    destination.Common.HealthProfessionalRestrictions = source.HealthProfessionalRestrictions.Where(i => i.HealthProfessionalUniqueId == destination.Common.PrescriberUniqueId).ToArray();
                }

                if (destination.PrescriptionSpecific.Transfer != null)
                {
                    if (destination.PrescriptionSpecific.Transfer.ContactedPharmacistUniqueId != null)
                    {
                        destination.PrescriptionSpecific.Transfer.ContactedPharmacist = source.HealthProfessionals.FirstOrDefault(i => i.UniqueId == destination.PrescriptionSpecific.Transfer.ContactedPharmacistUniqueId);
                    }

                    destination.PrescriptionSpecific.Transfer.UserPharmacist = source.HealthProfessionals.FirstOrDefault(i => i.UniqueId == destination.PrescriptionSpecific.Transfer.UserPharmacistUniqueId);
                }

                if (destination.PrescriptionSpecific.TransferIN != null)
                {
                    if (destination.PrescriptionSpecific.TransferIN.ContactedPharmacistUniqueId != null)
                    {
                        destination.PrescriptionSpecific.TransferIN.ContactedPharmacist = source.HealthProfessionals.FirstOrDefault(i => i.UniqueId == destination.PrescriptionSpecific.TransferIN.ContactedPharmacistUniqueId);
                    }

                    destination.PrescriptionSpecific.TransferIN.UserPharmacist = source.HealthProfessionals.FirstOrDefault(i => i.UniqueId == destination.PrescriptionSpecific.TransferIN.UserPharmacistUniqueId);
                }

                if (destination.PrescriptionSpecific.RxStatusPrescriber.GetValueOrDefault() != Guid.Empty)
                {
                    destination.PrescriptionSpecific.RxStatusPrescriberHealthProfessional = source.HealthProfessionals.FirstOrDefault(i => i.UniqueId == destination.PrescriptionSpecific.RxStatusPrescriber.Value);
                }
            }
        }

        /// <summary>
        /// Copies the same Common fields as the service overload, without the fee code, fee
        /// session, supplier name, pack quantities and UPC that the service overload writes to
        /// PrescriptionServiceSpecific. Source and source.Products must be non-null here as well.
        /// </summary>
        public static void CopyToProducts(CultureInfo currentCulture, CdmPrescriptionDataContextDataContract source, PrescriptionDataContract destination)
        {
            var prod = source.Products.FirstOrDefault(i => i.PackUniqueId == destination.Common.ProductPackUniqueId);
            if (prod != null)
            {
                destination.Common.MedicationManufacturer = prod.ManufacturerName != null ? prod.ManufacturerName.GetCurrentString(currentCulture) : string.Empty;
                destination.Common.MedicationPackSize = prod.PackFullDescription;
                destination.Common.MedicationAppearance = prod.ProductAppearance != null ? prod.ProductAppearance.GetCurrentString(currentCulture) : string.Empty;
                destination.Common.IsProductGenericImageVisible = prod.IsProductGenericExists;
                destination.Common.GenericCode = prod.GenericCode;
                destination.Common.OralSolid = prod.OralSolid;
                destination.Common.ProductSigs = prod.ProductSigs;
                destination.Common.MedicationAppearance = prod.ProductAppearance != null ? prod.ProductAppearance.GetCurrentString(currentCulture) : string.Empty;
                destination.Common.PackUnit = prod.PrescriptionPackUnit != null ? prod.PrescriptionPackUnit.Current : null;
                destination.Common.ProductCategories = prod.ProductCategories;
                destination.Common.IsProductActive = prod.IsProductActive;
                destination.Common.IsPackActive = prod.IsPackActive;
                destination.Common.IsRedirectPack = prod.IsRedirectPack;
                destination.Common.RedirectionPackUniqueId = prod.RedirectionPackUniqueId;
                destination.Common.PackDeactivationReason = prod.PackDeactivationReason;
                destination.Common.HasInventoryDevice = prod.HasInventoryDevice;
                destination.Common.ProductWarningCodes = prod.ProductWarningCodes;
                destination.Common.InventoryManaged = prod.InventoryManaged;
            }

            // The same compound rule applies: the generic image flag and GenericCode are reset
            // after the pack copy, and each ingredient is filled from its own matching product.
            if (destination.Common.Compound != null && destination.Common.Compound.Composition != null)
            {
                destination.Common.IsProductGenericImageVisible = false;
                destination.Common.GenericCode = null;

                foreach (PrescriptionCompoundCompositionDataContract composition in destination.Common.Compound.Composition)
                {
                    PrescriptionCompoundCompositionDataContract product =
                        composition;
                    // The first product whose PackUniqueId equals the ingredient's
                    // ProductPackUniqueId wins. An unmatched ingredient is left as it was.
                    CdmPrescriptionProductDataContextDataContract ingredientProduct =
                        source.Products.FirstOrDefault(i => i.PackUniqueId == product.ProductPackUniqueId);
                    if (ingredientProduct != null)
                    {
                        composition.SupplierName = ingredientProduct.SupplierName != null ? ingredientProduct.SupplierName.GetCurrentString(currentCulture) : string.Empty;
                        composition.MedicationPackSize = ingredientProduct.PackFullDescription;
                        composition.IsProductGenericImageVisible = ingredientProduct.IsProductGenericExists;
                        composition.GenericCode = ingredientProduct.GenericCode;
                        composition.OralSolid = ingredientProduct.OralSolid;
                        composition.MedicationManuf = ingredientProduct.ManufacturerName != null ? ingredientProduct.ManufacturerName.GetCurrentString(currentCulture) : string.Empty;
                        composition.ProductCategories = ingredientProduct.ProductCategories;
                        composition.RedirectionPackUniqueId = ingredientProduct.RedirectionPackUniqueId;
                        composition.PackDeactivationReason = ingredientProduct.PackDeactivationReason;
                        composition.IsPackActive = ingredientProduct.IsPackActive;
                        composition.IsRedirectPack = ingredientProduct.IsRedirectPack;
                    }
                }
            }
        }
    }
}
