/*
 * Turns a prescription pulled from a drug information system (DIS) into one ready to be saved as a
 * new local prescription, and refreshes its compound ingredients from the product catalogue.
 * GetImportDataFromPrescription is the entry point: it picks a province-specific fill method from
 * ActiveProvince, and each of those first calls the shared FillImportPrescriptionInformation and
 * then adds province rules. The fill methods write into the DIS prescription object passed to them
 * and return that same object. Catalogue reads go through CdmServerService when it is set and fall
 * back to CdmClientservice otherwise. The remaining static helpers map between DIS service
 * locations and establishments, fill sig and dispense fields, and clear product data.
 */
using Infrastructure.Common.Extension;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Search;
using Infrastructure.Interface;
using Infrastructure.Proxy;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pharmacy.Common.Helper
{
    /// <summary>
    /// Holds the province and catalogue-service settings that the import steps read. The fill and
    /// refresh methods change the prescription objects passed to them rather than building new
    /// ones.
    /// </summary>
    public class PrescriptionPharmacyHelper
    {
        public const string DiagnosisCode = "DX";
        public const string SymptomCode = "SYMPT";
        public const string AssertionCode = "ASSERTION";

        /// <summary>
        /// Chooses the province branch in GetImportDataFromPrescription. Any value other than
        /// Quebec, Alberta or Newfoundland and Labrador makes that method throw.
        /// </summary>
        public EnumCanadaProvince ActiveProvince { get; set; }
        /// <summary>
        /// When this is non-null it is used for every catalogue lookup in this class except
        /// ReadProductByIdentifier. CdmClientservice is used only when this is null.
        /// </summary>
        public IPharmacyCdmService CdmServerService { get; set; }
        public IPharmacyCdmServiceSimpleClient CdmClientservice { get; set; }
        public PriceType DefaultCostBase { get; set; }
        public SoftwareLanguage PatientLanguage { get; set; }
        public object ConfigurationHelper { get; private set; }

        /// <summary>
        /// Returns null unchanged. Otherwise it runs the province fill, then the compound refresh,
        /// and then drops the DIS-specific block, in that order.
        /// </summary>
        public PrescriptionServiceDataContract GetImportDataFromPrescription(PrescriptionServiceDataContract prescription)
        {
            if (prescription != null)
            {
                switch (ActiveProvince)
                {
                    case EnumCanadaProvince.Quebec:
                        // The same object is passed as both the prompted form and the DIS data.
                        // The fill methods write into their third argument, so every change lands
                        // on prescription itself, even though the return value is ignored here.
                        FillImportPrescriptionInformationQC(prescription.PrescriptionSpecific.PatientUniqueId, prescription, prescription);
                        break;
                    case EnumCanadaProvince.Alberta:
                        FillImportPrescriptionInformationAB(prescription.PrescriptionSpecific.PatientUniqueId, prescription, prescription);
                        break;
                    case EnumCanadaProvince.NewfoundlandAndLabrador:
                        FillImportPrescriptionInformationNL(prescription.PrescriptionSpecific.PatientUniqueId, prescription, prescription);
                        break;

                    default:
                        // Raised after the null check, so only a non-null prescription for an
                        // unsupported province throws.
                        throw new Exception("Unsupported active province for GetImportDataFromPrescription");
                }

                // This runs after the province fill, so ingredient lookups use the product
                // identifiers left by the import.
                prescription = RefreshProductInformations(prescription);
                // Cleared last because the province fill methods read DisPrescriptionSpecific
                // (status, quantities, locations, dosages). Clearing it earlier would make those
                // reads throw or skip their steps.
                prescription.PrescriptionSpecific.DisPrescriptionSpecific = null;
            }

            return prescription;
        }

        /// <summary>
        /// Only compound prescriptions are changed; anything else, including null, is returned as
        /// passed. Each ingredient is re-resolved by its product identifier, and the form fields
        /// are reset from the form description.
        /// </summary>
        public PrescriptionServiceDataContract RefreshProductInformations(PrescriptionServiceDataContract prescription)
        {
            if (prescription != null && prescription.Common.IsCompound)
            {
                // Identifiers are deduplicated so that each one is searched once, even when
                // several ingredients share it.
                var productIdentifiers = prescription.Common.Compound.Composition.Select(c => c.ProductIdentifier).Distinct().ToList();
                var replaceableProductsByIdentifiers = ReadAllCompoundIngredients(productIdentifiers);
                // Every candidate product for every identifier is flattened into one distinct id
                // list. This lets all packs be fetched in a single call rather than one call per
                // ingredient.
                var productUniqueIds = replaceableProductsByIdentifiers.SelectMany(i => i.Value.Select(p => p.UniqueId)).Distinct().ToList();
                var packs = ReadAllCompoundIngredientPacks(productUniqueIds);

                foreach (var composition in prescription.Common.Compound.Composition)
                {
                    // The billed quantity is reset to the prepared quantity for every ingredient,
                    // including ingredients that are not matched in the catalogue below.
                    composition.QtyBilled = composition.QtyPrepared;
                    // An ingredient with an empty identifier, or one the search did not return,
                    // keeps its existing product fields.
                    if (composition.ProductIdentifier.IsNotEmpty() && replaceableProductsByIdentifiers.ContainsKey(composition.ProductIdentifier))
                    {
                        ReadCompoundIngredient(composition, replaceableProductsByIdentifiers[composition.ProductIdentifier].ToArray(), packs);
                    }
                }

                // The form text comes from the current value of the form description, and the form
                // id is cleared on both Common and OriginalCommon. A later RefreshFormCallback can
                // set the id again.
                prescription.Common.MedicationForm = prescription.Common.MedicationFormDescription?.Current;
                prescription.Common.MedicationFormUniqueId = null;
                prescription.OriginalCommon.MedicationForm = prescription.Common.MedicationFormDescription?.Current;
                prescription.OriginalCommon.MedicationFormUniqueId = null;
                // The original compound is cloned after the loop, so OriginalCommon starts out
                // equal to the refreshed composition. Later edits to Common do not flow into this
                // clone.
                prescription.OriginalCommon.Compound = prescription.Common.Compound.Clone() as PrescriptionCompoundDataContract;
            }

            return prescription;
        }

        /// <summary>
        /// Returns a map from product identifier to the matching catalogue products. The server
        /// service is used when it is set.
        /// </summary>
        private Dictionary<string, List<ProductDataContract>> ReadAllCompoundIngredients(List<string> productIdentifiers)
        {
            if (CdmServerService != null)
            {
                return CdmServerService.SearchProductByIdentifiers(productIdentifiers);
            }

            return CdmClientservice.SearchProductByIdentifiers(productIdentifiers);
        }

        /// <summary>
        /// Wraps the ids in the list contract that both services accept.
        /// </summary>
        private PackDataContract[] ReadAllCompoundIngredientPacks(List<Guid> productUniqueIds)
        {
            var listOfProductIds = new GuidListDataContract
            {
                Guids = productUniqueIds
            };

            if (CdmServerService != null)
            {
                // The server call returns a response wrapper whose DataContract holds the packs.
                // The client call returns the packs collection directly.
                return CdmServerService.ReadAllPackByProductUniqueIds(listOfProductIds).DataContract.ToArray();
            }

            return CdmClientservice.ReadAllPackByProductUniqueIds(listOfProductIds).ToArray();

        }

        /// <summary>
        /// Only the first candidate product is considered. Its product, form, strength, generic
        /// name and pack ids are copied only when a pack belonging to that product exists.
        /// Otherwise the composition is left untouched.
        /// </summary>
        private void ReadCompoundIngredient(PrescriptionCompoundCompositionDataContract composition, ProductDataContract[] products, PackDataContract[] packs)
        {
            if (products != null && products.Any())
            {
                var product = products.First();
                // Picks the first pack whose ProductUniqueId equals the chosen product's id. A
                // null or empty pack array gives null, which skips the mapping.
                var pack = packs != null && packs.Any() ? packs.FirstOrDefault(p => p.ProductUniqueId == product.UniqueId) : null;

                if (pack != null)
                {
                    composition.ProductUniqueId = product.UniqueId;
                    composition.MedicationForm = product.Form?.Name?.Current;
                    composition.MedicationStrength = product.Strength?.Current;
                    composition.MedicationGenericName = product.GenericName?.Current;
                    composition.ProductPackUniqueId = pack.UniqueId;
                }
            }
        }

        /// <summary>
        /// Keyword search by identifier. It always uses the client service, even when a server
        /// service is set.
        /// </summary>
        public Response<AggregateSearchResultDataContract<ProductSearchResultDataContract>> ReadProductByIdentifier(string productIdentifier)
        {
            return CdmClientservice.SearchProduct(new ProductSearchCriteriaDataContract
            {
                Keywords = productIdentifier
            });
        }

        /// <summary>
        /// Applies a found form to Common and OriginalCommon together so that both stay in step. A
        /// null form, or a form whose id is Guid.Empty, changes nothing.
        /// </summary>
        public static void RefreshFormCallback(PrescriptionServiceDataContract prescriptionService, FormDataContract foundForm)
        {
            if (foundForm != null && foundForm.UniqueId != Guid.Empty)
            {
                prescriptionService.Common.MedicationForm = foundForm.Name.Current;
                prescriptionService.Common.MedicationFormUniqueId = foundForm.UniqueId;
                prescriptionService.OriginalCommon.MedicationForm = foundForm.Name.Current;
                prescriptionService.OriginalCommon.MedicationFormUniqueId = foundForm.UniqueId;
            }
        }

        /// <summary>
        /// Applies the import rules shared by every province to
        /// prescriptionServiceFromDisDataContract and returns that same object. Only the Rx,
        /// original Rx and Tx numbers are taken from prescriptionService.
        /// </summary>
        public PrescriptionServiceDataContract FillImportPrescriptionInformation(Guid patientUniqueId, PrescriptionServiceDataContract prescriptionService,
            PrescriptionServiceDataContract prescriptionServiceFromDisDataContract)
        {
            // The clone captures the prompted form before any writes. When both arguments are the
            // same object, the numbers copied below still come from the state before this method
            // changed anything.
            PrescriptionServiceDataContract prescriptionFromPrompedForm = (PrescriptionServiceDataContract)prescriptionService.Clone();
            PrescriptionServiceDataContract prescriptionServiceFromDis = prescriptionServiceFromDisDataContract;

            // Every province method writes into PrescriptionExtension afterwards (for example
            // FillPrescriberLocation), so it must exist from this point on.
            if (prescriptionServiceFromDis.PrescriptionSpecific.PrescriptionExtension == null)
            {
                prescriptionServiceFromDis.PrescriptionSpecific.PrescriptionExtension = new PrescriptionExtensionDataContract();
            }
            prescriptionServiceFromDis.PrescriptionSpecific.RxNumber = prescriptionFromPrompedForm.PrescriptionSpecific.RxNumber;
            prescriptionServiceFromDis.PrescriptionSpecific.OriginalRxNumber = prescriptionFromPrompedForm.PrescriptionSpecific.OriginalRxNumber;
            prescriptionServiceFromDis.PrescriptionServiceSpecific.TxNumber = prescriptionFromPrompedForm.PrescriptionServiceSpecific.TxNumber;
            // The service date is set to the current UTC time.
            prescriptionServiceFromDis.PrescriptionServiceSpecific.ServiceDate = DateTime.UtcNow;
            prescriptionServiceFromDis.PrescriptionServiceSpecific.ServiceIndex = 1;
            // The source record's ids, creation date, status and transfer target are cleared, so
            // the import carries none of them. The patient comes from the caller.
            prescriptionServiceFromDis.PrescriptionSpecific.UniqueId = Guid.Empty;
            prescriptionServiceFromDis.PrescriptionServiceSpecific.UniqueId = Guid.Empty;
            prescriptionServiceFromDis.Common.CreationDate = DateTime.MinValue;
            prescriptionServiceFromDis.PrescriptionSpecific.RxStatus = RxStatus.None;
            prescriptionServiceFromDis.PrescriptionSpecific.TransferredToEstablishmentUniqueId = null;
            prescriptionServiceFromDis.PrescriptionSpecific.PatientUniqueId = patientUniqueId;

            // Both dates are converted to UTC. StopDate is converted only when it has a value,
            // because it is nullable.
            prescriptionServiceFromDis.PrescriptionSpecific.WrittenDate = prescriptionServiceFromDis.PrescriptionSpecific.WrittenDate.ToUniversalTime();
            if (prescriptionServiceFromDis.PrescriptionSpecific.StopDate != null)
            {
                prescriptionServiceFromDis.PrescriptionSpecific.StopDate = prescriptionServiceFromDis.PrescriptionSpecific.StopDate.Value.ToUniversalTime();
            }
            // A missing Sig is built from SigDecoded and cut to 200 characters. For example, a
            // 250-character SigDecoded gives a Sig holding its first 200 characters. An existing
            // Sig is kept as it is.
            if (!string.IsNullOrEmpty(prescriptionServiceFromDis.Common.SigDecoded) && string.IsNullOrEmpty(prescriptionServiceFromDis.Common.Sig))
            {
                prescriptionServiceFromDis.Common.Sig = prescriptionServiceFromDis.Common.SigDecoded.Length > 200 ? prescriptionServiceFromDis.Common.SigDecoded.Substring(0, 200) : prescriptionServiceFromDis.Common.SigDecoded;
            }

            // Copies the current sig and product fields into OriginalCommon, so that the
            // "original" values are the values as imported.
            prescriptionServiceFromDis.OriginalCommon.Sig = prescriptionServiceFromDis.Common.Sig;
            prescriptionServiceFromDis.OriginalCommon.SigDecoded = prescriptionServiceFromDis.Common.SigDecoded;
            prescriptionServiceFromDis.OriginalCommon.SigDecodedNonLatin = prescriptionServiceFromDis.Common.SigDecodedNonLatin;
            prescriptionServiceFromDis.OriginalCommon.ProductName = prescriptionServiceFromDis.Common.ProductName;
            prescriptionServiceFromDis.OriginalCommon.ProductIdentifier = prescriptionServiceFromDis.Common.ProductIdentifier;
            prescriptionServiceFromDis.OriginalCommon.MedicationGenericName = prescriptionServiceFromDis.Common.MedicationGenericName;
            prescriptionServiceFromDis.OriginalCommon.MedicationStrength = prescriptionServiceFromDis.Common.MedicationStrength;
            prescriptionServiceFromDis.OriginalCommon.MedicationForm = prescriptionServiceFromDis.Common.MedicationForm;
            prescriptionServiceFromDis.OriginalCommon.MedicationFormDescription = prescriptionServiceFromDis.Common.MedicationFormDescription;

            // When no issued quantity is set and a positive prescribed quantity exists, the
            // prescribed quantity fills the issued quantity.
            if (!prescriptionServiceFromDis.PrescriptionServiceSpecific.QtyIssued.HasValue && prescriptionServiceFromDis.PrescriptionSpecific.QtyPrescribed > 0)
            {
                prescriptionServiceFromDis.PrescriptionServiceSpecific.QtyIssued = prescriptionServiceFromDis.PrescriptionSpecific.QtyPrescribed;
            }
            prescriptionServiceFromDis.PrescriptionSpecific.OriginalQtyPrescribed = prescriptionServiceFromDis.PrescriptionSpecific.QtyPrescribed;
            prescriptionServiceFromDis.PrescriptionSpecific.OriginalTotalQtyPrescribed = prescriptionServiceFromDis.PrescriptionSpecific.TotalQtyPrescribed;
            // The original refill count is captured here, before the DIS branch below may lower
            // NumberOfRefills by one.
            prescriptionServiceFromDis.PrescriptionSpecific.OriginalNumberOfRefills = prescriptionServiceFromDis.PrescriptionSpecific.NumberOfRefills;

            prescriptionServiceFromDis.PrescriptionSpecific.OriginalAdministrationRouteUniqueId = prescriptionServiceFromDis.PrescriptionServiceSpecific.AdministrationRouteUniqueId;
            prescriptionServiceFromDis.PrescriptionSpecific.OriginalAdministrationRouteName = prescriptionServiceFromDis.PrescriptionServiceSpecific.AdministrationRouteName;

            // A do-not-substitute product selection becomes the patient-refused substitution code.
            if (prescriptionServiceFromDis.PrescriptionSpecific.ProductSelection == ProductSelection.DoNotSubstitute)
            {
                prescriptionServiceFromDis.PrescriptionServiceSpecific.ProductSubstitution = ProductSubstitution.PatientRefusedSubstitution;
            }

            // For a prescription derived from another DIS record, RxDisNumber is cleared. The
            // province methods read RxDisNumber afterwards, so they see null in this case.
            if (prescriptionServiceFromDis.PrescriptionSpecific.DisDerivedFrom)
            {
                prescriptionServiceFromDis.PrescriptionSpecific.RxDisNumber = null;
            }

            // Everything below runs only when the DIS block exists. Without it, quantities, days
            // supply and refills keep the values set above.
            if (prescriptionServiceFromDis.PrescriptionSpecific.DisPrescriptionSpecific != null)
            {
                PrescriptionSpecificDataContract prescriptionSpecific = prescriptionServiceFromDis.PrescriptionSpecific;
                DisPrescriptionSpecificDataContract disPrescription = prescriptionServiceFromDis.PrescriptionSpecific.DisPrescriptionSpecific;

                // Created, acknowledged and prepared statuses leave the prescription active
                // (None). Dispensed, cancelled, expired and no-longer-required statuses stop it.
                // Any other status keeps the None set earlier.
                switch (disPrescription.DisStatusCode)
                {
                    case DisPrescriptionActionStatus.Created:
                    case DisPrescriptionActionStatus.Acknowledged:
                    case DisPrescriptionActionStatus.Prepared:
                        prescriptionSpecific.RxStatus = RxStatus.None;
                        break;
                    case DisPrescriptionActionStatus.Dispensed:
                    case DisPrescriptionActionStatus.Cancelled:
                    case DisPrescriptionActionStatus.Expired:
                    case DisPrescriptionActionStatus.NoLongerRequired:
                        prescriptionSpecific.RxStatus = RxStatus.Stopped;
                        break;
                }

                // Missing values are treated as zero, so the fallbacks below can test "== 0" for
                // both missing and zero.
                decimal qtyIssued = disPrescription.QtyIssued ?? 0;
                decimal serviceQtyIssued = prescriptionServiceFromDis.PrescriptionServiceSpecific.QtyIssued ?? 0;
                int numberOfRefills = prescriptionSpecific.NumberOfRefills ?? 0;
                short fillDuration = disPrescription.FillDuration ?? 0;

                if (disPrescription.DispenseInstructions != null && disPrescription.DispenseInstructions.Any())
                {
                    var firstDispenseInstruction = disPrescription.DispenseInstructions.FirstOrDefault();

                    // The refill count falls back to the first dispense instruction only when the
                    // prescription has none (null or 0) and the instruction gives a non-zero
                    // count.
                    if (numberOfRefills == 0 && firstDispenseInstruction.NumberOfRefills != null && firstDispenseInstruction.NumberOfRefills.Value != 0)
                    {
                        numberOfRefills = firstDispenseInstruction.NumberOfRefills.Value;
                    }

                    if (qtyIssued == 0)
                    {
                        if (firstDispenseInstruction.TotalQuantity.HasValue)
                        {
                            // The per-fill quantity is the total quantity divided by the number of
                            // refills, with a count of 0 treated as 1 to avoid division by zero.
                            // For example, a total of 90 with 3 refills gives 30, and a total of
                            // 90 with 0 refills gives 90.
                            qtyIssued = Convert.ToDecimal(firstDispenseInstruction.TotalQuantity.Value) / (numberOfRefills == 0 ? 1 : numberOfRefills);
                        }
                    }

                    if (fillDuration == 0)
                    {
                        if (firstDispenseInstruction.TotalDurationTime.HasValue)
                        {
                            // The per-fill duration uses the same split and is cast to short. For
                            // example, a total duration of 90 with 3 refills gives 30.
                            fillDuration = (short)(firstDispenseInstruction.TotalDurationTime.Value / (numberOfRefills == 0 ? 1 : numberOfRefills));
                        }
                    }
                }

                // A positive service quantity issued takes priority. Otherwise the DIS or derived
                // per-fill quantity is used, which may be 0.
                prescriptionSpecific.QtyPrescribed = serviceQtyIssued > 0 ? serviceQtyIssued : qtyIssued;
                prescriptionSpecific.OriginalQtyPrescribed = prescriptionSpecific.QtyPrescribed;
                // The DIS total issued quantity is used when it is positive. Otherwise the total
                // is the refills times the per-fill quantity. For example, 3 refills of 30 gives
                // 90, and 0 refills gives 0.
                prescriptionSpecific.OriginalTotalQtyPrescribed = disPrescription.QtyTotalIssued != null && disPrescription.QtyTotalIssued.Value > 0
                         ? disPrescription.QtyTotalIssued.Value : numberOfRefills * prescriptionSpecific.QtyPrescribed;

                // Both issued fields take the DIS or derived per-fill quantity computed above, not
                // serviceQtyIssued.
                prescriptionServiceFromDis.PrescriptionServiceSpecific.QtyIssued = qtyIssued;
                prescriptionServiceFromDis.PrescriptionServiceSpecific.QtyTotalIssued = qtyIssued;

                // The derived fill duration becomes the days supply on both Common and
                // OriginalCommon. It is 0 when nothing supplied a duration.
                prescriptionServiceFromDis.Common.DaysSupply = fillDuration;
                prescriptionServiceFromDis.OriginalCommon.DaysSupply = fillDuration;

                // A positive refill count is lowered by one. For example, 3 becomes 2, while 0 and
                // null stay as they are. The original count was saved earlier.
                if (prescriptionSpecific.NumberOfRefills != null && prescriptionSpecific.NumberOfRefills.Value > 0)
                {
                    prescriptionSpecific.NumberOfRefills = prescriptionSpecific.NumberOfRefills - 1;
                }

                prescriptionSpecific.TransferredInQty = null;

                // Copies the designated pharmacy and the container and dispense-interval details
                // into the extension. The null-conditional reads leave the pickup time and
                // location id null when no designated pharmacy is given.
                prescriptionServiceFromDis.PrescriptionSpecific.PrescriptionExtension.DesignatedEstablishmentNonSubstitutable = disPrescription.AllowPharmacySubstitution;
                prescriptionServiceFromDis.PrescriptionSpecific.ExpectedServiceDate = disPrescription.DesignatedPharmacyLocation?.PickupTime;
                prescriptionServiceFromDis.PrescriptionSpecific.PrescriptionExtension.DesignatedEstablishmentUniqueId = disPrescription.DesignatedPharmacyLocation?.UniqueId;
                prescriptionServiceFromDis.PrescriptionSpecific.PrescriptionExtension.DisDesignatedEstablishment = disPrescription.DesignatedPharmacyLocation?.Clone() as DisServiceLocationDataContract;
                prescriptionServiceFromDis.PrescriptionSpecific.PrescriptionExtension.DisContainerQty = disPrescription.ContainerQty;
                prescriptionServiceFromDis.PrescriptionSpecific.PrescriptionExtension.DisContainerQtyUnit = disPrescription.ContainerQtyUnit;
                prescriptionServiceFromDis.PrescriptionSpecific.PrescriptionExtension.DisContainerTypeDescription = disPrescription.ContainerTypeDescription;
                prescriptionServiceFromDis.PrescriptionSpecific.PrescriptionExtension.MedicationDescription = disPrescription.MedicationDescription;
                prescriptionServiceFromDis.PrescriptionSpecific.PrescriptionExtension.DisDispenseInterval = disPrescription.DispenseInterval;
                prescriptionServiceFromDis.PrescriptionSpecific.PrescriptionExtension.DisDispenseIntervalUnit = disPrescription.DispenseIntervalUnit;

                // When QtyPrescribed is still 0, the remaining quantity is divided by the
                // remaining refills. For example, 60 remaining over 2 refills gives 30. Requiring
                // a present, positive refill count keeps the divisor above zero.
                if (prescriptionServiceFromDis.PrescriptionSpecific.QtyPrescribed == 0 &&
                    disPrescription.RemainingRefills.ValueType == RefillValueType.Present
                    && disPrescription.RemainingRefills.Value > 0 && disPrescription.RemainingQty.HasValue)
                {
                    prescriptionServiceFromDis.PrescriptionSpecific.QtyPrescribed = disPrescription.RemainingQty.Value / disPrescription.RemainingRefills.Value;
                }
            }

            return prescriptionServiceFromDis;
        }

        /// <summary>
        /// Alberta import. It runs the shared fill and then applies registry-source,
        /// electronic-prescription and indication rules. The shared fill returns its third
        /// argument, so prescriptionFromPrompedForm and prescriptionServiceFromDisDataContract are
        /// the same object here.
        /// </summary>
        public PrescriptionServiceDataContract FillImportPrescriptionInformationAB(Guid patienttUniqueId, PrescriptionServiceDataContract prescriptionService,
            PrescriptionServiceDataContract prescriptionServiceFromDisDataContract)
        {
            PrescriptionServiceDataContract prescriptionFromPrompedForm = FillImportPrescriptionInformation(patienttUniqueId, prescriptionService, prescriptionServiceFromDisDataContract);

            #region Fill DisOriginalImportData
            prescriptionServiceFromDisDataContract.PrescriptionSpecific.DisOriginalImportData = prescriptionFromPrompedForm.PrescriptionSpecific.DisOriginalImportData;

            // Prescriptions from the medication registry domain are marked with the reference lab
            // number attribute.
            if (prescriptionServiceFromDisDataContract.PrescriptionSpecific.DisRegistrySource == DisRequestDataContract.MedicationDomain)
            {
                prescriptionFromPrompedForm.PrescriptionSpecific.Attribute = PrescriptionAttribute.ReferenceLabNumber;
            }
            // For an electronic prescription, the DIS number is kept as ImportDisNumber. It is
            // null if the shared fill cleared RxDisNumber for a derived prescription.
            if (prescriptionServiceFromDisDataContract.PrescriptionSpecific.PrescriptionSource == PrescriptionSource.DisElectronicPrescription)
            {
                prescriptionFromPrompedForm.PrescriptionSpecific.ImportDisNumber = prescriptionServiceFromDisDataContract.PrescriptionSpecific.RxDisNumber;
            }

            // Copies the DIS indications into PrescriptionIndications so that the merge below can
            // work on them.
            FillPrescriptionWithIndications(prescriptionServiceFromDisDataContract.PrescriptionSpecific);

            //Alberta supports up to two diagnosis/symptom per prescription in the DIS Domain.

            var prescriptionIndications = prescriptionServiceFromDisDataContract.PrescriptionSpecific.PrescriptionIndications;

            // With at least two indications, the first coded entry without free text and the first
            // free-text entry without a code are found, in IndicationType order. When both exist,
            // the text moves onto the coded entry and the free-text entry is removed. For example,
            // code X plus the text "cough" become one entry: code X with "cough".
            if (prescriptionIndications != null && prescriptionIndications.Count >= 2)
            {
                var diagnosisFromRequest = prescriptionIndications
                    .OrderBy(i => i.IndicationType)
                    .FirstOrDefault(i => i.IndicationValueCode.IsNotEmpty() && i.IndicationFreeDescription.IsEmpty());

                var symptomFromRequest = prescriptionIndications
                    .OrderBy(i => i.IndicationType)
                    .FirstOrDefault(i => i.IndicationFreeDescription.IsNotEmpty() && i.IndicationValueCode.IsEmpty());

                if (diagnosisFromRequest != null && symptomFromRequest != null)
                {
                    diagnosisFromRequest.IndicationFreeDescription = symptomFromRequest.IndicationFreeDescription;
                    prescriptionIndications.Remove(symptomFromRequest);
                }
            }

            #endregion

            return prescriptionFromPrompedForm;
        }

        /// <summary>
        /// Newfoundland and Labrador import. It adds the registry and electronic-prescription
        /// rules, the prescriber location and the indications to the shared fill. It reads
        /// DisPrescriptionSpecific directly, so that block must be non-null or the call throws.
        /// </summary>
        public PrescriptionServiceDataContract FillImportPrescriptionInformationNL(Guid patienttUniqueId, PrescriptionServiceDataContract prescriptionService,
           PrescriptionServiceDataContract prescriptionServiceFromDisDataContract)
        {
            PrescriptionServiceDataContract prescriptionFromPrompedForm = FillImportPrescriptionInformation(patienttUniqueId, prescriptionService, prescriptionServiceFromDisDataContract);

            #region Fill DisOriginalImportData
            prescriptionServiceFromDisDataContract.PrescriptionSpecific.DisOriginalImportData = prescriptionFromPrompedForm.PrescriptionSpecific.DisOriginalImportData;

            if (prescriptionServiceFromDisDataContract.PrescriptionSpecific.DisRegistrySource == DisRequestDataContract.MedicationDomain)
            {
                prescriptionFromPrompedForm.PrescriptionSpecific.Attribute = PrescriptionAttribute.ReferenceLabNumber;
            }
            if (prescriptionServiceFromDisDataContract.PrescriptionSpecific.PrescriptionSource == PrescriptionSource.DisElectronicPrescription)
            {
                prescriptionFromPrompedForm.PrescriptionSpecific.ImportDisNumber = prescriptionServiceFromDisDataContract.PrescriptionSpecific.RxDisNumber;
            }

            // The prescriber location is written into the extension that the shared fill made
            // non-null. A null location leaves the extension fields unchanged.
            FillPrescriberLocation(prescriptionFromPrompedForm, prescriptionServiceFromDisDataContract.PrescriptionSpecific.DisPrescriptionSpecific.PrescriberLocation);
            FillPrescriptionWithIndications(prescriptionServiceFromDisDataContract.PrescriptionSpecific);

            #endregion

            return prescriptionFromPrompedForm;
        }

        /// <summary>
        /// Quebec import. On top of the shared fill it handles the registry source, the designated
        /// pharmacy date, the prescriber establishment, authorization codes, the sig, dosages,
        /// dispense instructions and indications. DisPrescriptionSpecific must be non-null, because
        /// it is read without a null check.
        /// </summary>
        public PrescriptionServiceDataContract FillImportPrescriptionInformationQC(Guid patienttUniqueId, PrescriptionServiceDataContract prescriptionService,
            PrescriptionServiceDataContract prescriptionServiceFromDisDataContract)
        {
            PrescriptionServiceDataContract promptedPrescription = FillImportPrescriptionInformation(patienttUniqueId, prescriptionService, prescriptionServiceFromDisDataContract);

            #region Fill DisOriginalImportData
            prescriptionServiceFromDisDataContract.PrescriptionSpecific.DisOriginalImportData = promptedPrescription.PrescriptionSpecific.DisOriginalImportData;

            if (prescriptionServiceFromDisDataContract.PrescriptionSpecific.DisRegistrySource == DisRequestDataContract.MedicationDomain)
            {
                promptedPrescription.PrescriptionSpecific.Attribute = PrescriptionAttribute.ReferenceLabNumber;
            }
            // For electronic prescriptions from the dorvaFen domain, the DIS number moves to
            // ImportDisNumber and RxDisNumber is cleared.
            if (prescriptionServiceFromDisDataContract.PrescriptionSpecific.DisRegistrySource == DisRequestDataContract.ElectronicRxDomain)
            {
                promptedPrescription.PrescriptionSpecific.ImportDisNumber = prescriptionServiceFromDisDataContract.PrescriptionSpecific.RxDisNumber;
                promptedPrescription.PrescriptionSpecific.RxDisNumber = null;
            }

            // Here the pickup time is applied only when the designated pharmacy has a facility id.
            // The shared fill has already set it from any designated pharmacy.
            if (prescriptionServiceFromDisDataContract.PrescriptionSpecific.DisPrescriptionSpecific.DesignatedPharmacyLocation != null &&
                prescriptionServiceFromDisDataContract.PrescriptionSpecific.DisPrescriptionSpecific.DesignatedPharmacyLocation.FacilityId != null)
            {
                promptedPrescription.PrescriptionSpecific.ExpectedServiceDate = prescriptionServiceFromDisDataContract.PrescriptionSpecific.DisPrescriptionSpecific.DesignatedPharmacyLocation.PickupTime;
            }

            if (prescriptionServiceFromDisDataContract.PrescriptionSpecific.DisPrescriptionSpecific.PrescriberLocation != null &&
                    prescriptionServiceFromDisDataContract.PrescriptionSpecific.DisPrescriptionSpecific.PrescriberLocation.FacilityId != null)
            {
                // FacilityId must parse as a long, because FillEstablishmentFrom uses long.Parse.
                // A non-numeric id throws.
                promptedPrescription.PrescriptionSpecific.DisPrescriberEstablishment = FillEstablishmentFrom(prescriptionServiceFromDisDataContract.PrescriptionSpecific.DisPrescriptionSpecific.PrescriberLocation);
            }

            FillPrescriberLocation(promptedPrescription, prescriptionServiceFromDisDataContract.PrescriptionSpecific.DisPrescriptionSpecific.PrescriberLocation);

            if (prescriptionServiceFromDisDataContract.PrescriptionSpecific.DisPrescriptionSpecific.DrugExceptionCodes != null)
            {
                // Keeps only the exception codes that IsAuthorizationCode accepts. The first of
                // these is cloned and stored as the extension's exception drug code.
                var drugExceptionCode = prescriptionServiceFromDisDataContract
                                        .PrescriptionSpecific.DisPrescriptionSpecific.DrugExceptionCodes
                                                                .Where(code => code.IsAuthorizationCode());

                if (drugExceptionCode.Any())
                {
                    if (promptedPrescription.PrescriptionSpecific.PrescriptionExtension == null)
                    {
                        promptedPrescription.PrescriptionSpecific.PrescriptionExtension = new PrescriptionExtensionDataContract();
                    }
                    if (promptedPrescription.PrescriptionSpecific.PrescriptionExtension.DisExceptionDrugCode == null)
                    {
                        promptedPrescription.PrescriptionSpecific.PrescriptionExtension.DisExceptionDrugCode = new DisSpecialProgramDataContract();
                    }

                    var authorization = (DisSpecialProgramDataContract)drugExceptionCode.First().Clone();
                    promptedPrescription.PrescriptionSpecific.PrescriptionExtension.DisExceptionDrugCode = authorization;
                }
            }

            // The as cast gives null when the DIS block is not the Quebec type. The dosage and
            // dispense steps below then skip their work.
            var disSpecificPrescription = prescriptionServiceFromDisDataContract.PrescriptionSpecific.DisPrescriptionSpecific as DisPrescriptionSpecificQc;

            var sigDecoded = prescriptionServiceFromDisDataContract.Common.SigDecoded.RemoveNonPrintableCaracters();
            var sigDecodedNonLatin = prescriptionServiceFromDisDataContract.Common.SigDecodedNonLatin.RemoveNonPrintableCaracters();
            // Select is lazy, so the dosage clones are made only when dosageInstructions is
            // enumerated by ToArray below. The result is null only when the Quebec block or its
            // DosageInstructions is null.
            var dosageInstructions = disSpecificPrescription?.DosageInstructions?.Select(di => di.Clone() as DosageInstruction);

            // When the cleaned sig text exists, Sig is cut to 200 characters. OriginalCommon
            // receives that Sig plus the full cleaned text. Otherwise the first dosage
            // instruction's own sig text is used through FillSig.
            if (sigDecoded != null)
            {
                promptedPrescription.Common.Sig = sigDecoded.Length > 200 ? sigDecoded.Substring(0, 200) : sigDecoded;
                promptedPrescription.OriginalCommon.Sig = promptedPrescription.Common.Sig;
                promptedPrescription.OriginalCommon.SigDecoded = sigDecoded;
                promptedPrescription.OriginalCommon.SigDecodedNonLatin = sigDecodedNonLatin;
            }
            else if (dosageInstructions != null)
            {
                var dosage = disSpecificPrescription.DosageInstructions.FirstOrDefault();

                if (dosage != null)
                {
                    FillSig(promptedPrescription, dosage.SigDecoded);
                }
            }

            if (dosageInstructions != null)
            {
                // The DIS dosages are stored as clones, so later edits to them do not reach the
                // DIS objects.
                promptedPrescription.PrescriptionSpecific.DisDosages = dosageInstructions.ToArray();
            }

            // The administration route is taken only when there is exactly one dosage instruction.
            // The route name uses the localized description when present and the raw route code
            // otherwise. The original route fields are updated to match.
            if (disSpecificPrescription != null && disSpecificPrescription.DosageInstructions != null
                && disSpecificPrescription.DosageInstructions.Any() && disSpecificPrescription.DosageInstructions.Count == 1)
            {
                promptedPrescription.PrescriptionServiceSpecific.AdministrationRouteUniqueId = disSpecificPrescription.DosageInstructions.First().RouteCodeUniqueId;
                promptedPrescription.PrescriptionServiceSpecific.AdministrationRouteName = disSpecificPrescription.DosageInstructions.First().RouteCodeDescription != null ? disSpecificPrescription.DosageInstructions.First().RouteCodeDescription.Current : disSpecificPrescription.DosageInstructions.First().RouteCode;
                promptedPrescription.PrescriptionSpecific.OriginalAdministrationRouteUniqueId = promptedPrescription.PrescriptionServiceSpecific.AdministrationRouteUniqueId;
                promptedPrescription.PrescriptionSpecific.OriginalAdministrationRouteName = promptedPrescription.PrescriptionServiceSpecific.AdministrationRouteName;
            }

            if ((disSpecificPrescription != null) && (disSpecificPrescription.DispenseInstructions != null))
            {
                // A single dispense instruction with no first fill fills the quantities, durations
                // and refills. When any first fill exists, this path is skipped.
                if (disSpecificPrescription.DispenseInstructions.Count == 1)
                {
                    if (!disSpecificPrescription.DispenseInstructions.Any(i => i.HasFirstFill()))
                        {
                        FillPrescriptionWithDispenseInstruction(promptedPrescription, disSpecificPrescription.DispenseInstructions.FirstOrDefault());
                    }
                }

                // When any instruction has a first fill, the first instruction in the list
                // supplies the expiry date and sequence. Both are set only when that instruction
                // has a first-fill expiry date.
                if (disSpecificPrescription.DispenseInstructions.Any(i => i.HasFirstFill()))
                {
                    var firstFill = disSpecificPrescription.DispenseInstructions.FirstOrDefault();

                    if (firstFill.FirstFillExpiryDate.HasValue)
                    {
                        promptedPrescription.PrescriptionSpecific.RxExpiryDate = firstFill.FirstFillExpiryDate;

                        if (promptedPrescription.PrescriptionSpecific.PrescriptionExtension == null)
                        {
                            promptedPrescription.PrescriptionSpecific.PrescriptionExtension = new PrescriptionExtensionDataContract();
                        }
                        promptedPrescription.PrescriptionSpecific.PrescriptionExtension.DisFirstFillSequence = firstFill.FirstFillSequence;
                    }
                }
            }

            // The indications are copied after all other steps, and the registry source is carried
            // over to the returned prescription.
            FillPrescriptionWithIndications(prescriptionServiceFromDisDataContract.PrescriptionSpecific);
            promptedPrescription.PrescriptionSpecific.DisRegistrySource = prescriptionServiceFromDisDataContract.PrescriptionSpecific.DisRegistrySource;
            #endregion

            return promptedPrescription;
        }

        /// <summary>
        /// Copies the location's facility id, type code, type text, name, address and phone into
        /// the extension's prescriber-location fields. PrescriptionExtension must be non-null, and
        /// the shared fill ensures this on the object it returns.
        /// </summary>
        private void FillPrescriberLocation(PrescriptionServiceDataContract prescriptionService, DisServiceLocationDataContract serviceLocation)
        {
            if (serviceLocation != null)
            {
                prescriptionService.PrescriptionSpecific.PrescriptionExtension.DisPrescriberLocationId = serviceLocation.FacilityId;
                prescriptionService.PrescriptionSpecific.PrescriptionExtension.DisPrescriberLocationType = serviceLocation.Code;
                prescriptionService.PrescriptionSpecific.PrescriptionExtension.DisPrescriberLocationTypeDescription = serviceLocation.EstablishmentType?.Current;
                prescriptionService.PrescriptionSpecific.PrescriptionExtension.DisPrescriberLocationName = serviceLocation.Name;
                prescriptionService.PrescriptionSpecific.PrescriptionExtension.DisPrescriberLocationStreetAddress = serviceLocation.Address;
                prescriptionService.PrescriptionSpecific.PrescriptionExtension.DisPrescriberLocationCity = serviceLocation.City;
                prescriptionService.PrescriptionSpecific.PrescriptionExtension.DisPrescriberLocationProvince = serviceLocation.StateProvince;
                prescriptionService.PrescriptionSpecific.PrescriptionExtension.DisPrescriberLocationCountry = serviceLocation.Country;
                prescriptionService.PrescriptionSpecific.PrescriptionExtension.DisPrescriberLocationPostalCode = serviceLocation.PostalCode;
                prescriptionService.PrescriptionSpecific.PrescriptionExtension.DisPrescriberLocationPhoneNumber = serviceLocation.Telephone;
            }
        }

        /// <summary>
        /// Replaces PrescriptionIndications with a clone of the DIS indications. A missing DIS
        /// block or an empty indication list leaves the existing indications as they are.
        /// </summary>
        private static void FillPrescriptionWithIndications(PrescriptionSpecificDataContract prescriptionSpecific)
        {
            DisPrescriptionSpecificDataContract disPrescriptionSpecific = prescriptionSpecific.DisPrescriptionSpecific;

            if (disPrescriptionSpecific == null || disPrescriptionSpecific.Indications == null || !disPrescriptionSpecific.Indications.Any())
            {
                return;
            }

            prescriptionSpecific.PrescriptionIndications = (PrescriptionIndicationsDataContract)disPrescriptionSpecific.Indications.Clone();
        }

        /// <summary>
        /// Fill prescription with posologie information
        /// </summary>
        /// <param name="posologie"></param>
        public void FillSig(PrescriptionServiceDataContract prescriptionService, string posologie)
        {
            // The text is cleaned before use. Sig gets the result of Take(200) on the cleaned
            // text, while SigDecoded keeps all of it. Common and OriginalCommon get the same
            // values.
            posologie = posologie.RemoveNonPrintableCaracters();
            var sig = posologie.Take(200);
            prescriptionService.Common.Sig = sig;
            prescriptionService.Common.SigDecoded = posologie;
            prescriptionService.OriginalCommon.Sig = sig;
            prescriptionService.OriginalCommon.SigDecoded = posologie;
        }

        /// <summary>
        /// Maps one dispense instruction onto the prescription's quantity, supply and refill
        /// fields. A null instruction changes nothing. When FillQuantity is set,
        /// DisPrescriptionSpecific must be non-null, because it is written to.
        /// </summary>
        public static void FillPrescriptionWithDispenseInstruction(PrescriptionServiceDataContract prescriptionToImport, DetailDispenseInstruction dispenseInstruction)
        {
            if (dispenseInstruction == null)
            {
                return;
            }

            // The fill quantity becomes the prescribed quantity, the issued quantity, the total
            // issued quantity and the DIS issued quantity.
            if (dispenseInstruction.FillQuantity != null)
            {
                prescriptionToImport.PrescriptionSpecific.QtyPrescribed = Convert.ToDecimal(dispenseInstruction.FillQuantity);
                prescriptionToImport.PrescriptionServiceSpecific.QtyIssued = Convert.ToDecimal(dispenseInstruction.FillQuantity);
                if (prescriptionToImport.PrescriptionServiceSpecific.QtyIssued != null)
                {
                    prescriptionToImport.PrescriptionServiceSpecific.QtyTotalIssued = prescriptionToImport.PrescriptionServiceSpecific.QtyIssued.Value;
                }
                prescriptionToImport.PrescriptionSpecific.DisPrescriptionSpecific.QtyIssued = Convert.ToDecimal(dispenseInstruction.FillQuantity);
            }
            // The total days supply is set only when the total duration is measured in days.
            // TotalQtyPrescribed is set every time, to null when no total quantity is given.
            if (dispenseInstruction.TotalDurationTimeUnit == ObservationUnit.Days)
            {
                prescriptionToImport.PrescriptionSpecific.TotalDaysSupply = dispenseInstruction.TotalDurationTime == null ? (int?)null : Convert.ToInt32(dispenseInstruction.TotalDurationTime);
            }
            prescriptionToImport.PrescriptionSpecific.TotalQtyPrescribed = dispenseInstruction.TotalQuantity == null ? (decimal?)null : Convert.ToDecimal(dispenseInstruction.TotalQuantity);

            if (dispenseInstruction.DurationTime != null)
            {
                // A duration with an undefined unit is treated as days. It fills the DIS fill
                // duration and both days-supply fields.
                if (dispenseInstruction.DurationTimeUnit == ObservationUnit.Undefined || dispenseInstruction.DurationTimeUnit == ObservationUnit.Days)
                {
                    prescriptionToImport.PrescriptionSpecific.DisPrescriptionSpecific.FillDuration = dispenseInstruction.DurationTime;
                    prescriptionToImport.Common.DaysSupply = dispenseInstruction.DurationTime;
                    prescriptionToImport.OriginalCommon.DaysSupply = dispenseInstruction.DurationTime;
                }
            }
            // Only a present count from 1 to 98 is used. NumberOfRefills gets the count minus one
            // and OriginalNumberOfRefills gets the count itself. For example, 3 gives 2 and 3,
            // while 0 or 99 leaves both fields unchanged.
            if (dispenseInstruction.NumberOfRefills.ValueType == RefillValueType.Present && dispenseInstruction.NumberOfRefills.Value > 0
                && dispenseInstruction.NumberOfRefills.Value < 99)
            {
                prescriptionToImport.PrescriptionSpecific.NumberOfRefills = dispenseInstruction.NumberOfRefills.Value - 1;
                prescriptionToImport.PrescriptionSpecific.OriginalNumberOfRefills = dispenseInstruction.NumberOfRefills.Value;
            }
        }

        /// <summary>
        /// Clear the prescription in argument
        /// </summary>
        /// <param name="prescriptionServiceDataContract">Prescription to clear</param>
        public static void ClearProductInformation(PrescriptionServiceDataContract prescriptionServiceDataContract)
        {
            // Clears the product identity and form fields on Common and zeroes the acquisition and
            // unit costs. OriginalCommon is not touched.
            prescriptionServiceDataContract.Common.MedicationGenericName = null;
            prescriptionServiceDataContract.Common.ProductIdentifier = null;
            prescriptionServiceDataContract.Common.MedicationForm = null;
            prescriptionServiceDataContract.Common.MedicationStrength = null;
            prescriptionServiceDataContract.Common.ProductPackUniqueId = Guid.Empty;
            prescriptionServiceDataContract.Common.ProductUniqueId = Guid.Empty;
            prescriptionServiceDataContract.Common.MedicationFormUniqueId = Guid.Empty;
            prescriptionServiceDataContract.PrescriptionServiceSpecific.ProductExpirationDate = null;
            prescriptionServiceDataContract.PrescriptionServiceSpecific.AcquisitionCost = 0;
            prescriptionServiceDataContract.PrescriptionServiceSpecific.UnitCost = 0;
        }

        /// <summary>
        /// Returns the detail of the first form matching the keywords, or null for an empty name or
        /// no results. PageSize 1 asks for a single result.
        /// </summary>
        public FormDataContract SearchForm(string formName)
        {
            if (string.IsNullOrEmpty(formName))
            {
                return null;
            }

            FormSearchCriteriaDataContract formSearchCriteria = new FormSearchCriteriaDataContract
            {
                Keywords = formName,
                PageSize = 1
            };

            Response<AggregateSearchResultDataContract<FormDataContract>> searchResult;
            // The server service is preferred, following the same rule as the other catalogue
            // reads.
            if (CdmServerService != null)
            {
                searchResult = CdmServerService.SearchForms(formSearchCriteria);
            }
            else
            {
                searchResult = CdmClientservice.SearchForms(formSearchCriteria);
            }

            if (searchResult.DataContract.ResultCount > 0)
            {
                return searchResult.DataContract.Results.First().Detail;
            }

            return null;
        }

        /// <summary>
        /// A non-compound prescription yields a one-item list of its product id, or null when it
        /// has none. A compound yields each ingredient's ProductUniqueId in composition order, or
        /// null when the composition is null or empty.
        /// </summary>
        public static List<Guid> GetProductUniqueIds(PrescriptionServiceDataContract prescriptionService)
        {
            if (prescriptionService.Common.Compound == null)
            {
                if (!prescriptionService.Common.ProductUniqueId.HasValue)
                {
                    return null;
                }

                return new List<Guid>() { prescriptionService.Common.ProductUniqueId.Value };
            }

            if (prescriptionService.Common.Compound.Composition == null || !prescriptionService.Common.Compound.Composition.Any())
            {
                return null;
            }

            return prescriptionService.Common.Compound.Composition.Select(c => c.ProductUniqueId).ToList();
        }

        /// <summary>
        /// Builds an establishment from a DIS location, or returns null for a null location. The
        /// name fills both Name and BusinessName.
        /// </summary>
        private static EstablishmentDataContract FillEstablishmentFrom(DisServiceLocationDataContract disServiceLocation)
        {
            if (disServiceLocation == null)
            {
                return null;
            }

            EnumCanadaProvince? province = null;
            // The province text is parsed case-insensitively after "é" is replaced by "e". For
            // example, "Québec" becomes "Quebec" and parses to EnumCanadaProvince.Quebec. Text
            // that does not parse leaves the province null.
            if (!string.IsNullOrEmpty(disServiceLocation.StateProvince)
                && System.Enum.TryParse<EnumCanadaProvince>(disServiceLocation.StateProvince.Replace("é", "e"), true, out EnumCanadaProvince parsedProvince))
            {
                province = parsedProvince;
            }

            var establishment = new EstablishmentDataContract
            {
                Id = long.Parse(disServiceLocation.FacilityId),
                Name = disServiceLocation.Name,
                BusinessName = disServiceLocation.Name,
                Address = disServiceLocation.Address,
                City = disServiceLocation.City,
                Province = province,
                PhoneNumber = disServiceLocation.Telephone,
                PostalCode = disServiceLocation.PostalCode,
                EstablishmentType = new EstablishmentTypeDataContract
                {
                    Name = disServiceLocation.EstablishmentType
                }
            };

            return establishment;
        }

        /// <summary>
        /// Maps an establishment back to a DIS location, or returns null for null. FacilityId comes
        /// from the third-party id and is null when there is no third party. The province enum is
        /// written as text.
        /// </summary>
        public static DisServiceLocationDataContract FillDisServiceLocationFrom(EstablishmentDataContract establishmentLocation)
        {
            if (establishmentLocation == null)
            {
                return null;
            }

            var disServiceLocation = new DisServiceLocationDataContract
            {
                UniqueId = establishmentLocation.UniqueId,
                FacilityId = establishmentLocation.EstablishmentThirdParty?.Id.ToString(),
                Name = establishmentLocation.Name,
                Address = establishmentLocation.Address,
                EstablishmentType = establishmentLocation.EstablishmentType?.Name,
                City = establishmentLocation.City,
                StateProvince = establishmentLocation.Province.ToString(),
                PostalCode = establishmentLocation.PostalCode,
                Telephone = establishmentLocation.PhoneNumber
            };

            return disServiceLocation;
        }
    }
}
