/*
 * Picks the price code for a third-party claim from its special considerations and, if present,
 * its professional service. GetPriceCode applies its rules in a fixed order, and the first rule
 * that matches returns. The order is: an "SPC" pass-through, a null result for non-PAT agreements,
 * mappings by professional service type, a vaccination and pandemic lookup gated on a code-07
 * consideration, and then a walk over third-party codes. When nothing matches, the private
 * GetResult overload resolves a code through the CDM client from the service's claims and pricing
 * policy. That overload may store a loaded sub-type on the caller's service object. Callers
 * normally reach the mapper through the static Instance property, which any caller can replace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Common;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ProfessionalService.Enum;
using Infrastructure.Proxy;
using Unity;
using Pharmacy.Common.Helper;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Prescription;
using ThirdPartySpecialConsiderationDataContract = Pharmacy.DataContract.Prescription.ThirdPartySpecialConsiderationDataContract;
using Pharmacy.DataContract.ProfessionalService;

namespace Pharmacy.Common.Business.ThirdParty
{
    /// <summary>
    /// Stateless apart from the shared static instance, so every call depends only on its arguments
    /// and on what the CDM client returns.
    /// </summary>
    public class RamqCodeToPriceCodeMapper : IRamqCodeToPriceCodeMapper
    {
        /// <summary>
        /// Returned when every considered entry is marked with the No automatic-selection flag, and
        /// for code "O" when no "MT" consideration is present.
        /// </summary>
        private const string RamqRegularCode = "B41";
        /// <summary>
        /// Used as a prefix with StartsWith against each compound component's AhfsClass. Being a
        /// public static field rather than a constant, any change to it affects
        /// GetCompoundPriceCodeForCodeI for all callers.
        /// </summary>
        public static string InsulinAhsfClass = "682008";

        private static IRamqCodeToPriceCodeMapper _instance;
        /// <summary>
        /// Setting this replaces the mapper for every later caller. Setting it to null makes the
        /// next read create a new RamqCodeToPriceCodeMapper.
        /// </summary>
        public static IRamqCodeToPriceCodeMapper Instance
        {
            // An instance is created lazily, and only when none has been set or the stored value
            // is null.
            get => _instance ?? (_instance = new RamqCodeToPriceCodeMapper());
            set => _instance = value;
        }

        /// <summary>
        /// Every result built here has PublishCode set to true. An empty Code is what this class
        /// returns when no rule applies, as distinct from the null result GetPriceCode returns for
        /// non-PAT agreements.
        /// </summary>
        private static ServiceCodeToPriceCodeMapperResult GetResult(string priceCode)
        {
            return new ServiceCodeToPriceCodeMapperResult { Code = priceCode, PublishCode = true };
        }

        /// <summary>
        /// Fallback lookup through the CDM client. It makes sure the service's sub-type has claims
        /// loaded, picks the matching third-party claim, and returns the price code of that claim's
        /// pricing policy. It returns an empty code at every step where data is missing.
        /// </summary>
        private static ServiceCodeToPriceCodeMapperResult GetResult(ProfessionalServiceDataContract professionalService)
        {
            // Covers both a null service and a service with no sub-type; no repository call is
            // made in either case.
            if (professionalService?.ClinicalServiceSubType == null)
                return GetResult(string.Empty);

            // retrieve the service type
            var repository = GlobalContainer.Unity.Resolve<IPharmacyCdmServiceSimpleClient>();

            // Claims are fetched only when they were not already loaded, so a sub-type that
            // arrives with claims is used as is.
            if (professionalService.ClinicalServiceSubType.Claims == null)
            {
                // Defaults to the sub-type's own id. For administrative services it is replaced by
                // the id carried in the payload, if the payload deserializes and holds one.
                Guid? uniqueId = professionalService.ClinicalServiceSubType?.UniqueId;
                if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.AdministrativeService && !string.IsNullOrWhiteSpace(professionalService.Payload))
                {
                    AdministrativeServicePayloadData payload = AdministrativeServicePayloadDataExtensions.Deserialize(professionalService.Payload);
                    if (payload != null
                        && payload.ClinicalServiceSubTypeUniqueId.HasValue)
                    {
                        uniqueId = payload.ClinicalServiceSubTypeUniqueId.Value;
                    }
                }

                // LoadClaims is set so that the re-read sub-type carries the claims needed below.
                // The service date is passed along with the ids.
                var clinicalServiceSubType = new ReadClinicalServiceSubTypeDataContract
                {
                    ClinicalServiceId = professionalService.ClinicalServiceId,
                    ClinicalServiceSubTypeUniqueId = uniqueId,
                    ClinicalServiceDate = professionalService.ServiceDate,
                    LoadClaims = true
                };

                // This overwrites the sub-type on the caller's service object, so later calls with
                // the same object skip this repository read.
                professionalService.ClinicalServiceSubType = repository.ReadClinicalServiceSubType(clinicalServiceSubType);
            }

            // The repository may return a null sub-type, or one still without claims. Both cases
            // end with an empty code.
            if (professionalService.ClinicalServiceSubType?.Claims == null)
                return GetResult(string.Empty);

            // Retrieve the Third Party claim
            ClinicalServiceSubTypeClaimDataContract claim = professionalService.ClinicalServiceSubType.Claims.OrderBy(c => c.Priority)
                .FirstOrDefault(c => c.ThirdPartyUniqueId.HasValue && c.ThirdPartyUniqueId.Value == ConstantUniqueIds.RamqThirdPartyUniqueId);

            // The claim chosen is the one with the lowest Priority value whose ThirdPartyUniqueId
            // equals the constant third-party id. Without such a claim, or without a pricing
            // policy on it, the result is empty.
            if (claim == null || !claim.PricingPolicyUniqueId.HasValue)
                return GetResult(string.Empty);

            // A missing policy gives an empty code. A policy whose PriceCode is null is passed
            // through with a null Code.
            PricingPolicyDataContract res = repository.ReadPricingPolicy(claim.PricingPolicyUniqueId.Value);
            return res != null ? GetResult(res.PriceCode) : GetResult(string.Empty);
        }

        /// <summary>
        /// Returns a null result for non-PAT agreements, an empty Code when no rule applies, and
        /// otherwise the first matching code. The service-type rules take precedence over the
        /// special considerations, which are read in reverse list order.
        /// </summary>
        public ServiceCodeToPriceCodeMapperResult GetPriceCode(AdjudicatorAgreementType adjudicatorAgreementType, ThirdPartySpecialConsiderationDataContract[] specialConsiderationList, List<PrescriptionCompoundCompositionExtendedDataContract> compoundCompositionExtended, ProfessionalServiceDataContract professionalService = null)
        {
            // if the price code is already determined as Special Circumstance Exemption, return the price code
            if (professionalService != null
                && professionalService.PriceCode == "SPC")
                return GetResult(professionalService.PriceCode);

            // The other price code should only be used for PAT agreement type
            if (adjudicatorAgreementType != AdjudicatorAgreementType.PAT)
                return null;

            // A null or empty list yields an empty code rather than null, because the agreement is
            // already known to be PAT at this point.
            if (specialConsiderationList == null || !specialConsiderationList.Any())
                return GetResult(string.Empty);

            // Only PAT considerations count. Entries for other agreement types are ignored by
            // every later rule, including the "MT" check for code "O".
            var list = specialConsiderationList.Where(sc => sc.AdjudicatorAgreementType == AdjudicatorAgreementType.PAT).ToList();
            if (!list.Any())
                return GetResult(string.Empty);

            // Generic purposes
            if (list.All(i => i.AutomaticSelection.HasFlag(SpecialConsiderationAutomaticSelection.No)))
                return GetResult(RamqRegularCode);

            // Only services for which IsAdjustRenewPrescribeClinicalService holds are switched on
            // their claim type. Any other service goes straight to the special-consideration
            // rules.
            ProfessionalServiceType professionalServiceType;
            if (professionalService != null && professionalService.IsAdjustRenewPrescribeClinicalService())
            {
                professionalServiceType = professionalService.TypeToClaim();
                switch (professionalServiceType)
                {
                    // For this type every branch returns, so the special considerations are never
                    // consulted.
                    case ProfessionalServiceType.AdjustRenewPrescribeClinicalService:
                        {
                            // Adjust Renew Prescribe
                            var interventionCodes = professionalService.InterventionCodes();
                            // Without intervention codes no fee applies, and an empty code is
                            // returned.
                            if (!interventionCodes.Any())
                                return GetResult(string.Empty);

                            // The service code decides the rule first. "AD" has a fixed code, "W2"
                            // uses the pricing-policy lookup, and any other value falls back to
                            // the service type.
                            string type = professionalService.ServiceCode();
                            switch (type)
                            {
                                case "AD": // Adjust renew prescribe
                                    return GetResult("B63");
                                case "W2": // Wound assessment and management
                                    return GetResult(professionalService);
                                default:
                                    {
                                        var serviceType = professionalService.ServiceType();
                                        switch (serviceType)
                                        {
                                            case "A": // Management
                                                // Management is priced by how many intervention
                                                // codes there are. For example, 2 codes gives B48
                                                // and 1 code gives B47.
                                                if (interventionCodes.Length > 1)
                                                    return GetResult("B48");
                                                return GetResult("B47");
                                            case "B": // TreatmentTypeB
                                                return GetResult("B49");
                                            case "C": // TreatmentTypeC
                                                return GetResult("B50");
                                            case "D": // TreatmentTypeD
                                                return GetResult("B51");
                                            case "E": // TreatmentTypeE
                                                return GetResult("B52");
                                            case "Z": // TreatmentTypeZ
                                                return GetResult("B53");
                                            default: // Return original ProfessionalService
                                                // An unrecognized service type returns an empty
                                                // code; it does not fall through to the special
                                                // considerations.
                                                return GetResult(string.Empty);
                                        }
                                    }
                            }
                        }
                    // Service code "Z" maps to B54. Any other code uses the service's own default
                    // price code.
                    case ProfessionalServiceType.ChangeMedicationPrescriptionClinicalService:
                        {
                            if (professionalService.ServiceCode() == "Z")
                                return GetResult("B54");
                            return GetResult(professionalService.DefaultPriceCode());
                        }
                    case ProfessionalServiceType.DispenseOnlyClinicalService: // Send Meds Dispensing
                        // A fixed code applies only when the source is neither SendMeds nor
                        // AdministrativeService. For those two sources, the break continues with
                        // the special-consideration rules.
                        if (professionalService.ProfessionalServiceSource != ProfessionalServiceSource.SendMeds && professionalService.ProfessionalServiceSource != ProfessionalServiceSource.AdministrativeService)
                            return GetResult("B45"); // Prescribing – Complex
                        // This break, the one below, and any unlisted claim type all fall through
                        // to the code-07 and third-party code rules.
                        break;
                    case ProfessionalServiceType.PrescribeOnlyClinicalService: // Send Meds
                        // Same source test as the dispense-only case, with a different fixed code.
                        if (professionalService.ProfessionalServiceSource != ProfessionalServiceSource.SendMeds && professionalService.ProfessionalServiceSource != ProfessionalServiceSource.AdministrativeService)
                            return GetResult("B46"); // Prescribing – Prescribing Only
                        break;
                }
            }

            // Retrieve the Third Party special considerations
            if (list.Any(i => i.SpecialConsideration != null && i.SpecialConsideration.Type == SpecialConsiderationType.RamqCode && i.SpecialConsideration.UniqueId == SpecialConsiderationHelper.RamqCode07UniqueId))
            {
                // Runs only when a code-07 consideration exists. The list is reversed, so the last
                // service-type entry in the input is tested first and the first match wins. For
                // example, with service types [A, C] in input order, C is tested first and gives
                // B69.
                var listServiceType = list.Where(i => i.SpecialConsideration != null && i.SpecialConsideration.Type == SpecialConsiderationType.RamqServiceType).Reverse().ToList();
                // If no service type matches any vaccination, pandemic, antiviral or antibody id,
                // the loop empties and evaluation continues with the third-party codes.
                while (listServiceType.Any())
                {
                    // Types A and E share one code, as do types B and F below. The comparisons are
                    // on unique ids, not on Code text.
                    if (listServiceType[0].SpecialConsideration?.UniqueId == SpecialConsiderationHelper.RamqServiceTypeAVaccinationUniqueId ||
                        listServiceType[0].SpecialConsideration?.UniqueId == SpecialConsiderationHelper.RamqServiceTypeEVaccinationUniqueId)
                        return GetResult("B66"); // Vaccination contre la Grippe - 2018-2019 et ≤6ans
                    if (listServiceType[0].SpecialConsideration?.UniqueId == SpecialConsiderationHelper.RamqServiceTypeBVaccinationUniqueId ||
                        listServiceType[0].SpecialConsideration?.UniqueId == SpecialConsiderationHelper.RamqServiceTypeFVaccinationUniqueId)
                        return GetResult("B67"); // Vaccination contre la Grippe - 2018-2019 et ≥6ans ou Vaccination 2019-2020
                    if (listServiceType[0].SpecialConsideration?.UniqueId == SpecialConsiderationHelper.RamqServiceTypeCVaccinationUniqueId)
                        return GetResult("B69"); // Vaccination contre la Grippe - 2021-2022 et  seniors >= 65 ans
                    if (listServiceType[0].SpecialConsideration?.UniqueId == SpecialConsiderationHelper.RamqServiceTypeDVaccinationUniqueId)
                        return GetResult("B70"); // Vaccination contre la Grippe - 2020-2021 
                    if (listServiceType[0].SpecialConsideration?.UniqueId == SpecialConsiderationHelper.RamqServiceTypeAPandemicServiceUniqueId)
                        return GetResult("B73"); //  Problème de santé public spécifié pas le MSSS
                    if (listServiceType[0].SpecialConsideration?.UniqueId == SpecialConsiderationHelper.RamqServiceTypeBAntiviralsUniqueId || listServiceType[0].SpecialConsideration?.UniqueId == SpecialConsiderationHelper.RamqServiceTypeDInfluenzaAntiviralsUniqueId)
                        return GetResult("B74"); // Antiviral Administrative Services Type-D Influenza or Antiviral Administrative Services Type-B (CPMX)
                    if (listServiceType[0].SpecialConsideration?.UniqueId == SpecialConsiderationHelper.RamqServiceTypeCMonoclonalAntibodiesUniqueId)
                        return GetResult("B75"); // Monoclonal Antibodies Administrative Services Type-C 

                    // Drops the entry just tested so the next loop pass looks at the following
                    // one.
                    listServiceType.RemoveAt(0);
                }
            }

            // Uniquement les codes spéciaux AUTOMATIC or NEVER
            var listThirdPartyCode = list.Where(i => i.SpecialConsideration != null && i.SpecialConsideration.Type == SpecialConsiderationType.ThirdPartyCode).Reverse().ToList();
            // Having PAT considerations but no third-party code among them gives an empty code,
            // not the regular code.
            if (!listThirdPartyCode.Any())
                return GetResult(string.Empty);
            // Same rule as the earlier check on all PAT entries, but applied to the third-party
            // code entries only.
            if (listThirdPartyCode.All(sc => sc.AutomaticSelection.HasFlag(SpecialConsiderationAutomaticSelection.No)))
                return GetResult(RamqRegularCode);

            // Codes are also read last-first. Codes that match no case, or that lead to a break,
            // move on to the next entry.
            while (listThirdPartyCode.Any())
            {
                // Upper-casing makes the match case-insensitive, so "p2" matches "P2". A null
                // consideration or code becomes an empty string, which matches no case.
                switch ((listThirdPartyCode[0].SpecialConsideration?.Code ?? string.Empty).ToUpper())
                {
                    case "1":
                        return GetResult("S03"); // End-of-Life Drug Therapy 
                    case "3":
                        return GetResult("B01"); // Casual Users Supply
                    case "2":
                        return GetResult("B02"); // Interval Dispensing
                    case "M":
                        return GetResult("B03"); // Administrative Pharmacist Intervention
                    case "L":
                        return GetResult("B04"); // Drug Shortage
                    case "A":
                        return GetResult("B05"); // "Pharmacist Activity Allowance"
                    case "F":
                        return GetResult("B06"); // Activities by Pharmacy Technicians
                    case "T":
                        {
                            // Parenteral therapy
                            var listParenteralServiceType = list.Where(i => i.SpecialConsideration != null && i.SpecialConsideration.Type == SpecialConsiderationType.RamqServiceType).Reverse().ToList();
                            if (!listParenteralServiceType.Any())
                                return GetResult(string.Empty);

                            while (listParenteralServiceType.Any())
                            {
                                // A null from the helper means this service type is not a
                                // parenteral one, so the next entry is tried.
                                string priceCode = GetParenteralTherapyPriceCode(listParenteralServiceType[0].SpecialConsideration?.Code);
                                if (!string.IsNullOrEmpty(priceCode))
                                    return GetResult(priceCode);

                                listParenteralServiceType.RemoveAt(0);
                            }

                            // Reached when no service type maps. Leaving the switch lets the loop
                            // drop this "T" entry and try the next third-party code.
                            break;
                        }
                    case "R":
                        return GetResult("B24");
                    case "B":
                        return GetResult("B25");
                    case "H":
                        return GetResult("B26");
                    case "I":
                        // B30 ou B28 pour grp-contenant-insuline-m/embarqué-addit-m
                        return GetResult(GetCompoundPriceCodeForCodeI(compoundCompositionExtended));
                    case "U":
                        return GetResult("B27");
                    case "X":
                        return GetResult("B07"); // Out of province patients (outside Quebec)
                    case "Y":
                        return GetResult("B08"); // Out of service at a community pharmacy
                    case "5":
                        return GetResult("B09"); // Patient with a mental health condition
                    case "K":
                        return GetResult("B10"); // Patient with an intellectual impairment
                    case "Q":
                        return GetResult("B11"); // Patient becoming ambulatory
                    case "4":
                        return GetResult("B12"); // New health conditions for doses dispensed
                    case "7":
                        return GetResult("B13"); // Special preparation
                    case "8":
                        return GetResult("B16"); // Patient with ≥ 11 prescribed medications
                    case "S":
                        return GetResult("B14"); // PMO to Retail 
                    case "E":
                        return GetResult("B15"); // Medication reconciliation for out-of-province patients and patients taking their drugs by injection
                    case "G":
                        return GetResult("B38");
                    case "P":
                        return GetResult("B39");
                    case "N":
                        return GetResult("B40");
                    case "P2":
                        return GetResult("B79");
                    case "P3":
                        return GetResult("B80");
                    case "O2":
                        return GetResult("B81");
                    case "O3":
                        return GetResult("B82");
                    case "N2":
                        return GetResult("B83");
                    case "N3":
                        return GetResult("B84");
                    case "G2":
                        return GetResult("B85");
                    case "G3":
                        return GetResult("B86");
                    case "62":
                        return GetResult("B87");
                    case "63":
                        return GetResult("B88");
                    case "P4":
                        return GetResult("B89");
                    case "P5":
                        return GetResult("B90");
                    case "O4":
                        return GetResult("B91");
                    case "O5":
                        return GetResult("B92");
                    case "N4":
                        return GetResult("B93");
                    case "N5":
                        return GetResult("B94");
                    case "G4":
                        return GetResult("B95");
                    case "G5":
                        return GetResult("B96");
                    case "64":
                        return GetResult("B97");
                    case "65":
                        return GetResult("B98");
                    case "O":
                        // Unlike the upper-cased third-party code, the "MT" comparison is
                        // case-sensitive and requires the Unknown consideration type.
                        if (list.Where(i => i.SpecialConsideration != null && i.SpecialConsideration.Type == SpecialConsiderationType.Unknown && i.SpecialConsideration.Code == "MT").ToList()
                            .Any())
                            return GetResult("B17"); // Service fourni au patient faisant une demande en ce sens
                        return GetResult(RamqRegularCode); // Routine Provision
                    case "6":
                        return GetResult("B55"); // Other Specialized Services
                    case "J":
                        {
                            // Same pattern as the parenteral case, but mapped through the
                            // opioid-dependence table.
                            var listOpioidServiceType = list.Where(i => i.SpecialConsideration != null && i.SpecialConsideration.Type == SpecialConsiderationType.RamqServiceType).Reverse().ToList();
                            if (!listOpioidServiceType.Any())
                                return GetResult(string.Empty);

                            while (listOpioidServiceType.Any())
                            {
                                var priceCode = GetOpioidDependenceTherapyPriceCode(listOpioidServiceType[0].SpecialConsideration?.Code);
                                if (!string.IsNullOrEmpty(priceCode))
                                    return GetResult(priceCode);

                                listOpioidServiceType.RemoveAt(0);
                            }

                            // When no service type maps, the loop moves past this "J" entry to the
                            // next third-party code.
                            break;
                        }
                    case "EN":
                        return GetResult("B56");
                    case "CP":
                        return GetResult("B57");
                    case "FE":
                        return GetResult("B58");
                    case "M1":
                        return GetResult("B59");
                    case "M2":
                        return GetResult("B60");
                    case "M3":
                        return GetResult("B61");
                    case "RA":
                        return GetResult("B62");
                    case "SP":
                        return GetResult("B64");
                    case "PH":
                        return GetResult("B65");
                    case "IU":
                        return GetResult("B68");
                    case "AI":
                        return GetResult("B76");
                }

                // Reached when a code matched no case, or when a "T" or "J" entry found no service
                // type.
                listThirdPartyCode.RemoveAt(0);
            }

            // When no third-party code produced a price, the pricing-policy lookup is tried. With
            // no professional service, that lookup returns an empty code.
            return GetResult(professionalService);
        }

        /// <summary>
        /// Maps a parenteral service-type letter to its price code. Matching is case-insensitive,
        /// so "f" gives B34. Null, empty or unknown letters return null.
        /// </summary>
        internal static string GetParenteralTherapyPriceCode(string serviceType)
        {
            if (string.IsNullOrEmpty(serviceType))
                return null;

            switch (serviceType.ToUpper())
            {
                case "A":
                    return "B18"; // Setting up Admin for child w no Health Card
                case "B":
                    return "B32"; // Setting up Admin for child w no Health Card min 30 mins
                case "C":
                    return "B19"; // Setting up delivery system
                case "D":
                    return "B33"; // Setting up delivery system min 30 mins
                case "E":
                    return "B20"; // Setting up Admin IV
                case "F":
                    return "B34"; // Setting up Admin IV min 30 mins
                case "G":
                    return "B21"; // Setting up Admin IM, IC or SC
                case "H":
                    return "B35"; // Setting up Admin IM, IC or SC min 30 mins
                case "I":
                    return "B22"; // Setting up Admin Epidural or Spinal Anesthesia
                case "J":
                    return "B36"; // Setting up Admin Epidural or Spinal Anesthesia min 30 mins
                case "K":
                    return "B23"; // Setting up Admin Local Anesthesia
                case "L":
                    return "B37"; // Setting up Admin Local Anesthesia min 30 mins
                default:
                    return null;
            }
        }

        /// <summary>
        /// Maps service types A to C to the opioid-dependence codes, case-insensitively. Any other
        /// value, including null or empty, returns null.
        /// </summary>
        internal static string GetOpioidDependenceTherapyPriceCode(string serviceType)
        {
            if (string.IsNullOrEmpty(serviceType))
                return null;

            switch (serviceType.ToUpper())
            {
                case "A":
                    return "B42"; // Opioid Dependence Therapy - Treatment Initiation
                case "B":
                    return "B43"; // Opioid Dependence Therapy - Treatment Followup
                case "C":
                    return "B44"; // Opioid Dependence Therapy - Treatment Followup of at Least 30 Minutes
                default:
                    return null;
            }
        }

        /// <summary>
        /// Counts the components whose AhfsClass starts with InsulinAhsfClass. Two or more such
        /// components give B30. One component, none, or a null list gives B28.
        /// </summary>
        internal static string GetCompoundPriceCodeForCodeI(List<PrescriptionCompoundCompositionExtendedDataContract> compoundCompositionExtended)
        {
            // B28 par défaut, B30 pour tout contenant embarqué en insuline ou compte tenu de la présence d'un solvant
            if (compoundCompositionExtended != null
                && compoundCompositionExtended.Where(i => !string.IsNullOrEmpty(i.AhfsClass) && i.AhfsClass.StartsWith(InsulinAhsfClass)).Count() >= 2)
                return "B30";// Price code for extra insulin
            return "B28";
        }

    }
}
