/*
 * Works out the price code to claim for a service under a PFSS adjudicator agreement, using the
 * professional service, the prescription service and any third-party special considerations.
 * GetPriceCode tries a fixed sequence of rules and returns on the first match: the "SPC"
 * passthrough, the professional service type, the prescribed product, SCF special considerations,
 * then NUPGP compound rules. When none of these match, it falls back to the pricing policy of the
 * clinical service subtype's claim, read through the CDM client. Most literal codes get an
 * agreement-specific letter from PrefixCode, and every result is built by GetResult(string), which
 * sets PublishCode to true.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Unity;

using Infrastructure.Common;
using Infrastructure.Proxy;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ProfessionalService;
using Infrastructure.DataContract.ProfessionalService.Enum;

using Pharmacy.Common.Interface;
using Pharmacy.Common.Business.ThirdParty;
using Pharmacy.Common.Helper;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Prescription;
using ThirdPartySpecialConsiderationDataContract = Pharmacy.DataContract.Prescription.ThirdPartySpecialConsiderationDataContract;
using Pharmacy.DataContract.ProfessionalService;

namespace Pharmacy.Common.Business.ThirdParty
{
    /// <summary>
    /// Resolved through the Unity container and shared as a static singleton. Its only per-instance
    /// state is the lazily created compound helper.
    /// </summary>
    public class PfssCodeToPriceCodeMapper : IPfssCodeToPriceCodeMapper
    {
        /// <summary>
        /// Compared with AhfsClass on each compound composition entry when counting insulin
        /// ingredients for insulin syringe preparations. It is a mutable static field, so assigning
        /// it changes the comparison for every instance.
        /// </summary>
        public static string InsulinAhsfClass = "682008";
        /// <summary>
        /// Created from the injected factory the first time CompoundHelper is read. GetPriceCode
        /// reads it only for compound prescriptions, so other requests never call the factory.
        /// </summary>
        private readonly Lazy<ICompoundHelper> _compoundHelper;

        /// <summary>
        /// Holds the cached singleton. It stays null until Instance is first read or assigned.
        /// </summary>
        private static IPfssCodeToPriceCodeMapper _instance = null;

        protected ICompoundHelper CompoundHelper => _compoundHelper.Value;

        /// <summary>
        /// On first read, resolves the concrete mapper from GlobalContainer.Unity and caches it.
        /// Later reads return the cached object, and the setter replaces it for every caller that
        /// uses Instance.
        /// </summary>
        public static IPfssCodeToPriceCodeMapper Instance
        {
            get => _instance ?? (_instance = GlobalContainer.Unity.Resolve<PfssCodeToPriceCodeMapper>());
            set => _instance = value;
        }

        /// <summary>
        /// Only stores the factory; the factory is not called until CompoundHelper is accessed.
        /// </summary>
        public PfssCodeToPriceCodeMapper(Func<ICompoundHelper> compoundHelperFactory) {
            _compoundHelper = new Lazy<ICompoundHelper>(compoundHelperFactory);
        }

        /// <summary>
        /// Wraps a code in a result with PublishCode set to true. An empty or null code is still
        /// marked for publishing.
        /// </summary>
        private static ServiceCodeToPriceCodeMapperResult GetResult(string priceCode)
        {
            return new ServiceCodeToPriceCodeMapperResult
            {
                Code = priceCode,
                PublishCode = true
            };
        }

        /// <summary>
        /// Fallback that reads the price code from the pricing policy of the subtype claim matching
        /// the agreement type. Every failed step returns an empty code rather than null, so callers
        /// get a result object on every path.
        /// </summary>
        private static ServiceCodeToPriceCodeMapperResult GetResult(ProfessionalServiceDataContract professionalService, AdjudicatorAgreementType adjudicatorAgreementType)
        {
            // Resolved on every call, including calls that return early without using it.
            var iClient = GlobalContainer.Unity.Resolve<IPharmacyCdmServiceSimpleClient>();

            // Handles both a null professional service and one with no subtype.
            if (professionalService?.ClinicalServiceSubType == null)
            {
                return GetResult(string.Empty);
            }

            // When claims were not loaded, the subtype is re-read with LoadClaims set. The result
            // overwrites ClinicalServiceSubType on the caller's object, so a later call with the
            // same object skips this read.
            if (professionalService.ClinicalServiceSubType.Claims == null)
            {
                var filter = new ReadClinicalServiceSubTypeDataContract
                {
                    ClinicalServiceId = professionalService.ClinicalServiceId,
                    ClinicalServiceSubTypeUniqueId = professionalService.ClinicalServiceSubType.UniqueId,
                    ClinicalServiceDate = professionalService.ServiceDate,
                    LoadClaims = true
                };
                // Pass the same service id, subtype id and service date so the re-read matches the
                // subtype being priced.
                professionalService.ClinicalServiceSubType = iClient.ReadClinicalServiceSubType(filter);
            }
            // This is checked again because the reread subtype may still carry no claims. If the
            // read returns null, an empty code is returned.
            if (professionalService.ClinicalServiceSubType?.Claims == null)
            {
                return GetResult(string.Empty);
            }

            // Only claims with an AgreementType equal to the requested one are considered, and the
            // lowest Priority among them wins. Because OrderBy is stable, ties keep list order.
            // Example: matching claims with priorities 2 and 3 plus a non-matching claim with
            // priority 1 give the priority-2 claim.
            var claim = professionalService.ClinicalServiceSubType.Claims
                .OrderBy(c => c.Priority)
                .FirstOrDefault(c => c.AgreementType.HasValue && c.AgreementType.Value == adjudicatorAgreementType);

            // Verify if claim is null, has a valid pricingPolicyUniqueId
            if (claim?.PricingPolicyUniqueId == null)
            {
                return GetResult(string.Empty);
            }

            // Read te PricingPolicy
            var pricingPolicyDataContract = iClient.ReadPricingPolicy(claim.PricingPolicyUniqueId.Value);
                
            // Verify if PricingPolicy is not null
            if (pricingPolicyDataContract != null)
            {
                // The policy's PriceCode is passed on as it is, without any agreement prefix.
                return GetResult(pricingPolicyDataContract.PriceCode);
            }

            return GetResult(string.Empty);
        }

        /// <summary>
        /// Prepends the letter tied to the agreement type, so PfssAqppNihb with "03" gives "G03"
        /// and PfssAqppRcmp with "03" gives "R03". Any agreement type not listed gets the code back
        /// unchanged.
        /// </summary>
        private static string PrefixCode(AdjudicatorAgreementType adjudicatorAgreementType, string code)
        {
            switch (adjudicatorAgreementType)
            {
                case AdjudicatorAgreementType.PfssAqppVeteransAffairs:
                    return "V" + code;
                case AdjudicatorAgreementType.PfssAqppNihb:
                    return "G" + code;
                case AdjudicatorAgreementType.FedReciprocity:
                    return "F" + code;
                case AdjudicatorAgreementType.NUPGP:
                    return "A" + code;
                case AdjudicatorAgreementType.PfssAqppRcmp:
                    return "R" + code;
                default:
                    return code;
            }
        }

        /// <summary>
        /// Rules are checked in a fixed order and the first match returns, so moving a block
        /// changes which code wins. The prescription and professional service are optional, and
        /// each one only takes part in the rules that test it.
        /// </summary>
        public ServiceCodeToPriceCodeMapperResult GetPriceCode(
            AdjudicatorAgreementType adjudicatorAgreementType, 
            ThirdPartySpecialConsiderationDataContract[] specialConsiderationList, 
            PrescriptionServiceDataContract prescriptionService = null, 
            ProfessionalServiceDataContract professionalService = null)
        {
            CompoundingTypeDataContract compoundingTypeDataContract = null;
            CompoundingDetailDataContract compoundingDetailDataContract = null;
            List<PrescriptionCompoundCompositionExtendedDataContract> compoundCompositionExtended = null;

            // Compound data is captured up front for the NUPGP product and methadone rules further
            // down. For non-compound prescriptions these stay null, which makes
            // GetCompoundPriceCodeWithServiceCode return empty and skips the methadone check.
            if (prescriptionService != null && prescriptionService.IsCompound()) {
                compoundingTypeDataContract = prescriptionService.Common.Compound.CompoundType;
                compoundingDetailDataContract = prescriptionService.Common.Compound.CompoundDetail;
                compoundCompositionExtended = CompoundHelper.ConvertToPrescriptionCompoundCompositionExtended(prescriptionService.Common.Compound.Composition);
            }

            // Checked before the PFSS test, so a professional service priced "SPC" keeps that code
            // under any agreement type.
            if (professionalService != null && professionalService.PriceCode == "SPC")
            {
                return GetResult(professionalService.PriceCode);
            }

            // Non-PFSS agreements get null instead of a result object, so callers must handle a
            // null return.
            if (!adjudicatorAgreementType.IsPfssAdjudicatorAgreementType())
            {
                return null;
            }

            // A service with an Unknown source skips the type rules entirely and is priced by the
            // product and special-consideration rules below.
            if (professionalService != null && professionalService.ProfessionalServiceSource != ProfessionalServiceSource.Unknown)
            {
                // The claimed type, not necessarily the recorded one, selects the rule. Types not
                // listed in the switch fall through to the rules after it.
                var type = professionalService.TypeToClaim();
                switch (type)
                {
                    case ProfessionalServiceType.MedicationReview:
                        return GetResult(PrefixCode(adjudicatorAgreementType, "03"));

                    case ProfessionalServiceType.InterventionCessation:
                    case ProfessionalServiceType.AntiInfectiveStewardshipTool:
                        return GetResult(PrefixCode(adjudicatorAgreementType, "04"));

                    case ProfessionalServiceType.HealthPromAndEducation:
                        // A "Z" service code or a Marketplace source gives the prefixed "32".
                        // Otherwise the service's own default price code is used without a prefix.
                        if (professionalService.ServiceCode() == "Z" || professionalService.ProfessionalServiceSource == ProfessionalServiceSource.Marketplace)
                        {
                            return GetResult(PrefixCode(adjudicatorAgreementType, "32"));
                        }
                        return GetResult(professionalService.DefaultPriceCode());

                    case ProfessionalServiceType.Intervention:
                        {
                            // With intervention codes present, the service code is checked first
                            // and the service type second. Without intervention codes, the subtype
                            // rule below applies.
                            var interventionCode = professionalService.InterventionCodes();
                            if (interventionCode.Any())
                            {
                                var serviceCode = professionalService.ServiceCode();
                                // An "AD" service code takes precedence over the service-type
                                // mapping.
                                if (serviceCode == "AD")
                                {
                                    return GetResult(PrefixCode(adjudicatorAgreementType, "29"));
                                }
                                // A "W2" service code is priced from the subtype claim's pricing
                                // policy instead of a fixed code.
                                if (serviceCode == "W2")
                                {
                                    return GetResult(professionalService, adjudicatorAgreementType);
                                }

                                // Each service type maps to a fixed prefixed code. Unlisted types
                                // use the default price code without a prefix.
                                switch (professionalService.ServiceType())
                                {
                                    case "A":
                                        // Any() above guarantees at least one code here. Example:
                                        // two intervention codes under FedReciprocity give "F39",
                                        // and a single code gives "F38".
                                        if (interventionCode.Length > 1)
                                        {
                                            return GetResult(PrefixCode(adjudicatorAgreementType, "39"));
                                        }
                                        else
                                        {
                                            return GetResult(PrefixCode(adjudicatorAgreementType, "38"));
                                        }

                                    case "B":
                                        // These PIN selections move type "B" from "40" to "41".
                                        // Every other PIN stays "40".
                                        if (professionalService.PinSelection == "00971294" || 
                                            professionalService.PinSelection == "00971235" ||
                                            professionalService.PinSelection == "00971286" ||
                                            professionalService.PinSelection == "00971308" ||
                                            professionalService.PinSelection == "00971227")
                                        {
                                            return GetResult(PrefixCode(adjudicatorAgreementType, "41"));
                                        }
                                        return GetResult(PrefixCode(adjudicatorAgreementType, "40"));
                                    case "C":
                                        if (professionalService.PinSelection == "00971324")
                                        {
                                            return GetResult(PrefixCode(adjudicatorAgreementType, "43"));
                                        }
                                        return GetResult(PrefixCode(adjudicatorAgreementType, "42"));
                                    case "D":
                                        return GetResult(PrefixCode(adjudicatorAgreementType, "44"));
                                    case "E":
                                        return GetResult(PrefixCode(adjudicatorAgreementType, "45"));
                                    case "Z":
                                        return GetResult(PrefixCode(adjudicatorAgreementType, "53"));
                                    default:
                                        return GetResult(professionalService.DefaultPriceCode());
                                }
                            }
                            // Reached only when there are no intervention codes. A drug therapy
                            // problem or a modification-of-drug-therapy subtype gives the prefixed
                            // "29"; any other subtype falls to the default price code.
                            if (professionalService.SubtypeToClaim() == ProfessionalServiceSubtype.DrugTherapyProblem ||
                                professionalService.SubtypeToClaim().IsModificationOfDrugTherapy()
                            )
                            {
                                return GetResult(PrefixCode(adjudicatorAgreementType, "29"));
                            }
                        }
                        // Reached only by interventions without intervention codes whose subtype
                        // did not match the rule above.
                        return GetResult(professionalService.DefaultPriceCode());

                    case ProfessionalServiceType.MaintenanceMedicationReview:
                        // Iphone and Marketplace sources break out of the switch, so they are
                        // priced by the product and special-consideration rules below.
                        if (professionalService.ProfessionalServiceSource != ProfessionalServiceSource.Iphone &&
                            professionalService.ProfessionalServiceSource != ProfessionalServiceSource.Marketplace)
                        {
                            if (professionalService.SubtypeToClaim() == ProfessionalServiceSubtype.RenewalySynchronized)
                            {
                                return GetResult(PrefixCode(adjudicatorAgreementType, "37"));
                            }
                            return GetResult(PrefixCode(adjudicatorAgreementType, "36"));
                        }
                        // Leaves the type switch without a code, so evaluation continues with the
                        // prescription rules.
                        break;

                    // Same source exclusion as the maintenance review; qualifying sources get the
                    // prefixed "34".
                    case ProfessionalServiceType.ExtendedMedicationReview:
                        if (professionalService.ProfessionalServiceSource != ProfessionalServiceSource.Iphone &&
                            professionalService.ProfessionalServiceSource != ProfessionalServiceSource.Marketplace)
                        {
                            return GetResult(PrefixCode(adjudicatorAgreementType, "34"));
                        }
                        break;

                    case ProfessionalServiceType.FlexCare:
                        return GetResult(PrefixCode(adjudicatorAgreementType, "31"));

                }

            }

            // Product rules apply only when a prescription is given and its product id is set. The
            // Common part is dereferenced without a null check.
            if (prescriptionService != null)
            {
                if (prescriptionService.Common.ProductUniqueId != null)
                {
                    // The pharmaceutical-assessment OTC product gets the literal "F13" only under
                    // FedReciprocity. Under other agreements it goes on to the checks below.
                    if (adjudicatorAgreementType == AdjudicatorAgreementType.FedReciprocity)
                    {
                        if (prescriptionService.Common.ProductUniqueId.Value == ConstantUniqueIds.PharmaceuticalAssessmentOTCUniqueId)
                        {
                            // Returned as a literal rather than through PrefixCode, although
                            // FedReciprocity would add the same "F" letter.
                            return GetResult("F13");
                        }
                    }

                    // Each product id below maps to one prefixed code. Example: drug teaching
                    // under PfssAqppVeteransAffairs gives "V30".
                    if (prescriptionService.Common.ProductUniqueId.Value == ConstantUniqueIds.DrugTeachingUniqueId)
                    {
                        return GetResult(PrefixCode(adjudicatorAgreementType, "30"));
                    }

                    if (prescriptionService.Common.ProductUniqueId.Value == ConstantUniqueIds.VaccineAdministrationByPharmacistUniqueId)
                    {
                        return GetResult(PrefixCode(adjudicatorAgreementType, "49"));
                    }

                    if (prescriptionService.Common.ProductUniqueId.Value == ConstantUniqueIds.VaccineAdministrationByNurseUniqueId)
                    {
                        return GetResult(PrefixCode(adjudicatorAgreementType, "50"));
                    }

                    if (prescriptionService.Common.ProductUniqueId.Value == ConstantUniqueIds.VaccineAdministrationByPharmacistPandemicUniqueId)
                    {
                        return GetResult(PrefixCode(adjudicatorAgreementType, "51"));
                    }

                    if (prescriptionService.Common.ProductUniqueId.Value == ConstantUniqueIds.VaccineAdministrationByNursePandemicUniqueId)
                    {
                        return GetResult(PrefixCode(adjudicatorAgreementType, "52"));
                    }
                }
            }

            // Only considerations recorded for the same agreement type count. A null list and a
            // list with no match are handled the same way.
            var specialConsiderationsByAdjudicatorType = specialConsiderationList != null
                ? specialConsiderationList.Where(sc => sc.AdjudicatorAgreementType == adjudicatorAgreementType).ToList()
                : null;

            // With no applicable considerations, pricing falls back to the claim's pricing policy.
            // With no professional service, that fallback returns an empty code.
            if (specialConsiderationsByAdjudicatorType == null || !specialConsiderationsByAdjudicatorType.Any())
            {
                return GetResult(professionalService, adjudicatorAgreementType);
            }

            // Reversed so the last SCF consideration in the input is examined first by the loop
            // below.
            var scfSpecialConsideration =
                specialConsiderationsByAdjudicatorType.Where(i => i.SpecialConsideration != null &&
                                                                  i.SpecialConsideration.Type == SpecialConsiderationType.ScfSpecialConsideration)
                                                                  .Reverse().ToList();


            // The on-call service consideration wins over every N/O/P code, wherever it sits in
            // the list.
            if (scfSpecialConsideration.Any(sc => sc.SpecialConsideration?.UniqueId == SpecialConsiderationHelper.PfssCode2OnCallServiceUniqueId))
            {
                return GetResult(PrefixCode(adjudicatorAgreementType, "07"));
            }

            // Takes the first consideration, in reversed order, whose upper-cased code is N, O or
            // P. Non-matching entries are dropped one at a time. Example: input order [O, N] is
            // examined as N then O, so N decides and gives "00".
            while (scfSpecialConsideration.Any())
            {
                // A null consideration or code is treated as empty, matches no case and is
                // removed.
                switch ((scfSpecialConsideration.First().SpecialConsideration?.Code ?? string.Empty).ToUpper())
                {
                    case "N":
                        // Under RCMP, an "N" consideration gives "R30" instead of "R00".
                        if (adjudicatorAgreementType == AdjudicatorAgreementType.PfssAqppRcmp)
                        {
                            return GetResult(PrefixCode(adjudicatorAgreementType, "30"));
                        }
                        return GetResult(PrefixCode(adjudicatorAgreementType, "00"));
                    case "O":
                        return GetResult(PrefixCode(adjudicatorAgreementType, "01"));
                    case "P":
                        return GetResult(PrefixCode(adjudicatorAgreementType, "09"));
                }

                // Removing the head both advances the loop and ends it once the list is empty.
                scfSpecialConsideration.RemoveAt(0);
            }

            // Product considerations are also reversed, so the last one in the input is tried
            // first. Only NUPGP uses them; for other agreements the loop below just empties the
            // list.
            var productSpecialConsideration =
                specialConsiderationsByAdjudicatorType.Where(i => i.SpecialConsideration != null &&
                                                                  i.SpecialConsideration.Type == SpecialConsiderationType.ProductSpecialConsideration)
                                                                  .Reverse().ToList();

            while (productSpecialConsideration.Any())
            {
                // Each product consideration code is tried as a compound service code, and the
                // first one that yields a non-empty code wins.
                if (adjudicatorAgreementType == AdjudicatorAgreementType.NUPGP)
                {
                    var serviceCode = (productSpecialConsideration.First().SpecialConsideration?.Code ?? string.Empty).ToUpper();
                    // The helper returns either an empty string or null when nothing matches, and
                    // the IsNullOrEmpty test below treats both as no code.
                    var compoundPriceCode = GetCompoundPriceCodeWithServiceCode(serviceCode, compoundingTypeDataContract, compoundingDetailDataContract, compoundCompositionExtended);
                    if (!string.IsNullOrEmpty(compoundPriceCode))
                    {
                        return GetResult(compoundPriceCode);
                    }
                }

                productSpecialConsideration.RemoveAt(0);
            }

            // Methadone liquid or powder compound details get "A12" under NUPGP, but only when no
            // product consideration gave a compound code.
            if (adjudicatorAgreementType == AdjudicatorAgreementType.NUPGP)
            {
                if (compoundingDetailDataContract != null)
                {
                    if (compoundingDetailDataContract.UniqueId == ConstantUniqueIds.CompoundDetailLiquidPowderMethadoneOpioidDependence ||
                        compoundingDetailDataContract.UniqueId == ConstantUniqueIds.CompoundDetailLiquidPowderMethadoneOpioidDependenceTypeC)
                    {
                        return GetResult("A12");
                    }
                }
            }

            // Final fallback when no rule produced a code, the same as when there are no
            // applicable considerations.
            return GetResult(professionalService, adjudicatorAgreementType);
        }

        /// <summary>
        /// Maps a NUPGP product service code, plus the compound type and detail, to an "A" code
        /// that is not passed through PrefixCode. It returns an empty string when compound data is
        /// missing and null when the combination is not listed.
        /// </summary>
        private string GetCompoundPriceCodeWithServiceCode(string serviceCode, CompoundingTypeDataContract compoundingType, CompoundingDetailDataContract compoundingDetail, List<PrescriptionCompoundCompositionExtendedDataContract> compoundCompositionExtended)
        {
            // Missing composition, type or detail means the prescription is not a usable compound,
            // so no code is given.
            if(compoundCompositionExtended == null || compoundCompositionExtended.Count == 0 || compoundingType == null || compoundingDetail == null)
            {
                return string.Empty;
            }

            switch (serviceCode)
            {
                // Service code "6" covers parenteral injections and infusions; the syringe details
                // map to the same "A23" and "A24" under both types.
                case "6":
                    if (compoundingType.UniqueId == ConstantUniqueIds.CompoundTypeParenteralInjection)
                    {
                        if (compoundingDetail.UniqueId == ConstantUniqueIds.CompoundDetailSyringesWithPriorPreparation)
                        {
                            return ("A23");
                        }
                        else if (compoundingDetail.UniqueId == ConstantUniqueIds.CompoundDetailSyringesWithoutPriorPreparation)
                        {
                            return ("A24");
                        }
                        else if (compoundingDetail.UniqueId == ConstantUniqueIds.CompoundDetailSyringesNaClPreparation)
                        {
                            return ("A27");
                        }
                        else if (compoundingDetail.UniqueId == ConstantUniqueIds.CompoundDetailOtherTypeOfPreparation)
                        {
                            return ("A01");
                        }
                        else if (compoundingDetail.UniqueId == ConstantUniqueIds.CompoundDetailInsulinSyringes)
                        {
                            // Counts composition entries in the insulin AHFS class. Example: three
                            // ingredients, two of them insulin, give "A28"; one insulin ingredient
                            // gives "A27".
                            if (compoundCompositionExtended.Where(i => i.AhfsClass == InsulinAhsfClass).ToArray().Length >= 2)
                            {
                                return ("A28");
                            }
                            else
                            {
                                return ("A27");
                            }
                        }
                    }
                    else if (compoundingType.UniqueId == ConstantUniqueIds.CompoundTypeParenteralInfusion)
                    {
                        if (compoundingDetail.UniqueId == ConstantUniqueIds.CompoundDetailGravityBagsWithPriorPreparation)
                        {
                            return ("A13");
                        }
                        else if (compoundingDetail.UniqueId == ConstantUniqueIds.CompoundDetailGravityBagsWithoutPriorPreparation)
                        {
                            return ("A14");
                        }
                        else if (compoundingDetail.UniqueId == ConstantUniqueIds.CompoundDetailBagsForPumpWithPriorPreparation)
                        {
                            return ("A15");
                        }
                        else if (compoundingDetail.UniqueId == ConstantUniqueIds.CompoundDetailBagsForPumpWithoutPriorPreparation)
                        {
                            return ("A16");
                        }
                        else if (compoundingDetail.UniqueId == ConstantUniqueIds.CompoundDetail50MlcassettesWithPriorPreparation)
                        {
                            return ("A17");
                        }
                        else if (compoundingDetail.UniqueId == ConstantUniqueIds.CompoundDetail50MlcassettesWithoutPriorPreparation)
                        {
                            return ("A18");
                        }
                        else if (compoundingDetail.UniqueId == ConstantUniqueIds.CompoundDetail100MlcassettesWithPriorPreparation)
                        {
                            return ("A19");
                        }
                        else if (compoundingDetail.UniqueId == ConstantUniqueIds.CompoundDetail100MlcassettesWithoutPriorPreparation)
                        {
                            return ("A20");
                        }
                        else if (compoundingDetail.UniqueId == ConstantUniqueIds.CompoundDetailInfusorWithPriorPreparation)
                        {
                            return ("A21");
                        }
                        else if (compoundingDetail.UniqueId == ConstantUniqueIds.CompoundDetailInfusorWithoutPriorPreparation)
                        {
                            return ("A22");
                        }
                        else if (compoundingDetail.UniqueId == ConstantUniqueIds.CompoundDetailSyringesWithPriorPreparation)
                        {
                            return ("A23");
                        }
                        else if (compoundingDetail.UniqueId == ConstantUniqueIds.CompoundDetailSyringesWithoutPriorPreparation)
                        {
                            return ("A24");
                        }
                        else if (compoundingDetail.UniqueId == ConstantUniqueIds.CompoundDetailOtherTypeOfPreparation)
                        {
                            return ("A01");
                        }
                    }
                    // An unlisted type or detail under "6" ends up returning null.
                    break;

                // Service code "7" covers eye drops only; the regular and sterile-hood ophthalmic
                // details share "A25".
                case "7":
                    if (compoundingType.UniqueId == ConstantUniqueIds.CompoundTypeEyeDrops)
                    {
                        if (compoundingDetail.UniqueId == ConstantUniqueIds.CompoundDetailOphthalmicPreparationRegular ||
                            compoundingDetail.UniqueId == ConstantUniqueIds.CompoundDetailOphthalmicPreparationSterileHood)
                        {
                            return ("A25");
                        }
                        else if (compoundingDetail.UniqueId == ConstantUniqueIds.CompoundDetailOtherTypeOfPreparation)
                        {
                            return ("A01");
                        }
                    }
                    break;
            }
            // Reached by unknown service codes and unmatched combinations. Here the result is
            // null, while missing data above gives an empty string.
            return null;
        }
    }
}
