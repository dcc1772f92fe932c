/*
 * Permission values for report access, one per report from 1 to 54 with None at zero, labelled
 * through RoleAccessReportRes. They are plain numbers rather than bit flags, and the sequence has
 * gaps, so no value should be derived from a count or an index.
 */
using Infrastructure.DataContract.Attributes;
using RoleAccessReportRes = Infrastructure.DataContract.Resources.Enum.RoleAccessReport;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(RoleAccessReportRes))]
    public enum RoleAccessReport
    {
        /// <summary>
        /// None is zero, the value an unset field holds, so it names no report.
        /// </summary>
        None = 0,
        PatientsReportBasedOnDispense = 1,
        RxWithRefillsDueReport = 2,
        PrescriptionsReport = 3,
        PrescriptionsWithoutDINReport = 4,
        NumberOfDispensesPerHour = 5,
        NumberOfDispensePerHourAndByPricingPolicy = 6,
        TransferInOutReport = 7,
        PatientJustificationFollowUpReport = 8,
        PricingPolicyVerificationList = 9,
        SalesReportsDetailedWithPHN = 10,
        BalanceOwingReportSatistical = 11,
        SignOffReport = 12,
        PrescriptionsWithNoSubstitutionReport = 13,
        NMSPrescriptionReport = 14,
        SalesReportSummary = 15,
        SalesReportDetailed = 16,
        SalesReportByGroup = 17,
        StatementOfPayments = 18,
        RejectedClaimsReports = 19,
        ExpensivePrescriptionsReport = 20,
        SalesStatisticalReportByThirdPartyAndPricingPolicy = 21,
        ClaimsLog = 22,
        DetailedClaimsLog = 23,
        ProfessionalServicesReport = 24,
        SalesComparativeStatistics = 25,
        AmbulatoryPatientPrescription = 26,
        InventoryReport = 27,
        ProductFileReport = 28,
        ProductsStatisticalReport = 29,
        ProductsIncludedInDispenser = 30,
        PrescribersStatisticalReport = 31,
        DispensesStatisticalReport = 32,
        PatientDistributionReport = 33,
        TransfersStatisticalReport = 34,
        PatientsEligibleForMedsCheck = 35,
        /// <summary>
        /// Values 36 and 37 are unused; the numbering jumps from PatientsEligibleForMedsCheck at 35
        /// to 38 here.
        /// </summary>
        InventoryHistoryReport = 38,
        IncidentsReport = 39,
        ProductsVelocity = 40,
        SalesReportForAudit = 41,
        GenericProductSubstitution = 42,
        PostdatedDispensesReport = 43,
        PrescriptionsWithUnmanagedInventoryPackSummary = 44,
        PrescriptionsWithUnmanagedInventoryPackDetailed = 45,
        PatientsReport = 46,
        Extractions = 47,
        TransactionHistoryReport = 48,
        PreAuthorizedRefillsProgramsStatusReport = 49,
        FollowUpsReport = 50,
        AutoRefillProgramReport = 51,
        PatientExtract = 52,
        ProfitErrorsReport = 53,
        /// <summary>
        /// Highest value is 54, so a new member needs 55 or a free number such as 36 to avoid
        /// sharing a number with an existing report.
        /// </summary>
        ZeroestimateWithOptionalEligibility = 54
    }
}
