/*
 * Dispensing options with text from the DispensingOption resource. Every member has an explicit
 * number, with None = 0 as the default and gaps at 10, 13, 19, 23 and 25.
 */
using Infrastructure.DataContract.Attributes;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof (Infrastructure.DataContract.Resources.Enum.DispensingOption))]
    public enum StandardDispensingOption
    {
        None = 0,
        AlwaysSplitTablets = 1,
        UseLiquidOrChewable = 2,
        CountTabletsTwice = 3,
        AlwaysOpenCompliancePacks = 4,
        AlwaysDispenseGenericProducts = 5,
        AlwaysDispenseBrandProducts = 6,
        SuggestGenericProducts = 7,
        SnapCap = 8,
        ChildProofCap = 9,        
        /// <summary>
        /// 10 and 13 have no member, so casting either gives an unnamed value.
        /// </summary>
        BlisterPack = 11,
        Dispill = 12,        
        PacMed = 14,
        DistrimedicA4 = 15,
        Dosett = 16,
        Jones = 17,
        Manrex = 18,
        /// <summary>
        /// The three compliance-package members take 20 to 22, and 19 and 23 stay unused around
        /// them.
        /// </summary>
        CompliancePackageDispensing = 20,
        CompliancePackageDispensingRule24 = 21,
        CompliancePackageDispensingWithAdditionalFee = 22,
        EcoPill = 24,
        DistrimedicLetter = 26,
        SynMed = 27,
        Parata = 28,
        FastFill = 29,
        DoNotSendToDispenser = 30,
        ExternallyPrepared = 31,
        JonesFlexRx = 32,
        JonesFlexRxLight = 33,
        ScriptPro = 34,
        /// <summary>
        /// Each _Municipality member directly follows its base option at the next number; for
        /// example, WD is 35 and WD_Municipality is 36. WD_Plus_Medi at 39 has no such partner.
        /// </summary>
        WD = 35,
        WD_Municipality = 36,
        WD_Plus = 37,
        WD_Plus_Municipality = 38,
        WD_Plus_Medi = 39,
        WE = 40,
        WE_Municipality = 41,
        WeeklyBlisterPackaging = 42,
        WeeklyBlisterPackaging_Municipality = 43,
        CustomRobotPacks = 44,
        WeeklyBlisterPackagingRobot = 45,
        WeeklyBlisterPackagingRobot_Municipality = 46,
        BlisterPackaging = 47,
        BlisterPackaging_Municipality = 48,
        BlisterPackagingWithBoxes = 49,
        /// <summary>
        /// Dispensing notes and conditions offered by the dispensing option searches.
        /// </summary>
        Clear = 50,
        /// <summary>
        /// Values run without gaps from 50 to 74, so the next free number is 75.
        /// </summary>
        DispensedForADifferentPatient = 51,
        DispensedOnConsent = 52,
        DispensedAccordingToCpe = 53,
        DispensedAccordingToProtocol = 54,
        DispensedByAnotherPharmacy = 55,
        DispensedSedation = 56,
        DispenseConsumableSupply = 57,
        DispensingInCompliance = 58,
        DispensingOutsideCoverage = 59,
        DispensingOutsideScopeRestrictedAct = 60,
        DispensingOutsideScopeRestrictedProfession = 61,
        OutOfCoverageFilling = 62,
        AlertFromOtherProfessionals = 63,
        AwaitingPriorhealthApprovalFromAnotherFacility = 64,
        DNIWSDosageInadequateForTreatmentNeeded = 65,
        DNIWSDosageTooHigh = 66,
        DNIWSDosageTooLow = 67,
        PatientMissingLabTests = 68,
        PatientRequiresSpecializedToolsAndMaterialsNotincludedInInitialKit = 69,
        ValueOutsideOfTreatmentProtocol = 70,
        VitalSignsFailedToMeetRiskManagement = 71,
        Note = 72,
        PackingMethod = 73,
        /// <summary>
        /// PacMedMultiDoses = 74 is separate from PacMed = 14; the two names do not share a value.
        /// </summary>
        PacMedMultiDoses = 74
    }
}
