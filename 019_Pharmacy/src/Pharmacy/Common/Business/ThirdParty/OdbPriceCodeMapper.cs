/*
 * Maps prescription services to price codes for this plan. GetPriceCode tries, in order, a fixed
 * table keyed by product unique id, then the compound code, then the service's already stored code
 * if it is one of seven accepted special codes. When none of these applies it returns an empty
 * string. GetStandardOdbCode gives either the compound code or the standard covered code O00.
 * GetPriceCodeByPin converts a PIN to a code independently and returns null for unknown PINs. The
 * two private helpers are shared by GetPriceCode and GetStandardOdbCode.
 */
namespace Pharmacy.Common.Business.ThirdParty
{
    using System;
    using System.Collections.Generic;
    using Infrastructure.Common.Extension;
    using Infrastructure.DataContract.Common;
    using Infrastructure.DataContract.Enum;
    using Pharmacy.DataContract.Prescription;

    public static class OdbPriceCodeMapper
    {
        private const string StandardCoveredProductCode = "O00";
        private const string MethadonePreparationNarcoCode = "O01";
        private const string StandardCompoundCode = "O22";
        private const string FiveServiceAYearLimit = "O52";
        private const string NaloxoneInitialEmergencyKit = "O53";
        private const string NaloxoneReplacementEmergencyKit = "O54";
        private const string NaloxoneIntraNasalKit = "O57";
        private const string NaloxoneTwoIntraNasalKits = "O58";
        private const string NaloxoneTwoInjectableKitsOneInitialAndOneReplacementKit = "O59";
        private const string NaloxoneTwoInjectableKitsTwoReplacementKits = "O60";


        /// <summary>
        /// Five influenza vaccine ids share O37 while one gets O38. Ids not listed fall through to
        /// the compound check.
        /// </summary>
        private static readonly Dictionary<Guid, string> ProductPricingCode = new()
        {
            { ConstantUniqueIds.SmokingCessationProgramInitialConsultation, "O03"},
            { ConstantUniqueIds.SmokingCessationProgramPrimaryFollowUp, "O04"},
            { ConstantUniqueIds.SmokingCessationProgramSecondaryFollowUp, "O05"},
            { ConstantUniqueIds.SmokingCessationProgramEvalSuccessfulQuit, "O06"},
            { ConstantUniqueIds.SmokingCessationProgramEvalUnsuccessfulQuit, "O07"},
            { ConstantUniqueIds.SmokingCessationProgramEvalUnknownQuit, "O08"},
            { ConstantUniqueIds.PharmaceuticalOpinionForgeryConfirmedNoFill, "O09" },
            { ConstantUniqueIds.PharmaceuticalOpinionNoChangeToRx, "O10" },
            { ConstantUniqueIds.PharmaceuticalOpinionChangeToRx, "O11" },
            { ConstantUniqueIds.VaccineAdministrationFluviral, "O37" },
            { ConstantUniqueIds.VaccineAdministrationFluzoneSingleDose, "O37" },
            { ConstantUniqueIds.VaccineAdministrationFluzoneMultiDose, "O37" },
            { ConstantUniqueIds.VaccineAdministrationInfluvac, "O37" },
            { ConstantUniqueIds.VaccineAdministrationFlulaveltetra, "O37" },
            { ConstantUniqueIds.VaccineAdministrationFlumist, "O38" }
        };

        public static string GetPriceCode(PrescriptionServiceDataContract prescriptionService)
        {
            // A table match takes priority, so a mapped product keeps its table code even if a
            // compound is attached.
            var pricingCode = GetProductPriceCode(prescriptionService.Common.ProductUniqueId);
            if (string.IsNullOrEmpty(pricingCode))
            {
                pricingCode = GetCompoundPriceCode(prescriptionService.Common.Compound);
            }

            // The stored code is considered only when neither the table nor the compound produced
            // a code. For example, a non-compound service with no table entry and a stored O53
            // keeps O53, while the same service with a stored O00 returns an empty string.
            if (string.IsNullOrEmpty(pricingCode) && prescriptionService.PrescriptionServiceSpecific.PriceCode.IsAny(
                FiveServiceAYearLimit,
                NaloxoneInitialEmergencyKit,
                NaloxoneReplacementEmergencyKit,
                NaloxoneIntraNasalKit,
                NaloxoneTwoIntraNasalKits,
                NaloxoneTwoInjectableKitsOneInitialAndOneReplacementKit,
                NaloxoneTwoInjectableKitsTwoReplacementKits))
            {
                pricingCode = prescriptionService.PrescriptionServiceSpecific.PriceCode;
            }

            return !string.IsNullOrEmpty(pricingCode) ? pricingCode : string.Empty;
        }

        /// <summary>
        /// Unknown PINs give null here, whereas GetPriceCode gives an empty string. The first three
        /// PINs map to the same codes as the pharmaceutical-opinion entries in the table.
        /// </summary>
        public static string GetPriceCodeByPin(string pin)
        {
            switch (pin)
            {
                case "93899991":
                    return "O09";
                case "93899992":
                    return "O10";
                case "93899993":
                    return "O11";
                case "93899979":
                    return "O12";
                case "93899981":
                    return "O14";
                case "93899982":
                    return "O15";
                case "93899983":
                    return "O16";
                case "93899984":
                    return "O17";
                case "93899985":
                    return "O24";
                case "93899986":
                    return "O25";
                case "93899987":
                    return "O26";
                case "93899988":
                    return "O27";
                case "93899989":
                    return "O28";
                case "93899941":
                    return "O31";
                case "93899942":
                    return "O32";
                case "93899943":
                    return "O33";
                case "93899944":
                    return "O34";
                case "93899945":
                    return "O35";
                case "93899946":
                    return "O36";
                default:
                    return null;
            }
        }

        /// <summary>
        /// With no compound this always returns O00. It does not consult the product table or the
        /// stored code.
        /// </summary>
        public static string GetStandardOdbCode(PrescriptionServiceDataContract prescriptionService)
        {
            var pricingCode = GetCompoundPriceCode(prescriptionService.Common.Compound);
            return !string.IsNullOrEmpty(pricingCode) ? pricingCode : StandardCoveredProductCode;
        }

        private static string GetProductPriceCode(Guid? productUniqueId)
        {
            if (!productUniqueId.HasValue || !ProductPricingCode.ContainsKey(productUniqueId.Value))
            {
                return null;
            }

            return ProductPricingCode[productUniqueId.Value];
        }

        private static string GetCompoundPriceCode(PrescriptionCompoundDataContract compound)
        {
            if (compound == null)
            {
                return null;
            }

            // Only a non-drug-or-label compound whose standard detail is methadone gets O01; every
            // other non-null compound gets O22. CompoundType must be set. CompoundDetail is read
            // only when the type matches, because && short-circuits.
            if (compound.CompoundType.Type == StandardCompoundingType.NonDrugOrLabel &&
                compound.CompoundDetail.StandardDetail == StandardCompoundingDetail.Methadone)
            {
                return MethadonePreparationNarcoCode;
            }

            return StandardCompoundCode;
        }
    }
}
