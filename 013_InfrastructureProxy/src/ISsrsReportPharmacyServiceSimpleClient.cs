/*
 * Declares a synchronous contract for the pharmacy reports. Each report has a Load...Parameters
 * member that returns its parameters data contract and a Generate member that takes that same
 * contract type and returns an SsrsReportDataContract. Every Load member that takes a request
 * returns the type it received, so a caller can pass a contract through Load and hand the result
 * to the matching Generate call unchanged. Three Load members take no argument, so for those
 * reports the caller cannot seed the contract before loading it. The interface keeps no state of
 * its own.
 */
using Infrastructure.DataContract.Ssrs;

namespace Infrastructure.Proxy
{
    /// <summary>
    /// Every class that implements this interface must supply all of these members, so a new report
    /// pair has to be added to each implementation as well as here.
    /// </summary>
    public interface ISsrsReportPharmacyServiceSimpleClient
    {
        /// <summary>
        /// Every Generate member returns the same SsrsReportDataContract whatever the report, so
        /// callers can handle report output one way. Only the parameter contract type tells the
        /// reports apart.
        /// </summary>
        SsrsReportDataContract GenerateAmbulatoryExpensivePrescriptionListReport(AmbulatoryExpensivePrescriptionListReportParametersDataContract request);
        SsrsReportDataContract GenerateAuditSalesReport(AuditSalesReportParametersDataContract request);
        SsrsReportDataContract GenerateAutoRefillProgramReport(AutoRefillProgramReportParametersDataContract request);
        SsrsReportDataContract GenerateBalanceOwingListReport(BalanceOwingListReportParametersDataContract request);
        /// <summary>
        /// This report is generated from a request contract, but
        /// LoadCompoundPreparationSheetParameters takes no argument. Its contract therefore always
        /// starts from what the implementation builds, not from anything the caller passes.
        /// </summary>
        SsrsReportDataContract GenerateCompoundPreparationSheet(CompoundPreparationSheetReportParametersDataContract request);
        SsrsReportDataContract GenerateDetailedSalesReport(DetailedSalesReportParametersDataContract request);
        SsrsReportDataContract GenerateExpensivePrescriptionListReport(ExpensivePrescriptionListReportParametersDataContract request);
        SsrsReportDataContract GenerateFollowUpsReport(FollowUpsReportParametersDataContract request);
        SsrsReportDataContract GenerateGenericProductSubstitutionReport(GenericProductSubstitutionReportParametersDataContract request);
        SsrsReportDataContract GenerateIncidentsReport(IncidentsReportParametersDataContract request);
        SsrsReportDataContract GenerateInventoryHistoryReport(InventoryHistoryReportParametersDataContract request);
        SsrsReportDataContract GenerateInventoryReport(InventoryReportParametersDataContract request);
        /// <summary>
        /// Pairs with the parameterless LoadNotesReportParameters, so the request reaching this
        /// call can only carry what the caller sets after loading.
        /// </summary>
        SsrsReportDataContract GenerateNotesReport(NotesReportParametersDataContract request);
        SsrsReportDataContract GeneratePatientDistributionReport(PatientDistributionReportParametersDataContract request);
        SsrsReportDataContract GeneratePatientJustificationReport(PatientJustificationReportParametersDataContract request);
        SsrsReportDataContract GeneratePatientListBasedOnDispenseReport(PatientListBasedOnDispenseReportParametersDataContract request);
        SsrsReportDataContract GeneratePatientListReport(PatientListReportParametersDataContract request);
        /// <summary>
        /// Like the notes report, the meds check list pairs with a Load member that takes no
        /// request.
        /// </summary>
        SsrsReportDataContract GeneratePatientMedsCheckListReport(PatientMedsCheckListReportParametersDataContract request);
        SsrsReportDataContract GeneratePaymentSummaryReport(PaymentSummaryReportParametersDataContract request);
        SsrsReportDataContract GeneratePostdatedDispensesReport(PostdatedDispensesReportParametersDataContract request);
        SsrsReportDataContract GeneratePreAuthorizedRefillsProgramsStatusReport(PreAuthorizedRefillsProgramsStatusReportParametersDataContract request);
        SsrsReportDataContract GeneratePrescriberListReport(PrescriberListReportParametersDataContract request);
        SsrsReportDataContract GeneratePrescriptionListReport(PrescriptionListReportParametersDataContract request);
        SsrsReportDataContract GeneratePrescriptionWithoutDinListReport(PrescriptionWithoutDinListReportParametersDataContract request);
        /// <summary>
        /// The two unmanaged-inventory-pack members use contracts whose names start with Read and
        /// lack the ReportParameters suffix. The summary member takes the contract without Detailed
        /// in its name. The Load members below pair with them by the same types.
        /// </summary>
        SsrsReportDataContract GeneratePrescriptionsWithUnmanagedInventoryPackDetailed(ReadPrescriptionsWithUnmanagedInventoryPackDetailedDataContract request);
        SsrsReportDataContract GeneratePrescriptionsWithUnmanagedInventoryPackSummary(ReadPrescriptionsWithUnmanagedInventoryPackDataContract request);
        SsrsReportDataContract GeneratePricingPolicyVerificationListReport(PricingPolicyVerificationListReportParametersDataContract request);
        SsrsReportDataContract GenerateProductFileReport(ProductFileReportParametersDataContract request);
        SsrsReportDataContract GenerateProductStatisticalReport(ProductStatisticalReportParametersDataContract request);
        SsrsReportDataContract GenerateProductsVelocityReport(ProductsVelocityReportParametersDataContract request);
        SsrsReportDataContract GenerateProfessionalServicesReport(ProfessionalServicesReportParametersDataContract request);
        SsrsReportDataContract GenerateRejectedClaimsReport(RejectedClaimsReportParametersDataContract request);
        SsrsReportDataContract GenerateSalesComparativeStatisticsReport(SalesComparativeStatisticsReportParametersDataContract request);
        /// <summary>
        /// The pricing variant has its own
        /// SalesCountPerHourWithPricingReportParametersDataContract, so a contract loaded for the
        /// plain hourly report does not fit here.
        /// </summary>
        SsrsReportDataContract GenerateSalesCountPerHourReport(SalesCountPerHourReportParametersDataContract request);
        SsrsReportDataContract GenerateSalesCountPerHourWithPricingReport(SalesCountPerHourWithPricingReportParametersDataContract request);
        /// <summary>
        /// The plain and by-group sales reports take different contracts,
        /// SalesReportParametersDataContract and SalesReportByGroupParametersDataContract, and are
        /// not interchangeable.
        /// </summary>
        SsrsReportDataContract GenerateSalesReport(SalesReportParametersDataContract request);
        SsrsReportDataContract GenerateSalesReportByGroup(SalesReportByGroupParametersDataContract request);
        SsrsReportDataContract GenerateServiceStatisticalReport(ServiceStatisticalReportParametersDataContract request);
        SsrsReportDataContract GenerateSignOffReport(SignOffReportParametersDataContract request);
        SsrsReportDataContract GenerateTransactionHistoryReport(TransactionHistoryReportParametersDataContract request);
        SsrsReportDataContract GenerateTransferInOutStatisticalReport(TransferInOutStatisticalReportParametersDataContract request);
        SsrsReportDataContract GenerateTransfersStatisticalReport(TransfersStatisticalReportParametersDataContract request);
        SsrsReportDataContract GenerateTreatmentFidelityReport(TreatmentFidelityReportParametersDataContract request);
        /// <summary>
        /// Each Load member that takes a request returns a contract of exactly the request's type.
        /// Its result therefore fits the Generate member for the same report without conversion.
        /// </summary>
        AmbulatoryExpensivePrescriptionListReportParametersDataContract LoadAmbulatoryExpensivePrescriptionListReportParameters(AmbulatoryExpensivePrescriptionListReportParametersDataContract request);
        AuditSalesReportParametersDataContract LoadAuditSalesReportParameters(AuditSalesReportParametersDataContract request);
        AutoRefillProgramReportParametersDataContract LoadAutoRefillProgramReportParameters(AutoRefillProgramReportParametersDataContract request);
        BalanceOwingListReportParametersDataContract LoadBalanceOwingListReportParameters(BalanceOwingListReportParametersDataContract request);
        /// <summary>
        /// Takes no request, unlike most Load members. The returned contract is the type that
        /// GenerateCompoundPreparationSheet expects.
        /// </summary>
        CompoundPreparationSheetReportParametersDataContract LoadCompoundPreparationSheetParameters();
        DetailedSalesReportParametersDataContract LoadDetailedSalesReportParameters(DetailedSalesReportParametersDataContract request);
        ExpensivePrescriptionListReportParametersDataContract LoadExpensivePrescriptionListReportParameters(ExpensivePrescriptionListReportParametersDataContract request);
        FollowUpsReportParametersDataContract LoadFollowUpsReportParameters(FollowUpsReportParametersDataContract request);
        GenericProductSubstitutionReportParametersDataContract LoadGenericProductSubstitutionReportParameters(GenericProductSubstitutionReportParametersDataContract request);
        IncidentsReportParametersDataContract LoadIncidentsReportParameters(IncidentsReportParametersDataContract request);
        InventoryHistoryReportParametersDataContract LoadInventoryHistoryReportParameters(InventoryHistoryReportParametersDataContract request);
        InventoryReportParametersDataContract LoadInventoryReportParameters(InventoryReportParametersDataContract request);
        /// <summary>
        /// Parameterless, and its result is what GenerateNotesReport takes.
        /// </summary>
        NotesReportParametersDataContract LoadNotesReportParameters();
        PatientDistributionReportParametersDataContract LoadPatientDistributionReportParameters(PatientDistributionReportParametersDataContract request);
        PatientJustificationReportParametersDataContract LoadPatientJustificationReportParameters(PatientJustificationReportParametersDataContract request);
        /// <summary>
        /// The word order here, PatientListReportBasedOnDispense, differs from
        /// GeneratePatientListBasedOnDispenseReport. Both still share
        /// PatientListBasedOnDispenseReportParametersDataContract, so a search by that type finds
        /// the pair.
        /// </summary>
        PatientListBasedOnDispenseReportParametersDataContract LoadPatientListReportBasedOnDispenseParameters(PatientListBasedOnDispenseReportParametersDataContract request);
        PatientListReportParametersDataContract LoadPatientListReportParameters(PatientListReportParametersDataContract request);
        /// <summary>
        /// Parameterless, and its result is what GeneratePatientMedsCheckListReport takes.
        /// </summary>
        PatientMedsCheckListReportParametersDataContract LoadPatientMedsCheckListReportParameters();
        PaymentSummaryReportParametersDataContract LoadPaymentSummaryReportParameters(PaymentSummaryReportParametersDataContract request);
        PostdatedDispensesReportParametersDataContract LoadPostdatedDispensesReportParameters(PostdatedDispensesReportParametersDataContract request);
        PreAuthorizedRefillsProgramsStatusReportParametersDataContract LoadPreAuthorizedRefillsProgramsStatusReportParameters(PreAuthorizedRefillsProgramsStatusReportParametersDataContract request);
        PrescriberListReportParametersDataContract LoadPrescriberListReportParameters(PrescriberListReportParametersDataContract request);
        PrescriptionListReportParametersDataContract LoadPrescriptionListReportParameters(PrescriptionListReportParametersDataContract request);
        PrescriptionWithoutDinListReportParametersDataContract LoadPrescriptionWithoutDinListReportParameters(PrescriptionWithoutDinListReportParametersDataContract request);
        /// <summary>
        /// Returns the same Read... contract type it receives and pairs by type with
        /// GeneratePrescriptionsWithUnmanagedInventoryPackDetailed. The summary member on the next
        /// line pairs the same way with GeneratePrescriptionsWithUnmanagedInventoryPackSummary.
        /// </summary>
        ReadPrescriptionsWithUnmanagedInventoryPackDetailedDataContract LoadPrescriptionsWithUnmanagedInventoryPackDetailedParameters(ReadPrescriptionsWithUnmanagedInventoryPackDetailedDataContract request);
        ReadPrescriptionsWithUnmanagedInventoryPackDataContract LoadPrescriptionsWithUnmanagedInventoryPackSummaryParameters(ReadPrescriptionsWithUnmanagedInventoryPackDataContract request);
        PricingPolicyVerificationListReportParametersDataContract LoadPricingPolicyVerificationListReportParameters(PricingPolicyVerificationListReportParametersDataContract request);
        ProductFileReportParametersDataContract LoadProductFileReportParameters(ProductFileReportParametersDataContract request);
        ProductStatisticalReportParametersDataContract LoadProductStatisticalReportParameters(ProductStatisticalReportParametersDataContract request);
        ProductsVelocityReportParametersDataContract LoadProductsVelocityReportParameters(ProductsVelocityReportParametersDataContract request);
        ProfessionalServicesReportParametersDataContract LoadProfessionalServicesReportParameters(ProfessionalServicesReportParametersDataContract request);
        ProfitErrorsReportParametersDataContract LoadProfitErrorsReportParameters(ProfitErrorsReportParametersDataContract request);
        RejectedClaimsReportParametersDataContract LoadRejectedClaimsReportParameters(RejectedClaimsReportParametersDataContract request);
        /// <summary>
        /// The name reads LoadSaleComparativeStatistics, singular, while its Generate counterpart
        /// says Sales. Match the two by the shared
        /// SalesComparativeStatisticsReportParametersDataContract type.
        /// </summary>
        SalesComparativeStatisticsReportParametersDataContract LoadSaleComparativeStatisticsReportParameters(SalesComparativeStatisticsReportParametersDataContract request);
        SalesCountPerHourReportParametersDataContract LoadSalesCountPerHourReportParameters(SalesCountPerHourReportParametersDataContract request);
        SalesCountPerHourWithPricingReportParametersDataContract LoadSalesCountPerHourWithPricingReportParameters(SalesCountPerHourWithPricingReportParametersDataContract request);
        /// <summary>
        /// These two Load members are listed in the reverse order of their Generate counterparts.
        /// Each returns its own report's contract type, so the by-group and plain sales results
        /// must not be swapped.
        /// </summary>
        SalesReportByGroupParametersDataContract LoadSalesReportByGroupParameters(SalesReportByGroupParametersDataContract request);
        SalesReportParametersDataContract LoadSalesReportParameters(SalesReportParametersDataContract request);
        ServiceStatisticalReportParametersDataContract LoadServiceStatisticalReportParameters(ServiceStatisticalReportParametersDataContract request);
        SignOffReportParametersDataContract LoadSignOffReportParameters(SignOffReportParametersDataContract request);
        TransactionHistoryReportParametersDataContract LoadTransactionHistoryReportParameters(TransactionHistoryReportParametersDataContract request);
        TransferInOutStatisticalReportParametersDataContract LoadTransferInOutStatisticalReportParameters(TransferInOutStatisticalReportParametersDataContract request);
        TransfersStatisticalReportParametersDataContract LoadTransfersStatisticalReportParameters(TransfersStatisticalReportParametersDataContract request);
        TreatmentFidelityReportParametersDataContract LoadTreatmentFidelityReportParameters(TreatmentFidelityReportParametersDataContract request);
    }
}
