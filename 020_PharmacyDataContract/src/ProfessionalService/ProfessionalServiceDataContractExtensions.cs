/*
 * Extension methods that read a ProfessionalServiceDataContract's Payload and derive claim,
 * pricing, display and prescription data from it. Most readers branch on
 * ProfessionalServiceSource. Eco payloads are a JSON array of RxConsultActionEco parsed with
 * Newtonsoft. AdministrativeService payloads go through
 * AdministrativeServicePayloadDataExtensions. Other sources are turned into an ExpandoObject tree
 * and walked by key, mostly under action.service[0]. TypeToClaim and SubtypeToClaim resolve
 * claim-only subtypes through the payload's service id, and the pricing and claim checks build on
 * them. FillProfessionalServiceInformation writes derived values back onto the contract. Readers
 * re-parse the Payload on each call, and no result is cached.
 */
using Infrastructure.Common.Converter;
using Infrastructure.Common.Extension;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Constant;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.ProfessionalService.Enum;
using Newtonsoft.Json;
using Pharmacy.DataContract.Claim;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.File.Enum;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.DataContract.Ressource.ProfessionalService;
using Ixbenia.Data.RxConsultAction.Eco;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Globalization;
using System.Linq;

namespace Pharmacy.DataContract.ProfessionalService
{
    /// <summary>
    /// Professional service data contract extensions.
    /// </summary>
    public static class ProfessionalServiceDataContractExtensions
    {
        public const string ServiceTypeA = "A";
        public const string ServiceTypeB = "B";
        public const string ServiceTypeC = "C";
        public const string ServiceTypeD = "D";
        public const string ServiceTypeE = "E";
        /// <summary>
        /// ServiceTypeZ is the value that IsAdjustDoseManagementStopped compares with ServiceType()
        /// to recognise a stopped modification of drug therapy.
        /// </summary>
        public const string ServiceTypeZ = "Z";
        public const string ServiceCodeZ = "Z";
        /// <summary>
        /// Payer ids matched against the Payer of RxConsultActionEco outcome claims. RamqPayer
        /// selects the claim read for provincial claiming, DIN, intervention, service, program and
        /// service-type codes. AqppPayer selects the claims read for the private claiming codes.
        /// </summary>
        public const long AqppPayer = 1;
        public const long RamqPayer = 0;
        /// <summary>
        /// The two intervention codes that make GetSelectedRxDinFromPayload take the DIN from
        /// infoVigilance.medications instead of infoVigilance.medicationsReference.
        /// </summary>
        private static string InterventionCodeRiskToPatientSafety = "AB";
        private static string InterventionCodePresentingProblemRelatingAdministration = "AG";

        /// <summary>
        /// Deserializes RxConsultAction ECO in professional service.
        /// </summary>
        /// <param name="professionalService">Professional service containing the serialized RxConsultAction</param>
        /// <returns>First deserialized RxConsultAction ECO</returns>
        public static RxConsultActionEco DeserializeRxConsultActionEco(this ProfessionalServiceDataContract professionalService)
        {
            // Inherits every source and payload check of DeserializeRxConsultActionEcos. That
            // method returns null rather than an empty array, so a null test is all that is needed
            // before taking the first element.
            var ecos = professionalService.DeserializeRxConsultActionEcos();
            if (ecos == null)
            {
                return null;
            }
            // With several ecos in the payload, only the first is returned; callers that must see
            // all of them, such as InterventionCodes and GetAllAttachments, use the array form.
            return ecos.FirstOrDefault();
        }

        /// <summary>
        /// Deserializes RxConsultAction ECOs in professional service.
        /// </summary>
        public static RxConsultActionEco[] DeserializeRxConsultActionEcos(this ProfessionalServiceDataContract professionalService)
        {
            // Only Eco-sourced services with a non-blank payload are parsed, so callers can pass
            // any service without checking its source first; every other source gives null.
            if (professionalService == null
                || professionalService.ProfessionalServiceSource != ProfessionalServiceSource.Eco || string.IsNullOrWhiteSpace(professionalService.Payload))
            {
                return null;
            }
            
            // The Eco payload is a JSON array of RxConsultActionEco. Malformed JSON makes
            // Newtonsoft throw, and nothing here catches it.
            var ecos = JsonConvert.DeserializeObject<RxConsultActionEco[]>(professionalService.Payload);
            // A JSON null or an empty array is folded into null, so a caller never receives an
            // empty array from this method.
            if (ecos == null || !ecos.Any())
            {
                return null;
            }
            return ecos;
        }

        /// <summary>
        /// Deserializes Administrative Service Data in professional service.
        /// </summary>
        /// <param name="professionalService">Professional service containing the serialized Administrative Service Data</param>
        /// <returns>Deserialized Administrative Service Data</returns>
        public static AdministrativeServicePayloadData DeserializeAdministrativeServiceData(this ProfessionalServiceDataContract professionalService)
        {
            // Same gate as the Eco reader, but for the AdministrativeService source; the parsing
            // itself is left to AdministrativeServicePayloadDataExtensions.Deserialize.
            if (professionalService == null
                || professionalService.ProfessionalServiceSource != ProfessionalServiceSource.AdministrativeService || string.IsNullOrWhiteSpace(professionalService.Payload))
            {
                return null;
            }

            return AdministrativeServicePayloadDataExtensions.Deserialize(professionalService.Payload);
        }

        /// <summary>
        /// Resolves the stored subtype. A loaded ClinicalServiceSubType wins over the raw Subtype
        /// field, and Undefined is returned when neither is set. The contract is dereferenced
        /// without a null check, so it must not be null.
        /// </summary>
        public static ProfessionalServiceSubtype GetProfessionalServiceSubtype(this ProfessionalServiceDataContract professionalService)
        {
            #region Claim Only Subtypes
            if (professionalService.ClinicalServiceSubType != null)
            {
                return professionalService.ClinicalServiceSubType.SubType;
            }
            #endregion

            // The Subtype field is nullable, so the cast runs only after the null test.
            if (professionalService.Subtype != null)
            {
                return (ProfessionalServiceSubtype)professionalService.Subtype;
            }
            return ProfessionalServiceSubtype.Undefined;
        }

        /// <summary>
        /// Same precedence as GetProfessionalServiceSubtype: the type of a loaded
        /// ClinicalServiceSubType overrides the Type field, and Undefined covers the case where
        /// neither is set. Needs a non-null contract.
        /// </summary>
        public static ProfessionalServiceType GetProfessionalServiceType(this ProfessionalServiceDataContract professionalService)
        {
            #region Claim Only Subtypes
            // Both the subtype and its ClinicalServiceType must be loaded. A subtype without a
            // type falls through to the Type field.
            if (professionalService.ClinicalServiceSubType?.ClinicalServiceType != null)
            {
                return professionalService.ClinicalServiceSubType.ClinicalServiceType.Type;
            }
            #endregion
           

            if (professionalService.Type != null)
            {
                return (ProfessionalServiceType)professionalService.Type;
            }
            return ProfessionalServiceType.Undefined;
        }

        /// <summary>
        /// Returns the subtype to bill. A subtype judged claim-only by IsSubTypeClaimOnly stands in
        /// for another service, so its subtype is looked up in HardcodedCollections from the
        /// payload's service id to claim. When that id is missing, the result is Undefined rather
        /// than the claim-only subtype itself.
        /// </summary>
        public static ProfessionalServiceSubtype SubtypeToClaim(this ProfessionalServiceDataContract professionalService)
        {
            if (professionalService == null)
            {
                return ProfessionalServiceSubtype.Undefined;
            }
            var serviceSubtype = professionalService.GetProfessionalServiceSubtype();
            if (!serviceSubtype.IsSubTypeClaimOnly())
            {
                return serviceSubtype;
            }
            // This call deserializes the payload again, according to its source.
            var serviceIdToClaimFromPayload = professionalService.GetServiceIdToClaimFromPayload();
            if (string.IsNullOrEmpty(serviceIdToClaimFromPayload))
            {
                return ProfessionalServiceSubtype.Undefined;
            }
            // HardcodedCollections maps a service id to a subtype and type pair; TypeToClaim reads
            // the type half of the same entry.
            return HardcodedCollections.GetProfessionalServiceSubtype(serviceIdToClaimFromPayload).ProfessionalServiceSubtype;
        }

        /// <summary>
        /// Mirrors SubtypeToClaim for the type. The claim-only test is made on the subtype, not the
        /// type, so the stored type is kept only when the subtype is not claim-only. Otherwise the
        /// type registered for the payload's service id is used, or Undefined when there is none.
        /// </summary>
        public static ProfessionalServiceType TypeToClaim(this ProfessionalServiceDataContract professionalService)
        {
            if (professionalService == null)
            {
                return ProfessionalServiceType.Undefined;
            }
            var serviceType = professionalService.GetProfessionalServiceType();
            if (!professionalService.GetProfessionalServiceSubtype().IsSubTypeClaimOnly())
            {
                return serviceType;
            }
            // Same lookup as SubtypeToClaim. Both methods therefore agree on which
            // HardcodedCollections entry a claim-only service bills as.
            var serviceIdToClaimFromPayload = professionalService.GetServiceIdToClaimFromPayload();
            if (string.IsNullOrEmpty(serviceIdToClaimFromPayload))
            {
                return ProfessionalServiceType.Undefined;
            }

            return HardcodedCollections.GetProfessionalServiceSubtype(serviceIdToClaimFromPayload).ProfessionalServiceType;
        }

        /// <summary>
        /// Finds the service id a claim-only service should be billed as. Eco uses the first
        /// RxConsultAction's Summary.ClinicalServiceId, and AdministrativeService uses the parsed
        /// ClinicalServiceId. Any other source reads serviceIdToClaim inside the root service
        /// object of the expando payload.
        /// </summary>
        public static string GetServiceIdToClaimFromPayload(this ProfessionalServiceDataContract professionalService)
        {
            if (professionalService == null)
            {
                return string.Empty;
            }

            if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.Eco)
            {
                var eco = professionalService.DeserializeRxConsultActionEco();
                if (eco != null)
                {
                    // An eco with no Summary gives null instead of string.Empty. SubtypeToClaim
                    // and TypeToClaim test with IsNullOrEmpty, so for them both mean no id.
                    return eco.Summary?.ClinicalServiceId;
                }
            }
            else if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.AdministrativeService)
            {
                var administrativeServiceData = professionalService.DeserializeAdministrativeServiceData();
                if (administrativeServiceData != null)
                {
                    return administrativeServiceData.ClinicalServiceId;
                }
            }
            else
            {
                // The key path here is the root service object, not the action.service[0] entry
                // used by the provincialType, privateType and additionalInformation readers.
                var payload = DataInterchangeFormatConverter.ToExpando(professionalService.Payload);
                payload.TryGetValue("service", out ExpandoObject serviceElement);
                if (serviceElement != null)
                {
                    serviceElement.TryGetValue("serviceIdToClaim", out string serviceIdToClaim);

                    return serviceIdToClaim;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Maps the provincial claiming code of an OtherProfessionalServiceType service to a price
        /// code through a fixed table. DefaultPriceCode uses the result as is, including null.
        /// </summary>
        private static string GetOtherProfessionalServiceTypePriceCode(ProfessionalServiceDataContract professionalService)
        {
            // Since some priceCode has not been activate in claiming set it to null in case of an error where claiming is activate but not Price Policy Id found.
            var pricingCode = professionalService.ClaimingCodeFromProvincialType();
            // Six claiming codes have a price code. Every other value, including the string.Empty
            // returned when the payload has no claiming code, reaches default and gives null.
            // Example: "93899943" gives "S17".
            switch (pricingCode)
            {
                case "93899941":
                    return "S15";
                case "93899942":
                    return "S16";
                case "93899943":
                    return "S17";
                case "93899944":
                    return "S18";
                case "93899945":
                    return "S19";
                case "93899946":
                    return "S20";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Chooses the price code for a service. The result starts as "SPC" and is replaced by a
        /// code per claim type. It becomes "N24" if it is still "SPC" and the claim subtype is an
        /// NL subtype. Finally, the price code of a loaded ClinicalServiceSubType pricing policy
        /// overrides it.
        /// </summary>
        public static string DefaultPriceCode(this ProfessionalServiceDataContract professionalService)
        {
            // "SPC" is both the fallback and the marker the N24 step looks for. A null contract
            // therefore returns it at once, and an unlisted type keeps it through the switch.
            var priceCode = "SPC";
            if (professionalService == null)
            {
                return priceCode;
            }

            // The switch uses TypeToClaim, so a claim-only service is priced as the service it
            // bills for, not by its stored type.
            switch (professionalService.TypeToClaim())
            {
                case ProfessionalServiceType.DrugUtilizationReview:
                    priceCode = "S01";
                    break;
                case ProfessionalServiceType.DrugUtilizationReviewRefused:
                    priceCode = "S02";
                    break;
                // Subsequent reviews in person and by phone share the same price code.
                case ProfessionalServiceType.SubsequentDrugUtilizationReview:
                case ProfessionalServiceType.SubsequentDrugUtilizationReviewByPhone:
                    priceCode = "S03";
                    break;
                case ProfessionalServiceType.FirstAdministrationOfInjection:
                    // A first injection of the teriparatide subtype keeps "SPC", so it can still
                    // become "N24" or take a pricing-policy code below.
                    if (professionalService.SubtypeToClaim() != ProfessionalServiceSubtype.FirstAdministrationOfSubcutaneousTeriparatide)
                    {
                        priceCode = "S04";
                    }

                    break;
                case ProfessionalServiceType.ModificationOfDrugTherapy:
                    // Either the synchronized oral subtype or any subtype accepted by
                    // IsModificationOfDrugTherapy gives "S24". Any other modification of drug
                    // therapy keeps "SPC".
                    if (professionalService.SubtypeToClaim() == ProfessionalServiceSubtype.ModificationOfDrugTherapyOralSynchronizedPharmacyAction ||
                        professionalService.SubtypeToClaim().IsModificationOfDrugTherapy())
                    {
                        priceCode = "S24";
                    }
                    break;
                case ProfessionalServiceType.RenewPrescription:
                    var totalDaysSupply = professionalService.TotalDaysSupply();
                    // A renewal with unknown days supply or 30 days or less takes S23; more than
                    // 30 days goes on to the card and claim check.
                    if (totalDaysSupply == null || totalDaysSupply <= 30)
                    {
                        priceCode = "S23";
                        break;
                    }

                    // Above 30 days, "S30" is chosen when the patient has no primary card third
                    // party, or when AllClaimRefused with TransferType.None reports every claim
                    // transaction refused; otherwise the code is "S14". Example: 90 days supply
                    // with a primary card and an accepted claim gives "S14".
                    if (professionalService.PatientPrimaryCardThirdPartyUniqueId == null ||
                        professionalService.ClaimTransactions.AllClaimRefused(TransferType.None))
                    {
                        priceCode = "S30";
                    }
                    else
                    {
                        priceCode = "S14";
                    }
                    break;
                case ProfessionalServiceType.GenericProductSelection:
                    priceCode = "S05";
                    break;
                case ProfessionalServiceType.SmokingCessation:
                    priceCode = "S06";
                    break;
                case ProfessionalServiceType.ModificationOfDrugTherapyAttestation:
                    priceCode = "S25";
                    break;
                case ProfessionalServiceType.OtherProfessionalServiceType:
                    // This can set priceCode to null. Null is not "SPC", so the N24 step is
                    // skipped, and null is returned unless a pricing policy applies.
                    priceCode = GetOtherProfessionalServiceTypePriceCode(professionalService);
                    break;
            }

            var professionalServiceSubtype = professionalService.SubtypeToClaim();
            // Example: an unlisted type with an NL subtype stays "SPC" through the switch and ends
            // as "N24", while a DrugUtilizationReview with the same subtype keeps "S01".
            if (priceCode == "SPC" && professionalServiceSubtype.IsNLSubType())
            {
                priceCode = "N24";
            }

            // The pricing policy check runs last, so it overrides every code chosen above,
            // including "N24" and null.
            if (professionalService?.ClinicalServiceSubType?.PricingPolicy != null)
            {
                return professionalService.ClinicalServiceSubType.PricingPolicy.PriceCode;
            }

            return priceCode;
        }

        /// <summary>
        /// True for subtypes whose enum value lies between NL01 and
        /// NL33_HealthPromotionAndDiseasePrevention inclusive, plus OtherProfessionalService. The
        /// range test relies on the numeric order of ProfessionalServiceSubtype, so any member
        /// placed inside that span counts as an NL subtype.
        /// </summary>
        private static bool IsNLSubType(this ProfessionalServiceSubtype subType)
        {
            return ((int)subType >= (int)ProfessionalServiceSubtype.NL01 && (int)subType <= (int)ProfessionalServiceSubtype.NL33_HealthPromotionAndDiseasePrevention)
                        || subType == ProfessionalServiceSubtype.OtherProfessionalService;
        }

        /// <summary>
        /// True when the claim type is modification of drug therapy, renewal, generic product
        /// selection or smoking cessation. The payload test comes first, so a service without a
        /// payload is false whatever its stored type.
        /// </summary>
        public static bool IsAdjustRenewPrescribeClinicalService(this ProfessionalServiceDataContract professionalService)
        {
            if (professionalService == null)
            {
                return false;
            }
            if (string.IsNullOrEmpty(professionalService.Payload))
            {
                return false;
            }

            var serviceType = professionalService.TypeToClaim();
            return serviceType == ProfessionalServiceType.ModificationOfDrugTherapy
                   || serviceType == ProfessionalServiceType.RenewPrescription
                   || serviceType == ProfessionalServiceType.GenericProductSelection
                   || serviceType == ProfessionalServiceType.SmokingCessation;
        }

        /// <summary>
        /// Same payload gate as IsAdjustRenewPrescribeClinicalService, limited to RenewPrescription
        /// as resolved by TypeToClaim.
        /// </summary>
        public static bool IsRenewPrescribeClinicalService(this ProfessionalServiceDataContract professionalService)
        {
            if (professionalService == null)
            {
                return false;
            }
            if (string.IsNullOrEmpty(professionalService.Payload))
            {
                return false;
            }
            return professionalService.TypeToClaim() == ProfessionalServiceType.RenewPrescription;
        }


        /// <summary>
        /// A wider list than IsAdjustRenewPrescribeClinicalService: it adds RxPrescribeAndRx and
        /// ModificationOfDrugTherapyAttestation. A service without a payload is false.
        /// </summary>
        public static bool IsBill41ClinicalService(this ProfessionalServiceDataContract professionalService)
        {
            if (professionalService == null)
            {
                return false;
            }
            if (string.IsNullOrEmpty(professionalService.Payload))
            {
                return false;
            }
            var serviceType = professionalService.TypeToClaim();
            return serviceType == ProfessionalServiceType.ModificationOfDrugTherapy
                || serviceType == ProfessionalServiceType.RxPrescribeAndRx
                || serviceType == ProfessionalServiceType.ModificationOfDrugTherapyAttestation
                || serviceType == ProfessionalServiceType.RenewPrescription
                || serviceType == ProfessionalServiceType.SmokingCessation
                || serviceType == ProfessionalServiceType.GenericProductSelection;
        }

        /// <summary>
        /// True when any of the six flags tested by the IsMedsCheck wrappers below is set. Each
        /// wrapper parses the payload again, and the || chain stops at the first true flag.
        /// </summary>
        public static bool IsMedsCheck(this ProfessionalServiceDataContract professionalService)
        {
            if (professionalService == null)
            {
                return false;
            }
            if (string.IsNullOrEmpty(professionalService.Payload))
            {
                return false;
            }
            return professionalService.IsMedsCheckBase() || professionalService.IsMedsCheckDiabetes() || professionalService.IsMedsCheckHome() || professionalService.IsMedsCheckLtc()
                || professionalService.IsMedsCheckAnnualFollowUp() || professionalService.IsMedsCheckDiabetesFollowUp();
        }
        /// <summary>
        /// Each wrapper tests one boolean flag at the root of the expando payload through the
        /// private IsMedsCheck. This one tests baseON, and the others differ only in the key name.
        /// </summary>
        public static bool IsMedsCheckBase(this ProfessionalServiceDataContract professionalService)
        {
            if (professionalService == null)
            {
                return false;
            }
            if (string.IsNullOrEmpty(professionalService.Payload))
            {
                return false;
            }
            return professionalService.IsMedsCheck("baseON");
        }

        /// <summary>
        /// Tests the diabeteON root flag, with the same guards and source rules as IsMedsCheckBase.
        /// </summary>
        public static bool IsMedsCheckDiabetes(this ProfessionalServiceDataContract professionalService)
        {
            if (professionalService == null)
            {
                return false;
            }
            if (string.IsNullOrEmpty(professionalService.Payload))
            {
                return false;
            }
            return professionalService.IsMedsCheck("diabeteON");
        }

        /// <summary>
        /// Tests the homeON root flag.
        /// </summary>
        public static bool IsMedsCheckHome(this ProfessionalServiceDataContract professionalService)
        {
            if (professionalService == null)
            {
                return false;
            }
            if (string.IsNullOrEmpty(professionalService.Payload))
            {
                return false;
            }
            return professionalService.IsMedsCheck("homeON");
        }

        /// <summary>
        /// Tests the ltcON root flag.
        /// </summary>
        public static bool IsMedsCheckLtc(this ProfessionalServiceDataContract professionalService)
        {
            if (professionalService == null)
            {
                return false;
            }
            if (string.IsNullOrEmpty(professionalService.Payload))
            {
                return false;
            }
            return professionalService.IsMedsCheck("ltcON");
        }

        /// <summary>
        /// Tests the revue_annuelleON root flag; GetProfessionalServiceSubtypeFromPayload maps the
        /// same key to the annual follow-up subtype.
        /// </summary>
        public static bool IsMedsCheckAnnualFollowUp(this ProfessionalServiceDataContract professionalService)
        {
            if (professionalService == null)
            {
                return false;
            }
            if (string.IsNullOrEmpty(professionalService.Payload))
            {
                return false;
            }

            return professionalService.IsMedsCheck("revue_annuelleON");
        }

        /// <summary>
        /// Tests the revue_diabeteON root flag; GetProfessionalServiceSubtypeFromPayload maps the
        /// same key to the diabetes follow-up subtype.
        /// </summary>
        public static bool IsMedsCheckDiabetesFollowUp(this ProfessionalServiceDataContract professionalService)
        {
            if (professionalService == null)
            {
                return false;
            }
            if (string.IsNullOrEmpty(professionalService.Payload))
            {
                return false;
            }
            return professionalService.IsMedsCheck("revue_diabeteON");
        }

        /// <summary>
        /// Eco and AdministrativeService payloads are not read as flag sets and give false. For
        /// other sources, the named root key is read as a bool from the expando payload.
        /// </summary>
        private static bool IsMedsCheck(this ProfessionalServiceDataContract professionalService, string medsCheckType)
        {
            if (professionalService == null)
            {
                return false;
            }
            if (string.IsNullOrEmpty(professionalService.Payload))
            {
                return false;
            }

            if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.Eco)
            {
                return false;
            }

            if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.AdministrativeService)
            {
                return false;
            }

            var payload = DataInterchangeFormatConverter.ToExpando(professionalService.Payload);
            payload.TryGetValue(medsCheckType, out bool result);
            return result;
        }
        
        /// <summary>
        /// Returns the provincial claiming code. For Eco it is the Code of the first outcome claim
        /// whose Payer is RamqPayer. AdministrativeService always gives string.Empty. Other sources
        /// read claimingCode from action.service[0].provincialType. Every path falls back to
        /// string.Empty, so the result is never null.
        /// </summary>
        public static string ClaimingCodeFromProvincialType(this ProfessionalServiceDataContract professionalService)
        {
            if (professionalService == null)
            {
                return string.Empty;
            }

            if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.Eco)
            {
                var eco = professionalService.DeserializeRxConsultActionEco();
                if (eco == null)
                {
                    return string.Empty;
                }
                // Only the first RamqPayer claim is read; further RamqPayer claims in the same eco
                // are ignored here, unlike in InterventionCodes.
                var claim = eco.Outcomes?.Claims?.FirstOrDefault(c => c.Payer == RamqPayer);
                if (claim == null)
                {
                    return string.Empty;
                }
                return claim.Code ?? string.Empty;
            }
            else if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.AdministrativeService)
            {
                return string.Empty;
            }            
            else
            {
                var provincialType = ProvincialTypeFromPayload(professionalService);
                if (provincialType == null)
                {
                    return string.Empty;
                }
                provincialType.TryGetValue("claimingCode", out string claimingCode);
                return claimingCode ?? string.Empty;
            }
        }

        /// <summary>
        /// Only Eco payloads carry this DIN: it is Detail.Din of the first RamqPayer outcome claim.
        /// Any other source, or a missing claim or detail, gives string.Empty.
        /// </summary>
        public static string GetRamqClaimingDinFromPayload(this ProfessionalServiceDataContract professionalService)
        {
            if (professionalService == null)
            {
                return string.Empty;
            }
            if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.Eco)
            {
                var eco = professionalService.DeserializeRxConsultActionEco();
                if (eco == null)
                {
                    return string.Empty;
                }
                var claim = eco.Outcomes?.Claims?.FirstOrDefault(c => c.Payer == RamqPayer);
                if (claim?.Detail == null)
                {
                    return string.Empty;
                }
                return claim.Detail.Din ?? string.Empty;
            }
            return string.Empty;
        }

        /// <summary>
        /// Private-payer counterpart of ClaimingCodeFromProvincialType. Eco takes the first
        /// AqppPayer claim, and other non-administrative sources read claimingCode from
        /// action.service[0].privateType. The result is never null.
        /// </summary>
        public static string ClaimingCodeFromPrivateType(this ProfessionalServiceDataContract professionalService)
        {
            if (professionalService == null)
            {
                return string.Empty;
            }

            if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.Eco)
            {
                var eco = professionalService.DeserializeRxConsultActionEco();
                if (eco == null)
                {
                    return string.Empty;
                }
                var claim = eco.Outcomes?.Claims?.FirstOrDefault(c => c.Payer == AqppPayer);
                if (claim == null)
                {
                    return string.Empty;
                }
                return claim.Code ?? string.Empty;

            }
            else if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.AdministrativeService)
            {
                return string.Empty;
            }
            else
            {
                var privateType = PrivateTypeFromPayload(professionalService);
                if (privateType == null)
                {
                    return string.Empty;
                }
                privateType.TryGetValue("claimingCode", out string claimingCode);
                return claimingCode ?? string.Empty;


            }
        }

        /// <summary>
        /// Lists the private claiming codes other than the main one returned by
        /// ClaimingCodeFromPrivateType, as an array that is empty rather than null when there are
        /// none.
        /// </summary>
        public static string[] ClaimingCodeOtherFromPrivateType(this ProfessionalServiceDataContract professionalService)
        {
            if (professionalService == null)
            {
                return Array.Empty<string>();
            }

            if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.Eco)
            {
                var eco = professionalService.DeserializeRxConsultActionEco();
                if (eco?.Outcomes?.Claims == null)
                {
                    return Array.Empty<string>();
                }
                // Every AqppPayer claim code except those equal to the main code. Example:
                // AqppPayer claims with codes "X", "Y" and "X" give main code "X" and the result
                // ["Y"]; every copy of the main code is dropped.
                var claims = eco.Outcomes.Claims.Where(c => c.Payer == AqppPayer).Select(c => c.Code);
                var defaultCode = professionalService.ClaimingCodeFromPrivateType();
                return claims.Where(c => c != defaultCode).ToArray();
            }
            else if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.AdministrativeService)
            {
                return Array.Empty<string>();
            }
            else
            {

                var privateType = PrivateTypeFromPayload(professionalService);
                if (privateType == null)
                {
                    return Array.Empty<string>();
                }
                // Non-Eco payloads store the extra codes as a list under
                // privateType.claimingCodeOther. Each element is turned into text with ToString.
                privateType.TryGetValue("claimingCodeOther", out List<object> claimingCodeOther);
                if (claimingCodeOther == null)
                {
                    return Array.Empty<string>();
                }
                return claimingCodeOther.Select(c => c.ToString()).ToArray();

            }
        }

        /// <summary>
        /// Returns the first code from InterventionCodes, or string.Empty. It has no null guard of
        /// its own, but InterventionCodes returns an empty array for a null contract, so a null
        /// contract also gives string.Empty.
        /// </summary>
        public static string InterventionCode(this ProfessionalServiceDataContract professionalService)
        {
            var interventionCodes = professionalService.InterventionCodes();
            if (!interventionCodes.Any())
            {
                return string.Empty;
            }

            return interventionCodes[0];
        }

        /// <summary>
        /// Collects intervention codes. Eco payloads contribute from every RxConsultAction and
        /// every RamqPayer claim, administrative services from their SpecialConsiderations, and
        /// other sources from action.service[0].provincialType.interventionCode.
        /// </summary>
        public static string[] InterventionCodes(this ProfessionalServiceDataContract professionalService)
        {
            if (professionalService == null)
            {
                return Array.Empty<string>();
            }

            var interventionCodes = new List<string>();
            if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.Eco)
            {
                var ecos = professionalService.DeserializeRxConsultActionEcos();
                if (ecos != null)
                {
                    foreach (var eco in ecos)
                    {
                        if (eco.Outcomes?.Claims != null)
                        {
                            foreach (var claim in eco.Outcomes.Claims)
                            {
                                // Claims for other payers, or without a detail or a code,
                                // contribute nothing.
                                if (claim.Payer == RamqPayer &&
                                    claim.Detail != null &&
                                    !string.IsNullOrEmpty(claim.Detail.InterventionCode))
                                {
                                    var rawInterventionCode = claim.Detail.InterventionCode;
                                    // The raw code is a run of two-character codes that is cut
                                    // into pairs. Example: "ABAG" yields "AB" then "AG". "ABC"
                                    // yields "AB" then "C": the one-character remainder is taken
                                    // whole, and the next step sets the remainder to null, which
                                    // ends the loop.
                                    do
                                    {
                                        var interventionCode = string.Concat(rawInterventionCode.Take(2)).Trim();
                                        // Pairs are deduplicated across all claims and ecos,
                                        // except for the
                                        // DrugAdministrationBundledRenewWithPlanification subtype,
                                        // where repeats are kept. Example: two claims each
                                        // carrying "HA" give ["HA"] normally and ["HA", "HA"] for
                                        // that subtype.
                                        if (!interventionCodes.Contains(interventionCode) || professionalService.SubtypeToClaim() == ProfessionalServiceSubtype.DrugAdministrationBundledRenewWithPlanification)
                                        {
                                            // HU 6.3.0 Veuillez prendre note que la sous-modalité 724 peut avoir plusieurs codes d’intervention pharmaceutique autre que le code HA (\ exception).
                                            //                                   ↑ 725 ↑                                                                                                                             ↑ 724 ↑
                                            interventionCodes.Add(interventionCode);
                                        }

                                        rawInterventionCode = rawInterventionCode.Length > 1 ? rawInterventionCode.Remove(0, 2) : null;
                                    } while (!string.IsNullOrEmpty(rawInterventionCode));
                                }
                            }
                        }
                    }
                }
            }
            else if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.AdministrativeService)
            {
                if (professionalService.SpecialConsiderations != null)
                {

                    // Returns directly, without using the list built for Eco. When
                    // SpecialConsiderations is null, the branch falls through to the empty list at
                    // the end.
                    return professionalService.SpecialConsiderations.Where(i => i.SpecialConsideration != null && i.SpecialConsideration.Type == SpecialConsiderationType.InterventionCode)
                        .Select(i => i.SpecialConsiderationCode).ToArray();
                }
            }
            else
            {
                var provincialType = ProvincialTypeFromPayload(professionalService);
                if (provincialType == null)
                {
                    return Array.Empty<string>();
                }

                // The key may hold one string or a list. A non-empty string is returned as a
                // one-element array; otherwise the same key is read again as a list whose elements
                // are turned into text.
                provincialType.TryGetValue("interventionCode", out string interventionCode);
                if (!string.IsNullOrEmpty(interventionCode))
                {
                    return new[] { interventionCode };
                }


                provincialType.TryGetValue("interventionCode", out List<object> interventionCodeList);
                if (interventionCodeList == null)
                {
                    return Array.Empty<string>();
                }
                return interventionCodeList.Select(ic => ic.ToString()).ToArray();
            }

            return interventionCodes.ToArray();
        }

        /// <summary>
        /// Reads the service code. Eco uses the first RamqPayer claim's Detail.ServiceCode, and
        /// AdministrativeService uses the first SpecialConsideration of type ServiceCode. Other
        /// sources read serviceCode from action.service[0].provincialType.
        /// </summary>
        public static string ServiceCode(this ProfessionalServiceDataContract professionalService)
        {
            if (professionalService == null)
            {
                return string.Empty;
            }

            string serviceCode = null;
            if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.Eco)
            {
                var eco = professionalService.DeserializeRxConsultActionEco();
                if (eco == null)
                {
                    return string.Empty;
                }
                var claim = eco.Outcomes?.Claims?.FirstOrDefault(c => c.Payer == RamqPayer);
                if (claim?.Detail == null)
                {
                    return string.Empty;
                }
                return claim.Detail.ServiceCode ?? string.Empty;          
            }
            else if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.AdministrativeService)
            {
                if (professionalService.SpecialConsiderations != null)
                {
                    // When no consideration of type ServiceCode exists, this branch returns null;
                    // the other branches fall back to string.Empty.
                    return professionalService.SpecialConsiderations
                        .FirstOrDefault(i => i.SpecialConsideration != null &&
                                             i.SpecialConsideration.Type == SpecialConsiderationType.ServiceCode)?.SpecialConsiderationCode;
                }
                return string.Empty;
            }
            else
            {
                var provincialType = ProvincialTypeFromPayload(professionalService);
                if (provincialType == null)
                {
                    return string.Empty;
                }

                provincialType.TryGetValue("serviceCode", out string result);
                serviceCode = result;
            }
            return serviceCode ?? string.Empty;

        }

        /// <summary>
        /// Program code, found like ServiceCode for Eco and AdministrativeService: the first
        /// RamqPayer claim detail, or the ProgramCode special consideration, which may be null.
        /// </summary>
        public static string ProgramCode(this ProfessionalServiceDataContract professionalService)
        {
            if (professionalService == null)
            {
                return string.Empty;
            }

            if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.Eco)
            {
                var eco = professionalService.DeserializeRxConsultActionEco();
                if (eco == null)
                {
                    return string.Empty;
                }
                var claim = eco.Outcomes?.Claims?.FirstOrDefault(c => c.Payer == RamqPayer);
                if (claim?.Detail == null)
                {
                    return string.Empty;
                }
                return claim.Detail.ProgramCode ?? string.Empty;      
            }
            else if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.AdministrativeService)
            {
                if (professionalService.SpecialConsiderations != null)
                {
                    return professionalService.SpecialConsiderations
                        .FirstOrDefault(i => i.SpecialConsideration != null && i.SpecialConsideration.Type == SpecialConsiderationType.ProgramCode)?
                        .SpecialConsiderationCode;
                }
                return string.Empty;
            }
            else
            {
                // Other sources have no program code field. It is derived from the service code:
                // "V" or "W" gives "07", and anything else gives string.Empty. Each ServiceCode
                // call parses the payload again.
                if (professionalService.ServiceCode() == "V" || professionalService.ServiceCode() == "W")
                {
                    return "07";
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Service type, read from the same three sources as ServiceCode.
        /// IsAdjustDoseManagementStopped compares the result with ServiceTypeZ.
        /// </summary>
        public static string ServiceType(this ProfessionalServiceDataContract professionalService)
        {
            if (professionalService == null)
            {
                return string.Empty;
            }

            if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.Eco)
            {
                var eco = professionalService.DeserializeRxConsultActionEco();
                if (eco == null)
                {
                    return string.Empty;
                }
                var claim = eco.Outcomes?.Claims?.FirstOrDefault(c => c.Payer == RamqPayer);
                if (claim?.Detail == null)
                {
                    return string.Empty;
                }
                return claim.Detail.ServiceType ?? string.Empty;      
            }
            else if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.AdministrativeService)
            {
                if (professionalService.SpecialConsiderations != null)
                {
                    return professionalService.SpecialConsiderations
                        .FirstOrDefault(i => i.SpecialConsideration != null && i.SpecialConsideration.Type == SpecialConsiderationType.ServiceType)?
                        .SpecialConsiderationCode;
                }
                return string.Empty;
            }
            else
            {

                var provincialType = ProvincialTypeFromPayload(professionalService);
                if (provincialType == null)
                {
                    return string.Empty;
                }

                provincialType.TryGetValue("serviceType", out string result);
                return result ?? string.Empty;
            }
        }

        /// <summary>
        /// Days supply of a single fill. Eco takes Duration from the first outcome prescription,
        /// and AdministrativeService reads DaysSupply from the parsed data. Other sources read
        /// duree from action.service[0].provincialType.
        /// </summary>
        public static short? DaysSupply(this ProfessionalServiceDataContract professionalService)
        {
            if (professionalService == null)
            {
                return null;
            }

            if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.Eco)
            {
                // A null eco is passed on to GetDaysSupply, whose null-conditional chain turns it
                // into null.
                return professionalService.DeserializeRxConsultActionEco().GetDaysSupply();
            }
            else if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.AdministrativeService)
            {
                return professionalService.DeserializeAdministrativeServiceData()?.DaysSupply;
            }
            else
            {

                var provincialType = ProvincialTypeFromPayload(professionalService);
                if (provincialType == null)
                {
                    return null;
                }
                // The duree value may arrive as a number or as text. Convert.ToInt16 converts it,
                // and throws when it is not numeric or lies outside the short range, for example
                // 40000.
                provincialType.TryGetValue("duree", out object duration);
                if (duration == null)
                {
                    return null;
                }
                return Convert.ToInt16(duration);
            }
        }


        /// <summary>
        /// Total days covered, refills included. Only Eco differs from DaysSupply, through
        /// GetTotalDaysSupply; every other source returns DaysSupply unchanged. DefaultPriceCode
        /// and GetProfessionalServiceName compare the result with 30.
        /// </summary>
        public static short? TotalDaysSupply(this ProfessionalServiceDataContract professionalService)
        {
            if (professionalService == null)
            {
                return null;
            }

            if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.Eco)
            {
                return professionalService.DeserializeRxConsultActionEco().GetTotalDaysSupply();
            }
            else
            {
                return professionalService.DaysSupply();
            }          
        }

        /// <summary>
        /// Reads duree from action.service[0].additionalInformation instead of provincialType. Eco
        /// and AdministrativeService give null, and the conversion follows the same short-range
        /// rule as DaysSupply.
        /// </summary>
        public static short? GetDaysSupplyFromAdditionalInformation(this ProfessionalServiceDataContract professionalService)
        {
            if (professionalService == null)
            {
                return null;
            }
            if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.Eco)
            {
                return null;
            }
            if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.AdministrativeService)
            {
                return null;
            }
            var additionalInformation = AdditionalInformationFromPayload(professionalService);

            if (additionalInformation == null)
            {
                return null;
            }
            additionalInformation.TryGetValue("duree", out object duration);
            if (duration == null)
            {
                return null;
            }
            return Convert.ToInt16(duration);
        }

        /// <summary>
        /// Reads quantite from action.service[0].additionalInformation and converts it with
        /// Convert.ToInt16. Only Eco is excluded here, so an AdministrativeService payload is still
        /// parsed as an expando.
        /// </summary>
        public static short? GetQuantityFromAdditionalInformation(this ProfessionalServiceDataContract professionalService)
        {
            if (professionalService == null)
            {
                return null;
            }
            if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.Eco)
            {
                return null;
            }
            var additionalInformation = AdditionalInformationFromPayload(professionalService);

            if (additionalInformation == null)
            {
                return null;
            }
            additionalInformation.TryGetValue("quantite", out object quantity);
            if (quantity == null)
            {
                return null;
            }
            return Convert.ToInt16(quantity);
        }

        /// <summary>
        /// Null-safe overload that forwards the payload string to the walk below.
        /// </summary>
        private static ExpandoObject ProvincialTypeFromPayload(ProfessionalServiceDataContract professionalService)
        {
            if (professionalService == null)
            {
                return null;
            }
            return ProvincialTypeFromPayload(professionalService.Payload);
        }

        /// <summary>
        /// Walks payload.action.service[0].provincialType. Each level must have the expected shape:
        /// action a dictionary, service a sequence whose first element is a dictionary, and
        /// provincialType an ExpandoObject. Any mismatch gives null instead of throwing.
        /// </summary>
        private static ExpandoObject ProvincialTypeFromPayload(string professionalServicePayload)
        {
            if (string.IsNullOrEmpty(professionalServicePayload))
            {
                return null;
            }
            IDictionary<string, object> payload = DataInterchangeFormatConverter.ToExpando(professionalServicePayload);
            if (payload != null && payload.ContainsKey("action"))
            {
                var action = payload["action"] as IDictionary<string, object>;
                if (action != null && action.ContainsKey("service") && action["service"] is IEnumerable<object>)
                {
                    // Only the first entry of the service sequence is read; further services in
                    // the payload are ignored by every reader that uses this walk.
                    var service = (action["service"] as IEnumerable<object>).FirstOrDefault() as IDictionary<string, object>;
                    if (service != null && service.ContainsKey("provincialType"))
                    {
                        return service["provincialType"] as ExpandoObject;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Same walk as ProvincialTypeFromPayload, ending at additionalInformation. It serves the
        /// days-supply and quantity readers.
        /// </summary>
        private static ExpandoObject AdditionalInformationFromPayload(ProfessionalServiceDataContract professionalService)
        {
            if (professionalService == null)
            {
                return null;
            }
            if (string.IsNullOrEmpty(professionalService.Payload))
            {
                return null;
            }

            IDictionary<string, object> payload = DataInterchangeFormatConverter.ToExpando(professionalService.Payload);
            if (payload != null && payload.ContainsKey("action"))
            {
                var action = payload["action"] as IDictionary<string, object>;
                if (action != null && action.ContainsKey("service") && action["service"] is IEnumerable<object>)
                {
                    var service = (action["service"] as IEnumerable<object>).FirstOrDefault() as IDictionary<string, object>;
                    if (service != null && service.ContainsKey("additionalInformation"))
                    {
                        return service["additionalInformation"] as ExpandoObject;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Same walk, ending at privateType. It serves the private claiming code readers.
        /// </summary>
        private static ExpandoObject PrivateTypeFromPayload(ProfessionalServiceDataContract professionalService)
        {
            if (professionalService == null)
            {
                return null;
            }
            if (string.IsNullOrEmpty(professionalService.Payload))
            {
                return null;
            }

            IDictionary<string, object> payload = DataInterchangeFormatConverter.ToExpando(professionalService.Payload);
            if (payload != null && payload.ContainsKey("action"))
            {
                var action = payload["action"] as IDictionary<string, object>;
                if (action != null && action.ContainsKey("service") && action["service"] is IEnumerable<object>)
                {
                    var service = (action["service"] as IEnumerable<object>).FirstOrDefault() as IDictionary<string, object>;
                    if (service != null && service.ContainsKey("privateType"))
                    {
                        return service["privateType"] as ExpandoObject;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Service date. The payload must be non-empty for every source, including
        /// AdministrativeService, even though that branch reads the ServiceDate property rather
        /// than the payload.
        /// </summary>
        public static DateTime? GetServiceDate(this ProfessionalServiceDataContract professionalService)
        {
            if (professionalService == null)
            {
                return null;
            }

            if (string.IsNullOrEmpty(professionalService.Payload))
            {
                return null;
            }

            if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.Eco)
            {
                var eco = professionalService.DeserializeRxConsultActionEco();
                if (eco?.Summary == null)
                {
                    return null;
                }

                // The date and time of the first eco's Summary; a missing Summary gives null
                // above.
                return eco.Summary.DateTime.DateTime;
            }
            else if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.AdministrativeService)
            {
                return professionalService.ServiceDate;
            }
            else
            {
                IDictionary<string, object> payload = DataInterchangeFormatConverter.ToExpando(professionalService.Payload);
                // Reads dateService from the root service object. DateTime.TryParse uses the
                // current culture, and a value it cannot parse gives null.
                if (payload != null && payload.ContainsKey("service"))
                {
                    (payload["service"] as ExpandoObject).TryGetValue("dateService", out string dateService);
                    if (DateTime.TryParse(dateService, out DateTime serviceDate))
                    {
                        return serviceDate;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Finds the prescriber's unique id, returning only values that parse as a Guid. Eco reads
        /// the user hook of linkedTo.prescriptions[0], and AdministrativeService reads
        /// PrescriberUniqueId. Other sources try additionalInformation.prescriberUniqueId, then
        /// prescriptionSource.intervenantId, both under action.service[0].
        /// </summary>
        public static Guid? GetPrescriberUniqueId(this ProfessionalServiceDataContract professionalService)
        {
            if (professionalService == null)
            {
                return null;
            }

            if (string.IsNullOrEmpty(professionalService.Payload))
            {
                return null;
            }
            if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.Eco)
            {
                var eco = professionalService.DeserializeRxConsultActionEco();
                if (eco == null)
                {
                    return null;
                }

                var prescriptionUserHook = eco.GetPrescriptionUserHook();
                if (prescriptionUserHook?.PrescriberUniqueId != null && Guid.TryParse(prescriptionUserHook.PrescriberUniqueId, out Guid result))
                {
                    return result;
                }

                return null;
            }
            else if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.AdministrativeService)
            {
                var administrativeServiceData = professionalService.DeserializeAdministrativeServiceData();
                if (administrativeServiceData != null)
                {
                    return administrativeServiceData.PrescriberUniqueId;
                }
            }
            else
            {
                string prescriberUniqueIdString;
                IDictionary<string, object> payload = DataInterchangeFormatConverter.ToExpando(professionalService.Payload);
                if (payload != null && payload.ContainsKey("action"))
                {
                    var action = payload["action"] as IDictionary<string, object>;
                    if (action != null && action.ContainsKey("service") && action["service"] is IEnumerable<object>)
                    {
                        var service = (action["service"] as IEnumerable<object>).FirstOrDefault() as IDictionary<string, object>;
                        if (service == null)
                        {
                            return null;
                        }
                        if (service.ContainsKey("additionalInformation"))
                        {
                            (service["additionalInformation"] as ExpandoObject).TryGetValue("prescriberUniqueId", out prescriberUniqueIdString);
                            // additionalInformation takes precedence; a missing or unparsable id
                            // there falls through to prescriptionSource.
                            if (Guid.TryParse(prescriberUniqueIdString, out Guid prescriberUniqueIdForSvi))
                            {
                                return prescriberUniqueIdForSvi;
                            }
                        }
                        if (service.ContainsKey("prescriptionSource"))
                        {
                            (service["prescriptionSource"] as ExpandoObject).TryGetValue("intervenantId", out prescriberUniqueIdString);
                            if (Guid.TryParse(prescriberUniqueIdString, out Guid prescriberUniqueIdForOtherService))
                            {
                                return prescriberUniqueIdForOtherService;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the selected prescription number as text. FillProfessionalServiceInformation
        /// parses it as a long to get an Rx number, and otherwise treats the text as a DIS number.
        /// </summary>
        public static string GetSelectedRxNumberFromPayload(this ProfessionalServiceDataContract professionalService)
        {
            if (professionalService == null)
            {
                return null;
            }
            if (string.IsNullOrEmpty(professionalService.Payload))
            {
                return null;
            }

            if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.Eco)
            {
                var eco = professionalService.DeserializeRxConsultActionEco();
                if (eco == null)
                {
                    return null;
                }
                // The Id of the first linked prescription, returned as given.
                var linkedToPrescription = eco.LinkedTo?.Prescriptions?.FirstOrDefault();
                if (linkedToPrescription == null)
                {
                    return null;
                }
                return linkedToPrescription.Id;

            }
            else if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.AdministrativeService)
            {
                return null;
            }
            else
            {
                IDictionary<string, object> payload = DataInterchangeFormatConverter.ToExpando(professionalService.Payload);
                if (payload != null && payload.ContainsKey("action"))
                {
                    var action = payload["action"] as IDictionary<string, object>;
                    if (action != null && action.ContainsKey("service") && action["service"] is IEnumerable<object>)
                    {
                        var service = (action["service"] as IEnumerable<object>).FirstOrDefault() as IDictionary<string, object>;
                        if (service == null)
                        {
                            return null;
                        }
                        // Other sources keep it in
                        // action.service[0].prescriptionSource.noPrescription; a service entry
                        // without prescriptionSource gives null.
                        if (service.ContainsKey("prescriptionSource"))
                        {
                            (service["prescriptionSource"] as ExpandoObject).TryGetValue("noPrescription", out string prescriptionSource);
                            return prescriptionSource;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the DIN of the selected product. Eco uses the first product of the first linked
        /// prescription, and administrative data uses ProductIdentifier. Other sources take a DIN
        /// from the infoVigilance section at the payload root.
        /// </summary>
        public static string GetSelectedRxDinFromPayload(this ProfessionalServiceDataContract professionalService)
        {
            if (professionalService == null)
            {
                return null;
            }
            if (string.IsNullOrEmpty(professionalService.Payload))
            {
                return null;
            }

            if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.Eco)
            {
                var eco = professionalService.DeserializeRxConsultActionEco();
                if (eco == null)
                {
                    return null;
                }
                var linkedToPrescription = eco.LinkedTo?.Prescriptions?.FirstOrDefault();
                if (linkedToPrescription == null)
                {
                    return null;
                }
                var claim = linkedToPrescription.Products?.FirstOrDefault();
                if (claim == null)
                {
                    return null;
                }
                return claim.Din;
            }
            else if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.AdministrativeService)
            {
                var administrativeServiceData = professionalService.DeserializeAdministrativeServiceData();
                if (administrativeServiceData != null)
                {
                    return administrativeServiceData.ProductIdentifier;
                }
            }
            else
            {
                IDictionary<string, object> payload = DataInterchangeFormatConverter.ToExpando(professionalService.Payload);
                if (payload != null && payload.ContainsKey("infoVigilance"))
                {
                    var vigilanceInfo = payload["infoVigilance"] as IDictionary<string, object>;
                    // The intervention codes decide which infoVigilance list holds the DIN. With
                    // code AB or AG, the first entry of medications is used; otherwise the first
                    // entry of medicationsReference. When AB or AG is present but medications is
                    // absent, medicationsReference is not tried and the result is null.
                    var interventionCodes = professionalService.InterventionCodes();
                    if (vigilanceInfo != null)
                    {
                        if (interventionCodes != null &&
                        (interventionCodes.Contains(InterventionCodeRiskToPatientSafety) || interventionCodes.Contains(InterventionCodePresentingProblemRelatingAdministration)))
                        {
                            if (vigilanceInfo.ContainsKey("medications"))
                            {
                                if (!(vigilanceInfo["medications"] is IEnumerable<object>))
                                {
                                    return null;
                                }
                                var medication = (vigilanceInfo["medications"] as IEnumerable<object>).FirstOrDefault() as IDictionary<string, object>;
                                if (medication != null && medication.ContainsKey("din"))
                                {
                                    // The cast expects text; a din value stored as any other type
                                    // throws InvalidCastException.
                                    return (string)medication["din"];
                                }
                            }

                        }
                        else if (vigilanceInfo.ContainsKey("medicationsReference"))
                        {
                            if (!(vigilanceInfo["medicationsReference"] is IEnumerable<object>))
                            {
                                return null;
                            }
                            var medication = (vigilanceInfo["medicationsReference"] as IEnumerable<object>).FirstOrDefault() as IDictionary<string, object>;
                            if (medication != null && medication.ContainsKey("din"))
                            {
                                return (string)medication["din"];
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns a fixed claim PIN for certain services and defaultCode for the rest. The checks
        /// use the stored type and subtype through GetProfessionalServiceType and
        /// GetProfessionalServiceSubtype, not the values resolved by TypeToClaim.
        /// </summary>
        public static string GetSelectedClaimPinNihb(this ProfessionalServiceDataContract professionalService, string defaultCode)
        {
            if (professionalService == null)
            {
                return null;
            }

            // Subsequent reviews, in person or by phone, share one PIN, and a refused review has
            // its own.
            if (professionalService.GetProfessionalServiceType() == ProfessionalServiceType.SubsequentDrugUtilizationReview ||
                professionalService.GetProfessionalServiceType() == ProfessionalServiceType.SubsequentDrugUtilizationReviewByPhone)
            {
                return "00903725";
            }
            if (professionalService.GetProfessionalServiceType() == ProfessionalServiceType.DrugUtilizationReviewRefused)
            {
                return "00901136";
            }
            // For remote follow-up report preparation, HT is tested before HU, so a service
            // carrying both gets the HT PIN. With neither code, the result is defaultCode.
            if (professionalService.GetProfessionalServiceSubtype() == ProfessionalServiceSubtype.RemoteImpactFollowUpReportPreparation)
            {
                var interventionCodes = professionalService.InterventionCodes();
                if (interventionCodes != null && interventionCodes.Contains("HT"))
                {
                    return "00901126";
                }
                if (interventionCodes != null && interventionCodes.Contains("HU"))
                {
                    return "00901127";
                }
            }
            else if (professionalService.GetProfessionalServiceSubtype().IsDosageAdjustmentManagement(false))
            {
                // For dosage adjustment management subtypes, the AdjustPrescriptionAttribute on
                // the enum member gives the management step. InitialMeeting and StepOther have
                // PINs; any other step, or a missing attribute, falls to defaultCode.
                if ((Infrastructure.DataContract.Helper.EnumHelper.GetAttribute<AdjustPrescriptionAttribute>(professionalService.GetProfessionalServiceSubtype()))?.Step == ManagementStep.InitialMeeting)
                {
                    return "01111000";
                }
                if ((Infrastructure.DataContract.Helper.EnumHelper.GetAttribute<AdjustPrescriptionAttribute>(professionalService.GetProfessionalServiceSubtype()))?.Step == ManagementStep.StepOther)
                {
                    return "01111025";
                }
            }
            return defaultCode;
        }

        /// <summary>
        /// PIN chosen in the payload. Eco reuses the private claiming code, and administrative
        /// services give null. Other sources read infoVigilance.formulaire.dinReclamationPrive and
        /// pass it through FormatIdentifier. GetProfessionalServicePin tries this before the
        /// subtype claims.
        /// </summary>
        public static string GetSelectedClaimPinFromPayload(this ProfessionalServiceDataContract professionalService)
        {
            if (professionalService == null)
            {
                return null;
            }
            if (string.IsNullOrEmpty(professionalService.Payload))
            {
                return null;
            }


            if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.Eco)
            {
                return professionalService.ClaimingCodeFromPrivateType();
            }
            else if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.AdministrativeService)
            {
                return null;
            }
            else
            {
                IDictionary<string, object> payload = DataInterchangeFormatConverter.ToExpando(professionalService.Payload);
                if (payload != null && payload.ContainsKey("infoVigilance"))
                {
                    var vigilanceInfo = payload["infoVigilance"] as IDictionary<string, object>;
                    if (vigilanceInfo != null && vigilanceInfo.ContainsKey("formulaire"))
                    {
                        var formulary = vigilanceInfo["formulaire"] as IDictionary<string, object>;
                        return formulary == null || !formulary.ContainsKey("dinReclamationPrive") ? null : ((string)formulary["dinReclamationPrive"]).FormatIdentifier();
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Reason text kept in action.service[0].service_detail, which only non-Eco,
        /// non-administrative payloads carry. A non-text value gives null through the as cast.
        /// </summary>
        public static string GetSelectedReasonFromPayload(this ProfessionalServiceDataContract professionalService)
        {
            if (professionalService == null)
            {
                return null;
            }
            if (string.IsNullOrEmpty(professionalService.Payload))
            {
                return null;
            }

            if (professionalService.ProfessionalServiceSource != ProfessionalServiceSource.Eco && professionalService.ProfessionalServiceSource != ProfessionalServiceSource.AdministrativeService)
            {
                IDictionary<string, object> payload = DataInterchangeFormatConverter.ToExpando(professionalService.Payload);
                if (payload != null && payload.ContainsKey("action"))
                {
                    var action = payload["action"] as IDictionary<string, object>;
                    if (action != null && action.ContainsKey("service") && action["service"] is IEnumerable<object>)
                    {
                        var service = (action["service"] as IEnumerable<object>).FirstOrDefault() as IDictionary<string, object>;
                        if (service == null)
                        {
                            return null;
                        }

                        if (service.ContainsKey("service_detail"))
                        {
                            return service["service_detail"] as string;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the DSQ protocol code for the product whose identifier equals productIdentifier.
        /// </summary>
        public static string GetDsqReasonCode(this ProfessionalServiceDataContract professionalService, string productIdentifier)
        {
            if (professionalService == null)
            {
                return null;
            }

            if (string.IsNullOrEmpty(professionalService.Payload))
            {
                return null;
            }

            if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.Eco)
            {
                var eco = professionalService.DeserializeRxConsultActionEco();
                if (eco == null)
                {
                    return null;
                }

                // The first outcome prescription having any product whose Din exactly equals
                // productIdentifier supplies the protocol.
                var outcomePrescription = eco.Outcomes?.Prescriptions?.FirstOrDefault(p => p.Products != null && p.Products.Any(prod => prod.Din == productIdentifier));
                if (outcomePrescription == null)
                {
                    return null;
                }
                return outcomePrescription.DsqProtocol;
            }
            else if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.AdministrativeService)
            {
                return null;
            }
            else
            {
                IDictionary<string, object> payload = DataInterchangeFormatConverter.ToExpando(professionalService.Payload);
                if (payload != null && payload.ContainsKey("action"))
                {
                    var action = payload["action"] as IDictionary<string, object>;
                    if (action != null && action.ContainsKey("medications") && action["medications"] is IEnumerable<object>)
                    {
                        // Medication entries that are not dictionaries become null in this array.
                        var medications = (action["medications"] as IEnumerable<object>).Select(m => m as IDictionary<string, object>).ToArray();
                        if (medications == null || !medications.Any())
                        {
                            return null;
                        }

                        foreach (var medication in medications)
                        {
                            // The search stops at the first medication that has protocoleDsq and a
                            // din whose text equals productIdentifier. A blank protocol there
                            // gives null, and a non-blank one is returned trimmed.
                            if (medication.ContainsKey("protocoleDsq") && medication.ContainsKey("din") && medication["din"] != null && medication["din"].ToString() == productIdentifier)
                            {
                                var dsqCode = medication["protocoleDsq"] as string;
                                if (!string.IsNullOrEmpty(dsqCode))
                                {
                                    return dsqCode.Trim();
                                }

                                return null;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Determines if RxConsultAction document is still up to date
        /// </summary>
        public static bool CanRefreshList(this ProfessionalServiceDataContract professionalService)
        {
            // True for the DrugUtilizationReviewRefused subtype, or for a service whose
            // PrescriptionUniqueId is null or Guid.Empty. The contract must not be null.
            return professionalService.GetProfessionalServiceSubtype() == ProfessionalServiceSubtype.DrugUtilizationReviewRefused || professionalService.PrescriptionUniqueId == null
                || professionalService.PrescriptionUniqueId == Guid.Empty;
        }

        /// <summary>
        /// Get professional service name from EN/FR Resources, this should be used when creating or updating a professional service.
        /// </summary>
        /// <param name="professionalService">professional service that should have the name computed</param>
        /// <param name="ci">Culture information</param>
        public static string GetProfessionalServiceName(this ProfessionalServiceDataContract professionalService, CultureInfo ci = null)
        {
            if (professionalService == null)
            {
                return string.Empty;
            }

            // Name sources are tried in order, each only when the previous one left blank text.
            // First the service Title in the chosen culture, then the loaded
            // ClinicalServiceSubType descriptions, then the localized texts of TypeToClaim and
            // SubtypeToClaim.
            string returnValue = null;
            var culture = ci ?? CultureInfo.CurrentUICulture;

            if (professionalService.Title != null)
            {
                returnValue = professionalService.Title.GetCurrentString(culture);
            }

            if (!string.IsNullOrWhiteSpace(returnValue))
            {
                return returnValue;
            }

            #region Claim Only Available Services
            if (professionalService.ClinicalServiceSubType != null)
            {
                returnValue = professionalService.ClinicalServiceSubType.ClinicalServiceType?.Description?.GetCurrentString(culture);
                var serviceSubType = professionalService.ClinicalServiceSubType?.Description?.GetCurrentString(culture);
                // Type and subtype texts are joined only when they differ. Example: type "Review"
                // with subtype "Review" gives "Review", while type "Review" with subtype "Phone"
                // gives "Review - Phone".
                if (returnValue != serviceSubType)
                {
                    returnValue = $"{returnValue} - {serviceSubType}";
                }
            }
            #endregion

            if (string.IsNullOrWhiteSpace(returnValue))
            {
                // These calls pass ci as given, which may be null, while the other lookups use the
                // culture resolved above.
                returnValue = professionalService.TypeToClaim().GetLocalizedText(ci);
                var serviceSubType = professionalService.SubtypeToClaim().GetLocalizedText(ci);
                if (returnValue != serviceSubType)
                {
                    returnValue = $"{returnValue} - {serviceSubType}";
                }
            }

            // For the RenewPrescription subtype, a suffix from the resource strings is appended.
            // More than 30 total days gives MoreThan30Days, and 30 days or less, or an unknown
            // total, gives ThirtyDaysOrLess. A name taken from Title returned earlier and gets no
            // suffix.
            if (professionalService.GetProfessionalServiceSubtype() == ProfessionalServiceSubtype.RenewPrescription) 
            {
                var totalDaysSupply = professionalService.TotalDaysSupply();
                returnValue = totalDaysSupply != null && totalDaysSupply > 30 ? $"{returnValue} ({ProfessionalServiceDataContractRes.ResourceManager.GetString("MoreThan30Days", culture)})" : returnValue = $"{returnValue} ({ProfessionalServiceDataContractRes.ResourceManager.GetString("ThirtyDaysOrLess", culture)})"; 
            }
            return returnValue;
        }


        /// <summary>
        /// Parse payload to find formulary section
        /// </summary>
        /// <param name="professionalService">professional service that contains the payload</param>
        /// <returns>Expando Object of the formulary section</returns>
        private static ExpandoObject FormularyFromPayload(ProfessionalServiceDataContract professionalService)
        {
            if (professionalService == null)
            {
                return null;
            }
            if (string.IsNullOrEmpty(professionalService.Payload))
            {
                return null;
            }

            IDictionary<string, object> payload = DataInterchangeFormatConverter.ToExpando(professionalService.Payload);
            // Reaches infoVigilance.formulaire at the payload root. The formulaire value must be a
            // dictionary and is returned as an ExpandoObject.
            if (payload != null && payload.ContainsKey("infoVigilance"))
            {
                var vigilanceInfo = payload["infoVigilance"] as IDictionary<string, object>;
                if (vigilanceInfo != null && vigilanceInfo.ContainsKey("formulaire") && vigilanceInfo["formulaire"] is IDictionary<string, object>)
                {
                    return vigilanceInfo["formulaire"] as ExpandoObject;
                }
            }

            return null;
        }

        /// <summary>
        /// Walks nested formulary sections by name, starting at the formulary and stepping into
        /// each section found. Example: ["a", "b"] reads formulary.a and then a.b.
        /// </summary>
        private static ExpandoObject GetFormularySection(ExpandoObject formulary, string[] sections)
        {
            ExpandoObject section = null;
            foreach (var sectionTitle in sections)
            {
                if (section == null)
                {
                    formulary.TryGetValue(sectionTitle, out section);
                }
                else
                {
                    section.TryGetValue(sectionTitle, out section);
                }
            }

            return section;
        }

        /// <summary>
        /// Get the formulary section item as string
        /// </summary>
        /// <param name="professionalService">professional service that contains the payload</param>
        /// <param name="sections">sections delimited by \</param>
        /// <param name="item">item</param>
        /// <returns>string that represents the value of the section and items</returns>
        public static string GetFormularySectionItem(this ProfessionalServiceDataContract professionalService, string sections, string item)
        {

            // Unlike most readers, this has no null guard, so the contract must not be null. Eco
            // and AdministrativeService payloads carry no formulary and give null.
            if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.Eco)
            {
                return null;
            }

            if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.AdministrativeService)
            {
                return null;
            }

            var formulary = FormularyFromPayload(professionalService);
            if (formulary == null)
            {
                return null;
            }
            // sections is split on the backslash, so "a\b" walks formulary.a.b. When sections is
            // empty, or the walk ends with null, the item is read from the formulary root instead.
            var section = string.IsNullOrEmpty(sections) ? null : GetFormularySection(formulary, sections.Split('\\'));
            if (section != null)
            {
                if (!(section is IDictionary<string, object> dict) || !dict.ContainsKey(item))
                {
                    return null;
                }
                // The value comes back through ToString, so numbers and booleans are returned as
                // text.
                return dict[item].ToString();
            }
            else
            {
                formulary.TryGetValue(item, out object result);
                return result == null ? null : result.ToString();
            }
        }

        /// <summary>
        /// Get the formulary section item as array
        /// </summary>
        /// <param name="professionalService">professional service that contains the payload</param>
        /// <param name="sections">sections delimited by \</param>
        /// <param name="item">item</param>
        /// <returns>array that represents the value of the section and items</returns>
        public static string[] GetFormularySectionItemArray(this ProfessionalServiceDataContract professionalService, string sections, string item)
        {

            if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.Eco)
            {
                return null;
            }

            if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.AdministrativeService)
            {
                return null;
            }

            var formulary = FormularyFromPayload(professionalService);
            if (formulary == null)
            {
                return null;
            }
            // Same section walk as GetFormularySectionItem, but the item must be a list. A plain
            // string value is not an IEnumerable<object>, so it gives null rather than a
            // one-element array.
            var section = string.IsNullOrEmpty(sections) ? null : GetFormularySection(formulary, sections.Split('\\'));
            if (section != null)
            {
                if (!(section is IDictionary<string, object> dict) || !dict.ContainsKey(item))
                {
                    return null;
                }
                if (!(dict[item] is IEnumerable<object> objectArray))
                {
                    return null;
                }
                return objectArray.Select(i => i.ToString()).ToArray();
            }
            else
            {
                formulary.TryGetValue(item, out object result);
                if (!(result is IEnumerable<object> objectArray))
                {
                    return null;
                }
                return objectArray.Select(i => i.ToString()).ToArray();
            }
        }
        /// <summary>
        /// Returns the refused DIN from infoVigilance.formulaire.dinRefus, formatted with
        /// FormatIdentifier. For subsequent reviews, in person or by phone, a blank dinRefus falls
        /// back to dinReclamationProvincial. Eco and AdministrativeService give null.
        /// </summary>
        public static string GetDinRefus(this ProfessionalServiceDataContract professionalService)
        {
            if (professionalService == null)
            {
                return null;
            }

            if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.Eco)
            {
                return null;
            }

            if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.AdministrativeService)
            {
                return null;
            }
            else
            {
                if (string.IsNullOrEmpty(professionalService.Payload))
                {
                    return null;
                }

                IDictionary<string, object> payload = DataInterchangeFormatConverter.ToExpando(professionalService.Payload);
                if (payload != null && payload.ContainsKey("infoVigilance"))
                {
                    var vigilanceInfo = payload["infoVigilance"] as IDictionary<string, object>;
                    if (vigilanceInfo != null && vigilanceInfo.ContainsKey("formulaire"))
                    {
                        var formulary = vigilanceInfo["formulaire"] as IDictionary<string, object>;
                        if (formulary != null && formulary.ContainsKey("dinRefus") && !string.IsNullOrWhiteSpace((string)formulary["dinRefus"]))
                        {
                            return ((string)formulary["dinRefus"]).FormatIdentifier();
                        }

                        // This fallback uses TypeToClaim, so a claim-only service counts as a
                        // subsequent review when the type it bills as is one.
                        if (professionalService.TypeToClaim() == ProfessionalServiceType.SubsequentDrugUtilizationReview ||

                            professionalService.TypeToClaim() == ProfessionalServiceType.SubsequentDrugUtilizationReviewByPhone)
                        {
                            if (formulary != null && formulary.ContainsKey("dinReclamationProvincial") && !string.IsNullOrWhiteSpace((string)formulary["dinReclamationProvincial"]))
                            {
                                return ((string)formulary["dinReclamationProvincial"]).FormatIdentifier();
                            }
                        }
                    }
                }
                return null;
            }           
        }

        /// <summary>
        /// Collects the files attached to every RxConsultAction of an Eco payload as document
        /// FileInfoDataContracts. A non-Eco service gives null rather than an empty list.
        /// </summary>
        public static List<FileInfoDataContract> GetAllAttachments(this ProfessionalServiceDataContract professionalService)
        {
            if (professionalService == null || professionalService.ProfessionalServiceSource != ProfessionalServiceSource.Eco)
            {
                return null;
            }
            var result = new List<FileInfoDataContract>();
            // The index runs across all ecos. Example: two attachments in the first eco and one in
            // the second get indexes 0, 1 and 2.
            short index = 0;
            foreach (var eco in professionalService.DeserializeRxConsultActionEcos())
            {
                foreach (var attachment in eco.Attachments)
                {
                    // Base64Content is decoded with Convert.FromBase64String, which throws
                    // FormatException on text that is not valid Base64.
                    result.Add(new FileInfoDataContract()
                    {
                        Name = attachment.Filename,
                        Type = FileType.Document,
                        FileData = new FileDataContract() { Data = Convert.FromBase64String(attachment.Base64Content) },
                        Index = index
                    });
                    index++;
                }
            }
            return result;
        }

        /// <summary>
        /// Maps an outcome prescription to the linked prescription it refers to. The first
        /// LinkedToPrescriptionSeq value is used as an index into eco.LinkedTo.Prescriptions.
        /// </summary>
        public static RxConsultActionEcoLinkedToPrescription GetLinkedToPrescription(this RxConsultActionEco eco, RxConsultActionEcoOutcomesPrescription prescription)
        {

            if (eco == null)
            {
                return null;
            }
            if (prescription?.LinkedToPrescriptionSeq == null || !prescription.LinkedToPrescriptionSeq.Any())
            {
                return null;
            }
            var linkedToPrescriptionSeq = prescription.LinkedToPrescriptionSeq.First();

            // An index that is not below the count gives null. Example: sequence 2 with two linked
            // prescriptions gives null, while sequence 1 gives the second one.
            if ((eco.LinkedTo.Prescriptions != null) && (eco.LinkedTo.Prescriptions.Count() > linkedToPrescriptionSeq))
            {
                return eco.LinkedTo.Prescriptions[linkedToPrescriptionSeq];
            }
            return null;
        }


        /// <summary>
        /// Finds the user hook of an outcome prescription's linked prescription by matching the
        /// hook's Source against linkedTo.prescriptions[N]. Example: sequence 1 looks for Source
        /// "linkedTo.prescriptions[1]".
        /// </summary>
        public static RxConsultActionEcoMedicationUserHook GetMedicationUserHook(this RxConsultActionEco eco, RxConsultActionEcoOutcomesPrescription prescription)
        {
            if (eco?.LinkedTo?.UserHooks == null)
            {
                return null;
            }
            if (prescription?.LinkedToPrescriptionSeq == null || !prescription.LinkedToPrescriptionSeq.Any())
            {
                return null;
            }
            var linkedToPrescriptionSeq = prescription.LinkedToPrescriptionSeq.First();

            var userHook = eco.LinkedTo.UserHooks.FirstOrDefault(u => u.Source == $"linkedTo.prescriptions[{linkedToPrescriptionSeq}]");

            return userHook?.UserHook;
        }

        /// <summary>
        /// Always takes the hook of the first linked prescription. GetPrescriberUniqueId reads the
        /// prescriber id from it.
        /// </summary>
        public static RxConsultActionEcoMedicationUserHook GetPrescriptionUserHook(this RxConsultActionEco eco)
        {
            if (eco?.LinkedTo?.UserHooks == null)
            {
                return null;
            }

            var userHook = eco.LinkedTo.UserHooks.FirstOrDefault(u => u.Source == "linkedTo.prescriptions[0]");

            return userHook?.UserHook;
        }

        /// <summary>
        /// First outcome prescription, or null when the eco, its outcomes or its prescriptions are
        /// missing.
        /// </summary>
        public static RxConsultActionEcoOutcomesPrescription GetFirstOutcomePrescription(this RxConsultActionEco eco)
        {
            if (eco?.Outcomes?.Prescriptions == null)
            {
                return null;
            }
            return eco.Outcomes.Prescriptions.FirstOrDefault();
        }

        /// <summary>
        /// Eco-sourced services are reported as not modifiable; a null service, and every other
        /// source, gives false.
        /// </summary>
        public static bool DisableModifyClinicalService(this ProfessionalServiceDataContract professionalService)
        {
            if (professionalService == null)
            {
                return false;
            }
            return professionalService.ProfessionalServiceSource == ProfessionalServiceSource.Eco;
        }

        /// <summary>
        /// First outcome claim for the given payer, usually RamqPayer or AqppPayer. Non-Eco
        /// services give null. The contract must not be null.
        /// </summary>
        public static RxConsultActionEcoOutcomesClaim GetFirstOutcomeClaim(this ProfessionalServiceDataContract professionalService, long payer)
        {
            if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.Eco)
            {
                var eco = professionalService.DeserializeRxConsultActionEco();
                if (eco == null)
                {
                    return null;
                }

                var outcomes = eco.Outcomes;
                if (outcomes == null)
                {
                    return null;
                }

                var outcomeClaims = outcomes.Claims;
                if (outcomeClaims == null)
                {
                    return null;
                }

                return outcomeClaims.FirstOrDefault(c => c.Payer == payer);
            }
            return null;
        }

        /// <summary>
        /// Builds the bilingual title from the eco summary. For the cs-QC_006 clinical service, a
        /// days-supply suffix is appended in both languages, using GetTotalDaysSupply with the same
        /// 30-day split as GetProfessionalServiceName; an unknown total counts as 30 days or less.
        /// </summary>
        public static StringDataContract GetTitle(this RxConsultActionEco eco)
        {
            if (eco == null)
            {
                return null;
            }

            var titleEn = eco.Summary?.Title.En;
            var titleFr = eco.Summary?.Title.Fr;

            if (eco.Summary?.ClinicalServiceId == "cs-QC_006")
            {
                // Append the days supply duration for RxConsultAction of Refill Prescription Reaction Document since it is not provided by default
                var totalDaysSupply = eco.GetTotalDaysSupply();
                titleEn = totalDaysSupply != null && totalDaysSupply > 30 ? $"{titleEn} ({ProfessionalServiceDataContractRes.ResourceManager.GetString("MoreThan30Days", CultureConstant.CiEn)})" : $"{titleEn} ({ProfessionalServiceDataContractRes.ResourceManager.GetString("ThirtyDaysOrLess", CultureConstant.CiEn)})";
                titleFr = totalDaysSupply != null && totalDaysSupply > 30 ? $"{titleFr} ({ProfessionalServiceDataContractRes.ResourceManager.GetString("MoreThan30Days", CultureConstant.CiFr)})" : $"{titleFr} ({ProfessionalServiceDataContractRes.ResourceManager.GetString("ThirtyDaysOrLess", CultureConstant.CiFr)})";
            }

            return new StringDataContract(titleEn, titleFr);
        }

        /// <summary>
        /// Days supply of one fill: the Duration of the first outcome prescription, with refills
        /// ignored.
        /// </summary>
        public static short? GetDaysSupply(this RxConsultActionEco eco)
        {
            var prescription = eco?.Outcomes?.Prescriptions?.FirstOrDefault();
            return prescription != null ? (short?)prescription.Duration : null;
        }

        /// <summary>
        /// Total days across all fills of the first outcome prescription; no prescription, or no
        /// Duration, gives null.
        /// </summary>
        public static short? GetTotalDaysSupply(this RxConsultActionEco eco)
        {
            var prescription = eco?.Outcomes?.Prescriptions?.FirstOrDefault();
            if (prescription == null)
            {
                return null;
            }
            var daysSupply = (short?)prescription.Duration;
            if (daysSupply == null)
            {
                return null;
            }

            // A prescription renewable until an end date counts the days from today (UTC) to that
            // date instead of using refills. Example: an end date ten days ahead gives 10, and an
            // end date already past gives a negative number.
            if (prescription.Refills?.RenewableUntilEndDate == 1)
            {
                if (prescription.Refills?.EndDate != null)
                {
                    var remainingDays = prescription.Refills.EndDate.Date.Subtract(DateTime.UtcNow.Date).TotalDays;
                    return (short)remainingDays;
                }
            }

            // Otherwise the total is the duration times the number of fills, the first fill plus
            // each refill. Example: Duration 30 with Refills.Number 2 gives 30 × 3 = 90, and no
            // Refills data gives 30.
            return (short)(daysSupply * ((prescription.Refills?.Number ?? 0) + 1));
        }

        /// <summary>
        /// Two stopped cases. One is a modification of drug therapy, by claim type, whose
        /// ServiceType is ServiceTypeZ. The other is a stored OtherProfessionalServiceType with
        /// subtype OPRX02, which reads the raw Type and Subtype fields.
        /// </summary>
        public static bool IsAdjustDoseManagementStopped(this ProfessionalServiceDataContract professionalService)
        {
            if (professionalService != null)
            {
                if (professionalService.TypeToClaim() == ProfessionalServiceType.ModificationOfDrugTherapy &&
                    professionalService.ServiceType() == ServiceTypeZ)
                {
                    return true;
                }
                if (professionalService.Type == ProfessionalServiceType.OtherProfessionalServiceType &&
                    professionalService.Subtype == ProfessionalServiceSubtype.OPRX02)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True when at least one eco has a clinical service id that does not start with cs-QC_032,
        /// compared case-insensitively. Example: ids cs-QC_032 and cs-QC_010 give true, while only
        /// cs-QC_032 ids or missing ids give false.
        /// </summary>
        public static bool IsEditable(this RxConsultActionEco[] ecos)
        {
            if (ecos == null || !ecos.Any())
            {
                return false;
            }
            return ecos.Any(i =>
            {
                var serviceId = i.Summary?.ClinicalServiceId;
                return !string.IsNullOrEmpty(serviceId) && !serviceId.StartsWith("cs-QC_032", StringComparison.InvariantCultureIgnoreCase);
            });
        }

        /// <summary>
        /// Determines if the Professional Service is a refusal
        /// </summary>
        public static bool IsRefusal(this ProfessionalServiceDataContract professionalServiceData)
        {
            if (professionalServiceData == null)
            {
                return false;
            }

            // A refusal is a clinical service id starting with cs-QC_031, the
            // DrugUtilizationReviewRefused subtype, or the SubsequentDrugUtilizationReview type.
            if ((professionalServiceData.ClinicalServiceId != null && professionalServiceData.ClinicalServiceId.StartsWith("cs-QC_031")) ||
                professionalServiceData.Subtype == ProfessionalServiceSubtype.DrugUtilizationReviewRefused ||
                professionalServiceData.Type == ProfessionalServiceType.SubsequentDrugUtilizationReview)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Fill information based on payload.
        /// </summary>
        public static void FillProfessionalServiceInformation(this ProfessionalServiceDataContract professionalService, bool updateMode)
        {
            if (professionalService == null)
            {
                return;
            }

            // Eco: the first RxConsultAction drives the contract fields.
            if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.Eco)
            {
                var ecos = RxConsultActionEcoExtensions.Deserialize(professionalService.Payload);
                if (ecos != null && ecos.Any())
                {
                    var eco = ecos[0];
                    var dateService = eco.Summary.DateTime.DateTime;
                    // The service date is written only for a new service (Number 0) or in update
                    // mode, as the date part at midnight converted with ToUniversalTime.
                    if (professionalService.Number == 0 || updateMode)
                    {
                        professionalService.ServiceDate = dateService.Date.ToUniversalTime();
                    }
                    if (eco.Summary?.Title != null)
                    {
                        professionalService.Title = eco.GetTitle();
                    }
                    // Type and Subtype are cleared, so the service is identified by
                    // ClinicalServiceId. IsRefusal below can then match only through the cs-QC_031
                    // id, so ClinicalServiceId must be set before it runs.
                    professionalService.Type = null;
                    professionalService.Subtype = null;
                    professionalService.ClinicalServiceId = eco.Summary?.ClinicalServiceId;

                    // GetPrescriberUniqueId parses the payload again. An id is copied only when
                    // one parses, so an existing HealthProfessionalUniqueId is kept otherwise.
                    var professionalUniqueId = professionalService.GetPrescriberUniqueId();
                    if (professionalUniqueId != null)
                    {
                        professionalService.HealthProfessionalUniqueId = professionalUniqueId;
                    }

                    // A numeric selected prescription is an Rx number. Example: "12345" gives
                    // 12345, which is copied into RxNumber only for a refusal that has no RxNumber
                    // yet.
                    var selectedRx = long.TryParse(professionalService.GetSelectedRxNumberFromPayload(), out long res) ? res : 0;

                    if (professionalService.IsRefusal() && selectedRx > 0 && !professionalService.RxNumber.HasValue)
                    {
                        professionalService.RxNumber = selectedRx;
                    }

                    // A selected prescription that yields 0 is looked up as a DIS number in
                    // SelectedElectronicPrescriptionServices by LastService.RxDisNumber. Example:
                    // "ABC123" fails long parsing and is searched as a DIS number.
                    string rxDisNumber = selectedRx == 0 ? professionalService.GetSelectedRxNumberFromPayload() : null;
                    if (!string.IsNullOrEmpty(rxDisNumber) && professionalService.SelectedElectronicPrescriptionServices != null)
                    {
                        var prescriptionService = professionalService.SelectedElectronicPrescriptionServices.FirstOrDefault((r) => r.LastService.RxDisNumber == rxDisNumber);

                        if (prescriptionService != null)
                        {
                            // The matching service's LastService supplies the DIS number, whether
                            // its authoritative source is Electronic, and the IsRxDis flag.
                            professionalService.DisRxNumber = prescriptionService.LastService.RxDisNumber;
                            professionalService.IsElectronicRx = prescriptionService.LastService.RxAuthoritativeSource == RxAuthoritativeSource.Electronic;
                            professionalService.IsRxDis = prescriptionService.LastService.IsRxDis;
                            return;
                        }
                    }
                }
            }
            else if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.AdministrativeService)
            {
                // AdministrativeService: the title and clinical service id come from the parsed
                // administrative data. Subtype is cleared but Type is left as is, and the service
                // date is not touched.
                var administrativeServicePayloadData = AdministrativeServicePayloadDataExtensions.Deserialize(professionalService.Payload);

                professionalService.Title = new StringDataContract(administrativeServicePayloadData.ClinicalServiceSubTypeTitleEn, administrativeServicePayloadData.ClinicalServiceSubTypeTitleFr);
                professionalService.Subtype = null;
                professionalService.ClinicalServiceId = administrativeServicePayloadData.ClinicalServiceId;

                var professionalUniqueId = professionalService.GetPrescriberUniqueId();
                if (professionalUniqueId != null)
                {
                    professionalService.HealthProfessionalUniqueId = professionalUniqueId;
                }

                var selectedRx = long.TryParse(professionalService.GetSelectedRxNumberFromPayload(), out long res) ? res : 0;

                if (professionalService.IsRefusal() && selectedRx > 0 && !professionalService.RxNumber.HasValue)
                {
                    professionalService.RxNumber = selectedRx;
                }

                string rxDisNumber = selectedRx == 0 ? professionalService.GetSelectedRxNumberFromPayload() : null;
                if (!string.IsNullOrEmpty(rxDisNumber) && professionalService.SelectedElectronicPrescriptionServices != null)
                {
                    var prescriptionService = professionalService.SelectedElectronicPrescriptionServices.FirstOrDefault((r) => r.LastService.RxDisNumber == rxDisNumber);

                    if (prescriptionService != null)
                    {
                        professionalService.DisRxNumber = prescriptionService.LastService.RxDisNumber;
                        professionalService.IsElectronicRx = prescriptionService.LastService.RxAuthoritativeSource == RxAuthoritativeSource.Electronic;
                        professionalService.IsRxDis = prescriptionService.LastService.IsRxDis;
                        return;
                    }
                }
            }
            else
            {                
                // Other sources: a missing subtype is inferred from the payload before the type is
                // derived, since the type mapping needs the subtype.
                if (professionalService.GetProfessionalServiceSubtype() == ProfessionalServiceSubtype.Undefined)
                {
                    professionalService.Subtype = GetProfessionalServiceSubtypeFromPayload(professionalService.Payload);
                }
                // Historic services only get their subtype filled and their title recomputed;
                // type, date, prescriber and prescription fields are left alone.
                if (professionalService.ProfessionalServiceSource != ProfessionalServiceSource.Historic)
                {
                    if (professionalService.Subtype != null && professionalService.Subtype != ProfessionalServiceSubtype.Undefined)
                    {
                        // The type is recomputed whenever a subtype is known, replacing any stored
                        // Type.
                        professionalService.Type = GetProfessionalServiceType(professionalService.Subtype.Value, professionalService.Payload);
                    }

                    var serviceDate = professionalService.GetServiceDate();
                    // Unlike the Eco branch, the date is set only for a new service (Number 0); an
                    // update keeps the stored date.
                    if (serviceDate != null && professionalService.Number == 0)
                    {
                        professionalService.ServiceDate = serviceDate.Value.ToUniversalTime();
                    }

                    var professionalUniqueId = professionalService.GetPrescriberUniqueId();
                    if (professionalUniqueId != null)
                    {
                        professionalService.HealthProfessionalUniqueId = professionalUniqueId;
                    }

                    var selectedRx = long.TryParse(professionalService.GetSelectedRxNumberFromPayload(), out long res) ? res : 0;

                    // Same Rx number rule as the Eco branch: a numeric selection fills RxNumber
                    // only for a refusal with no RxNumber yet.
                    if (professionalService.IsRefusal() && selectedRx > 0 && !professionalService.RxNumber.HasValue)
                    {
                        professionalService.RxNumber = selectedRx;
                    }

                    string rxDisNumber = selectedRx == 0 ? professionalService.GetSelectedRxNumberFromPayload() : null;
                    if (!string.IsNullOrEmpty(rxDisNumber) && professionalService.SelectedElectronicPrescriptionServices != null)
                    {
                        var prescriptionService = professionalService.SelectedElectronicPrescriptionServices.FirstOrDefault((r) => r.LastService.RxDisNumber == rxDisNumber);

                        if (prescriptionService != null)
                        {
                            professionalService.DisRxNumber = prescriptionService.LastService.RxDisNumber;
                            professionalService.IsElectronicRx = prescriptionService.LastService.RxAuthoritativeSource == RxAuthoritativeSource.Electronic;
                            professionalService.IsRxDis = prescriptionService.LastService.IsRxDis;
                        }
                    }
                }

                // Runs for every non-Eco, non-administrative source, Historic included.
                // GetProfessionalServiceName returns non-blank Title text first, so a title
                // already present in a culture is kept. Other titles are built from the
                // ClinicalServiceSubType, or from the type and subtype set above.
                professionalService.Title = new StringDataContract(professionalService.GetProfessionalServiceName(CultureConstant.CiEn), professionalService.GetProfessionalServiceName(CultureConstant.CiFr));
            }
        }


        /// <summary>
        /// Gets the type of the professional service based on serviceId
        /// </summary>
        /// <param name="payload"></param>
        private static ProfessionalServiceSubtype GetProfessionalServiceSubtypeFromPayload(string payload)
        {
            if (string.IsNullOrEmpty(payload))
            {
                return ProfessionalServiceSubtype.Undefined;
            }

            var payloadList = DataInterchangeFormatConverter.ToExpando(payload);

            // An explicit serviceId under service wins, and its subtype comes from
            // HardcodedCollections.
            var serviceIdFromPayload = GetServiceIdFromPayload(payloadList);
            if (!string.IsNullOrEmpty(serviceIdFromPayload))
            {
                return HardcodedCollections.GetProfessionalServiceSubtype(serviceIdFromPayload).ProfessionalServiceSubtype;
            }



            // Otherwise the root flags are tested in this fixed order, and the first one set
            // decides. Example: a payload with both ltcON and revue_annuelleON yields the ltcON
            // subtype.
            if (payloadList.IsMedsCheck("baseON"))
            {
                return ProfessionalServiceSubtype.RevisionOfAPersonalMedicationSheetHomeCare;
            }

            if (payloadList.IsMedsCheck("diabeteON"))
            {
                return ProfessionalServiceSubtype.RevisionOfDiabetesMedication;
            }

            if (payloadList.IsMedsCheck("homeON"))
            {
                return ProfessionalServiceSubtype.RevisionOfAPersonalMedicationSheetHomeCare;
            }

            if (payloadList.IsMedsCheck("ltcON"))
            {
                return ProfessionalServiceSubtype.RevisionOfAPersonalMedicationSheetLtc;
            }

            if (payloadList.IsMedsCheck("revue_annuelleON"))
            {
                return ProfessionalServiceSubtype.AnnualFollowUpOfAPersonalMedicationSheetCa;
            }

            if (payloadList.IsMedsCheck("revue_diabeteON"))
            {
                return ProfessionalServiceSubtype.FollowUpOfDiabetesMedication;
            }
            // baseQC is recognised here but is not among the flags tested by the contract-level
            // IsMedsCheck, so that method does not count it.
            if (payloadList.IsMedsCheck("baseQC"))
            {
                return ProfessionalServiceSubtype.CompletionOfAPersonalMedicationSheetQc;
            }

            return ProfessionalServiceSubtype.Undefined;
        }

        /// <summary>
        /// Determines if the service is a medscheck
        /// </summary>
        /// <param name="payload"></param>
        /// <param name="medsCheckType"></param>
        private static bool IsMedsCheck(this ExpandoObject payload, string medsCheckType)
        {
            // Reads a root-level flag from an already parsed payload, so the subtype inference
            // parses the payload once for all flags.
            payload.TryGetValue(medsCheckType, out bool result);
            return result;
        }

        /// <summary>
        /// Get's the ServiceId from the payload
        /// </summary>
        /// <param name="payload"></param>
        private static string GetServiceIdFromPayload(ExpandoObject payload)
        {
            // Asks ProfessionalServiceHelper for the value under service and serviceId; a non-text
            // value becomes null through the as cast.
            var result = ProfessionalServiceHelper.ExtractValueFromExpandoObject(payload, "service", "serviceId") as string;

            return result;
        }


        /// <summary>
        /// Get's the ProfessionalServiceType based on the professional service subtype and the payload
        /// </summary>
        /// <param name="serviceSubtype"></param>
        /// <param name="payload"></param>
        private static ProfessionalServiceType GetProfessionalServiceType(ProfessionalServiceSubtype serviceSubtype, string payload)
        {
            // Regular subtypes map straight to their type. A claim-only subtype uses the type
            // registered for its serviceIdToClaim when the payload has one, and its own entry
            // otherwise. Example: an OPRX01 service without serviceIdToClaim gets the type listed
            // for OPRX01, where TypeToClaim would give Undefined.
            if (!IsClaimOnlyServiceSubType(serviceSubtype))
            {
                return HardcodedCollections.GetProfessionalServiceSubtype(serviceSubtype).ProfessionalServiceType;
            }
            var serviceIdForClaimInPayload = GetServiceIdToClaimFromPayload(DataInterchangeFormatConverter.ToExpando(payload));
            if (string.IsNullOrEmpty(serviceIdForClaimInPayload))
            {
                return HardcodedCollections.GetProfessionalServiceSubtype(serviceSubtype).ProfessionalServiceType;
            }
            return HardcodedCollections.GetProfessionalServiceSubtype(serviceIdForClaimInPayload).ProfessionalServiceType;
        }

        /// <summary>
        /// Determines if the ProfessionalService Subtype is claim only
        /// </summary>
        /// <param name="serviceSubtype"></param>
        private static bool IsClaimOnlyServiceSubType(ProfessionalServiceSubtype serviceSubtype)
        {
            // Claim-only subtypes are OtherProfessionalService and the enum range OPRX01 to OPRX02
            // inclusive. The range depends on the order of the enum members.
            if (serviceSubtype == ProfessionalServiceSubtype.OtherProfessionalService ||
                (serviceSubtype >= ProfessionalServiceSubtype.OPRX01 && serviceSubtype <= ProfessionalServiceSubtype.OPRX02))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Get's the ServiceIdToClaim from the payload
        /// </summary>
        /// <param name="payload"></param>
        private static string GetServiceIdToClaimFromPayload(ExpandoObject payload)
        {
            // Asks ProfessionalServiceHelper for the value under service and serviceIdToClaim in
            // an already parsed payload; a non-text value becomes null.
            return ProfessionalServiceHelper.ExtractValueFromExpandoObject(payload, "service", "serviceIdToClaim") as string;
        }

        /// <summary>
        /// True only for an AdministrativeService whose parsed data has the Vaccine administrative
        /// service type. The three methods that follow use the same pattern for EmergencyTransport,
        /// DrugTeaching and OnCallService.
        /// </summary>
        public static bool IsVaccineAdministrativeService(this ProfessionalServiceDataContract professionalService)
        {
            if (professionalService == null)
            {
                return false;
            }

            if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.AdministrativeService)
            {
                var administrativeServiceData = professionalService.DeserializeAdministrativeServiceData();
                if (administrativeServiceData != null)
                {
                    return administrativeServiceData.AdministrativeServiceType == ProfessionalServiceAdministrativeServiceType.Vaccine;
                }
            }
            return false;
        }

        public static bool IsEmergencyTransportAdministrativeService(this ProfessionalServiceDataContract professionalService)
        {
            if (professionalService == null)
            {
                return false;
            }

            if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.AdministrativeService)
            {
                var administrativeServiceData = professionalService.DeserializeAdministrativeServiceData();
                if (administrativeServiceData != null)
                {
                    return administrativeServiceData.AdministrativeServiceType == ProfessionalServiceAdministrativeServiceType.EmergencyTransport;
                }
            }
            return false;
        }

        public static bool IsDrugTeachingAdministrativeService(this ProfessionalServiceDataContract professionalService)
        {
            if (professionalService == null)
            {
                return false;
            }

            if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.AdministrativeService)
            {
                var administrativeServiceData = professionalService.DeserializeAdministrativeServiceData();
                if (administrativeServiceData != null)
                {
                    return administrativeServiceData.AdministrativeServiceType == ProfessionalServiceAdministrativeServiceType.DrugTeaching;
                }
            }
            return false;
        }

        public static bool IsOnCallServiceAdministrativeService(this ProfessionalServiceDataContract professionalService)
        {
            if (professionalService == null)
            {
                return false;
            }

            if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.AdministrativeService)
            {
                var administrativeServiceData = professionalService.DeserializeAdministrativeServiceData();
                if (administrativeServiceData != null)
                {
                    return administrativeServiceData.AdministrativeServiceType == ProfessionalServiceAdministrativeServiceType.OnCallService;
                }
            }
            return false;
        }

        /// <summary>
        /// Chooses the claim PIN. A claim-only administrative service with a subtype unique id and
        /// loaded subtype claims takes the subtype PIN at once, even when it is empty. Otherwise a
        /// PIN from the payload is preferred, then the loaded subtype claims, then string.Empty.
        /// The contract must not be null.
        /// </summary>
        public static string GetProfessionalServicePin(this ProfessionalServiceDataContract professionalService)
        {
            if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.AdministrativeService)
            {
                var administrativeServiceData = AdministrativeServicePayloadDataExtensions.Deserialize(professionalService.Payload);
                if (administrativeServiceData != null)
                {
                    if (administrativeServiceData.IsClaimOnly())
                    {
                        if (administrativeServiceData.ClinicalServiceSubTypeUniqueId.HasValue && professionalService.ClinicalServiceSubType != null && professionalService.ClinicalServiceSubType.Claims != null)
                        {
                            return GetClinicalServiceSubTypePin(professionalService.ClinicalServiceSubType.Claims);
                        }
                    }
                }
            }

            var selectedClaimPin = professionalService.GetSelectedClaimPinFromPayload();
            if (!string.IsNullOrWhiteSpace(selectedClaimPin))
            {
                return selectedClaimPin;
            }

            if (professionalService.ClinicalServiceSubType != null && professionalService.ClinicalServiceSubType.Claims != null)
            {
                return GetClinicalServiceSubTypePin(professionalService.ClinicalServiceSubType.Claims);
            }

            return string.Empty;
        }

        /// <summary>
        /// A claim without a third party is preferred. If it is missing or has no PIN, the claim
        /// for ConstantUniqueIds.RamqThirdPartyUniqueId is used. Example: a standard claim with an
        /// empty PIN and a Ramq claim with a PIN yield the Ramq PIN.
        /// </summary>
        private static string GetClinicalServiceSubTypePin(ClinicalServiceSubTypeClaimDataContract[] clinicalServiceSubTypeClaims)
        {
            if (clinicalServiceSubTypeClaims != null)
            {
                var standardClaim = clinicalServiceSubTypeClaims.FirstOrDefault(i => !i.ThirdPartyUniqueId.HasValue);
                if (standardClaim != null && !string.IsNullOrEmpty(standardClaim.PIN))
                {
                    return standardClaim.PIN;
                }

                var ramqClaim = clinicalServiceSubTypeClaims.FirstOrDefault(i => i.ThirdPartyUniqueId.HasValue && i.ThirdPartyUniqueId.Value == ConstantUniqueIds.RamqThirdPartyUniqueId);
                if (ramqClaim != null && !string.IsNullOrEmpty(ramqClaim.PIN))
                {
                    return ramqClaim.PIN;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// True for an AdministrativeService whose parsed data reports IsClaimOnly; every other
        /// source, and data that fails to deserialize to an object, gives false.
        /// </summary>
        public static bool IsManualPharmacistEntry(this ProfessionalServiceDataContract professionalService)
        {
            if (professionalService == null)
            {
                return false;
            }

            if (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.AdministrativeService)
            {
                var administrativeServiceData = AdministrativeServicePayloadDataExtensions.Deserialize(professionalService.Payload);
                if (administrativeServiceData == null)
                {
                    return false;
                }
                return administrativeServiceData.IsClaimOnly();
            }
            return false;
        }
    }
}
