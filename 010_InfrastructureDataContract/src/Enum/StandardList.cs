/*
 * Standard list identifiers with resource text. Numbering starts at 1000 and every member has an
 * explicit value.
 */
using Infrastructure.DataContract.Attributes;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof (Infrastructure.DataContract.Resources.Enum.StandardList))]
    public enum StandardList
    {
        /// <summary>
        /// No member is 0, so a default StandardList holds an unnamed value and Enum.IsDefined
        /// returns false for it.
        /// </summary>
        DispenseReversalReason = 1000,
        ProductSelectionReason = 1001,
        Certainty = 1002,
        ProfessionalService = 1003,
        RefusalReason = 1004,
        SubstitutionNotAllowedReasonNotUsed = 1005,
        AbortReason = 1006,
        SuspendReason = 1007,
        RevokeReason = 1008,
        DetectedIssueCodeSystem = 1009,
        ObservationSeverityCodeSystem = 1010,
        TriggerEvent = 1011,
        ReactionCodeCodeSystem = 1012,
        SubstitutionCode = 1013,
        OtherIndication = 1014,
        AbortInternalReason = 1015,
        ReleaseReason = 1016,
        ReasonCodeDeleteNote = 1017,
        DosageFormCodes = 1018,
        AbortReasonIssueDsq = 1019,
        PatientIdentificationNms = 1020,
        TherapyType = 1021,
        HumanSubstanceAdministrationSite = 1022,
        Loinc = 1023,
        TreatmentType = 1024,
        /// <summary>
        /// 1025 is skipped between TreatmentType and SubstitutionNotAllowedReason.
        /// SubstitutionNotAllowedReasonNotUsed keeps its own number, 1005.
        /// </summary>
        SubstitutionNotAllowedReason = 1026,
        ServiceType = 1027,
        AdministrableDrugFormCodes = 1028,
        PriorityCodeSystem = 1029,
        GenericUpdateReason = 1030,
        CommonDosageFormCodes = 1031,
        AdministrationRoute = 1032,
        CompoundCategory = 1033,
        VaccinationRefusalReason = 1034,
        PharmacyNRMedsDiscontinuationReasons = 1035,
        RxExpirationDiscontinueReasons = 1036,
        NTPPDiscontinuationReasons = 1037,
        IndicationCode = 1038,
        StandardDiscontinuationReasons = 1039,
        AllergyDiscontinuationReason = 1040,
        IntoleranceDiscontinuationReason = 1041,
        OrderDiscontinuationReason = 1042,
        DiscontinuationReasonOfReconciliation = 1043,
        PatientClinicalProblemsUpdateReasonType = 1044,
        PatientClinicalProblemsSeverityType = 1045,
        InternalProductNotificationIssueReason = 1046,
        AllergyValidatedByCode = 1047,
        ChangeRxStatusReasons = 1048,
        /// <summary>
        /// The last value is 1049, so the next free number is 1050.
        /// </summary>
        DiscontinuationRxReasonMedicalPrescription = 1049
    }
}
