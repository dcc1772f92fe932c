namespace Infrastructure.DataContract.Common
{
    using System;

    /// <summary>
    /// Claiming code constants.
    /// </summary>
    public static class ClaimingCodeConstants
    {
        /// <summary>
        /// Claim only "Smoking cessation consultation 1 - first consultation".
        /// </summary>
        public const string ClaimOnlySmokingCessationFirstConsultation = "93899941";

        /// <summary>
        /// Claim only "Smoking cessation consultation 2 - first follow-up".
        /// </summary>
        public const string ClaimOnlySmokingCessationPrimaryFollowUp = "93899942";

        /// <summary>
        /// Claim only "Smoking cessation consultation 3 - second follow-up".
        /// </summary>
        public const string ClaimOnlySmokingCessationSecondaryFollowUp = "93899943";

        /// <summary>
        /// Claim only "Smoking cessation consultation 4 - quit".
        /// </summary>
        public const string ClaimOnlySmokingCessationSuccessfulQuit = "93899944";

        /// <summary>
        /// Claim only "Smoking cessation consultation 5 - quit".
        /// </summary>
        public const string ClaimOnlySmokingCessationUnsuccessfulQuit = "93899945";

        /// <summary>
        /// Claim only "Smoking cessation consultation 6 - quit".
        /// </summary>
        public const string ClaimOnlySmokingCessationUnknowQuit = "93899946";

        /// <summary>
        /// Invoicing DIN Naloxone.
        /// </summary>
        public const string InvoicingDinNaloxone = "99101411";

        /// <summary>
        /// Invoicing DIN offline Naloxone.
        /// </summary>
        public const string InvoicingDinSosNaloxone = "99101410";

        /// <summary>
        /// Invoicing DIN Naloxone Nasal Spray.
        /// </summary>
        public const string InvoicingDinNaloxoneNasalSpray = "99101434";

        /// <summary>
        /// Invoicing DIN Naloxone Injectable Kit.
        /// </summary>
        public const string InvoicingDinNaloxoneInjectableKit = "99101444";

        /// <summary>
        /// Invoicing DIN Teva Naloxone Spray.
        /// </summary>
        public const string InvoicingDinTevaNaloxoneSpray = "99114400";

        /// <summary>
        /// Invoicing DIN Naloxone Syringe.
        /// </summary>
        public const string InvoicingDinNaloxoneSyringe = "99114401";

        /// <summary>
        /// Invoicing DIN Methadone.
        /// </summary>
        public const string InvoicingDinMethadone = "00908835";

        /// <summary>
        /// Invoicing DIN Parenteral Infusion.
        /// </summary>
        public const string InvoicingDinParenteralInfusion = "00915000";

        /// <summary>
        /// Invoicing DIN Parenteral Injection.
        /// </summary>
        public const string InvoicingDinParenteralInjection = "00915000";

        /// <summary>
        /// Invoicing DIN Eye Drops.
        /// </summary>
        public const string InvoicingDinEyeDrops = "99401072";

        /// <summary>
        /// Invoicing DIN AQPP refusal NIHB PFSS.
        /// </summary>
        public const string InvoicingDinRefusalPfssAqppNihb = "00903725";

        /// <summary>
        /// Invoicing DIN AQPP opinion NIHB PFSS.
        /// </summary>
        public const string InvoicingDinOpinionPfssAqppNihb = "00901136";

        /// <summary>
        /// Invoicing DIN AQPP smoking cessation bupropion NIHB PFSS.
        /// </summary>
        public const string InvoicingDinSmokingCessationBupropionPfssAqppNihb = "00901126";

        /// <summary>
        /// Invoicing DIN AQPP smoking cessation varenicline NIHB PFSS.
        /// </summary>
        public const string InvoicingDinSmokingCessationVareniclinePfssAqppNihb = "00901127";

        // AQPP countersigning

        /// <summary>
        /// Invoicing DIN AQPP initial meeting NIHB PFSS.
        /// </summary>
        public const string InvoicingDinInitialMeetingPfssAqppNihb = "01111000";

        /// <summary>
        /// Invoicing DIN AQPP stop support NIHB PFSS.
        /// </summary>
        public const string InvoicingDinStopSupportPfssAqppNihb = "01111025";

        /// <summary>
        /// Drug teaching.
        /// </summary>
        public const string InvoicingDinDrugTeachingOtherThanRamq = "00969427";

        /// <summary>
        /// Bupropion code.
        /// </summary>
        public const string InterventionCodeSmokingCessationBupropion = "HT";

        /// <summary>
        /// Varenicline code.
        /// </summary>
        public const string InterventionCodeSmokingCessationVarenicline = "HU";

        /// <summary>
        /// Returns the invoicing code for the naloxone product with this id, or an empty string for
        /// null or any other product, so callers must check for empty rather than null.
        /// </summary>
        public static string GetNaloxonePin(Guid? productUniqueId)
        {
            if (productUniqueId == null)
            {
                return string.Empty;
            }

            // Each check compares the nullable Guid by value, and the first match returns; two
            // ConstantUniqueIds members with the same value would make the later branch
            // unreachable.
            if (productUniqueId == ConstantUniqueIds.NaloxoneUniqueId)
            {
                return InvoicingDinNaloxone;
            }

            if (productUniqueId == ConstantUniqueIds.SosNaloxoneUniqueId)
            {
                return InvoicingDinSosNaloxone;
            }

            if (productUniqueId == ConstantUniqueIds.NaloxoneNasalSprayUniqueId)
            {
                return InvoicingDinNaloxoneNasalSpray;
            }

            if (productUniqueId == ConstantUniqueIds.NaloxoneInjectableKitUniqueId)
            {
                return InvoicingDinNaloxoneInjectableKit;
            }

            if (productUniqueId == ConstantUniqueIds.TevaNaloxoneSprayUniqueId)
            {
                return InvoicingDinTevaNaloxoneSpray;
            }

            if (productUniqueId == ConstantUniqueIds.NaloxoneSyringeUniqueId)
            {
                return InvoicingDinNaloxoneSyringe;
            }

            return string.Empty;
        }
    }
}
