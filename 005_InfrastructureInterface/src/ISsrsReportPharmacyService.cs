/*
 * Declares the WCF service contract that clients use to request pharmacy reports, with operations
 * grouped by the parameters type they share. A Load operation returns a parameters contract, and a
 * Generate operation takes a parameters contract and returns Response<SsrsReportDataContract>.
 * Every payload travels wrapped in Request<T> going in and Response<T> coming back, so all reports
 * use the same envelope types. Nothing in the contract ties a Generate call to an earlier Load
 * call, because each operation is a separate request and response. The interface holds no state
 * and only shapes the messages.
 */
using System.ServiceModel;
using Infrastructure.DataContract.Error;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Ssrs;
using Infrastructure.DataContract.Common;

namespace Infrastructure.Interface
{
    /// <summary>
    /// ServiceContract turns the interface into a WCF contract, and each member marked
    /// OperationContract becomes an operation. An operation's name defaults to its method name, so
    /// renaming a method here changes the operation that clients address and breaks existing
    /// proxies. WCF also rejects two operations with the same name in one contract, so a method
    /// cannot be overloaded here unless each overload is given a distinct operation Name.
    /// </summary>
    [ServiceContract]
    [Binding(BindingAttribute.BindingType.CyvivexServiceBinding)]
    public interface ISsrsReportPharmacyService : IRequestResponseService
    {
        /// <summary>
        /// Each report has a Load and a Generate operation sharing one parameters contract. Load
        /// returns that contract filled with defaults, and the client edits it and sends it back to
        /// Generate. Adding a field to a parameters contract therefore affects both calls. Every
        /// operation declares ValidationJalsavanError as its fault, so clients can catch it as a typed
        /// fault rather than a generic one.
        /// </summary>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<SsrsReportDataContract> GeneratePatientListBasedOnDispenseReport(Request<PatientListBasedOnDispenseReportParametersDataContract> request);

        /// <summary>
        /// Here the Load name reads ReportBasedOnDispense, while its Generate partner reads
        /// BasedOnDispenseReport. The two operations pair by their shared
        /// PatientListBasedOnDispenseReportParametersDataContract type, not by name. To find both
        /// halves of a report, search by the contract type rather than by a name pattern.
        /// </summary>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<PatientListBasedOnDispenseReportParametersDataContract> LoadPatientListReportBasedOnDispenseParameters(Request<PatientListBasedOnDispenseReportParametersDataContract> request);

        /// <summary>
        /// The plain patient list takes its own PatientListReportParametersDataContract, which is a
        /// different type from the dispense-based list above. Editing that type changes only the
        /// messages of these two patient-list operations.
        /// </summary>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<SsrsReportDataContract> GeneratePatientListReport(Request<PatientListReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<PatientListReportParametersDataContract> LoadPatientListReportParameters(Request<PatientListReportParametersDataContract> request);

        /// <summary>
        /// Every Generate returns the same Response&lt;SsrsReportDataContract&gt; type whichever
        /// report it builds. A caller that receives a generated report therefore cannot tell from
        /// the type which report produced it, and must track which Generate operation it called.
        /// </summary>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<SsrsReportDataContract> GeneratePreAuthorizedRefillsProgramsStatusReport(Request<PreAuthorizedRefillsProgramsStatusReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<PreAuthorizedRefillsProgramsStatusReportParametersDataContract> LoadPreAuthorizedRefillsProgramsStatusReportParameters(Request<PreAuthorizedRefillsProgramsStatusReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<SsrsReportDataContract> GenerateAutoRefillProgramReport(Request<AutoRefillProgramReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<AutoRefillProgramReportParametersDataContract> LoadAutoRefillProgramReportParameters(Request<AutoRefillProgramReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<SsrsReportDataContract> GenerateBalanceOwingListReport(Request<BalanceOwingListReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<BalanceOwingListReportParametersDataContract> LoadBalanceOwingListReportParameters(Request<BalanceOwingListReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<SsrsReportDataContract> GeneratePatientMedsCheckListReport(Request<PatientMedsCheckListReportParametersDataContract> request);

        /// <summary>
        /// This Load takes Request&lt;EmptyDataContract&gt; rather than the parameters contract.
        /// Its request carries no PatientMedsCheckListReportParametersDataContract, so the caller
        /// cannot pass in a partly filled one for the service to start from. The Generate above
        /// still takes that parameters type.
        /// </summary>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<PatientMedsCheckListReportParametersDataContract> LoadPatientMedsCheckListReportParameters(Request<EmptyDataContract> empty);

        /// <summary>
        /// The two sales-per-hour reports are declared Load, Load, then Generate, Generate rather
        /// than as adjacent pairs. Each Load is matched to its Generate by type: the plain contract
        /// goes with GenerateSalesCountPerHourReport and the pricing contract goes with
        /// GenerateSalesCountPerHourWithPricingReport. Interface order plays no part in how WCF
        /// routes calls.
        /// </summary>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<SalesCountPerHourReportParametersDataContract> LoadSalesCountPerHourReportParameters(Request<SalesCountPerHourReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<SalesCountPerHourWithPricingReportParametersDataContract> LoadSalesCountPerHourWithPricingReportParameters(Request<SalesCountPerHourWithPricingReportParametersDataContract> request);

        /// <summary>
        /// Tracing one report: LoadSalesCountPerHourReportParameters takes and returns
        /// SalesCountPerHourReportParametersDataContract. The caller takes that value out of the
        /// Response, wraps it in a new Request&lt;SalesCountPerHourReportParametersDataContract&gt;
        /// and sends it here, receiving a Response&lt;SsrsReportDataContract&gt;.
        /// </summary>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<SsrsReportDataContract> GenerateSalesCountPerHourReport(Request<SalesCountPerHourReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<SsrsReportDataContract> GenerateSalesCountPerHourWithPricingReport(Request<SalesCountPerHourWithPricingReportParametersDataContract> request);

        /// <summary>
        /// Plain prescriptions and prescriptions without DIN use two distinct parameters types,
        /// PrescriptionListReportParametersDataContract and
        /// PrescriptionWithoutDinListReportParametersDataContract. A contract returned by one Load
        /// cannot be sent to the other report's Generate, because the request types differ.
        /// </summary>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<SsrsReportDataContract> GeneratePrescriptionListReport(Request<PrescriptionListReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<PrescriptionListReportParametersDataContract> LoadPrescriptionListReportParameters(Request<PrescriptionListReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<SsrsReportDataContract> GeneratePrescriptionWithoutDinListReport(Request<PrescriptionWithoutDinListReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<PrescriptionWithoutDinListReportParametersDataContract> LoadPrescriptionWithoutDinListReportParameters(Request<PrescriptionWithoutDinListReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<SsrsReportDataContract> GeneratePrescriberListReport(Request<PrescriberListReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<PrescriberListReportParametersDataContract> LoadPrescriberListReportParameters(Request<PrescriberListReportParametersDataContract> request);

        /// <summary>
        /// For inventory history the Load is declared before its Generate, which is the reverse of
        /// many pairs above. The order is cosmetic, since WCF dispatches each incoming message by
        /// its operation's action and not by the position of the member.
        /// </summary>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<InventoryHistoryReportParametersDataContract> LoadInventoryHistoryReportParameters(Request<InventoryHistoryReportParametersDataContract> request);

        /// <summary>
        /// This parameter is named reportDataContract, while its siblings use request. By default
        /// WCF uses the parameter name as the element name in the message body, so renaming it
        /// would change the wire format for clients built against this contract, even though the C#
        /// type stays the same.
        /// </summary>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<SsrsReportDataContract> GenerateInventoryHistoryReport(Request<InventoryHistoryReportParametersDataContract> reportDataContract);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<SalesReportParametersDataContract> LoadSalesReportParameters(Request<SalesReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<SsrsReportDataContract> GenerateSalesReport(Request<SalesReportParametersDataContract> request);

        /// <summary>
        /// This Load for the by-group sales report is declared apart from its Generate, which
        /// appears further down as GenerateSalesReportByGroup. Pairing them means matching
        /// SalesReportByGroupParametersDataContract across both declarations.
        /// </summary>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<SalesReportByGroupParametersDataContract> LoadSalesReportByGroupParameters(Request<SalesReportByGroupParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductFileReportParametersDataContract> LoadProductFileReportParameters(Request<ProductFileReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<SsrsReportDataContract> GenerateProductFileReport(Request<ProductFileReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductsVelocityReportParametersDataContract> LoadProductsVelocityReportParameters(Request<ProductsVelocityReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<SsrsReportDataContract> GenerateProductsVelocityReport(Request<ProductsVelocityReportParametersDataContract> request);

        /// <summary>
        /// The Generate name puts Report before ByGroup, while the Load name reads
        /// ReportByGroupParameters. Both operations carry SalesReportByGroupParametersDataContract,
        /// which is what links them.
        /// </summary>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<SsrsReportDataContract> GenerateSalesReportByGroup(Request<SalesReportByGroupParametersDataContract> request);

        /// <summary>
        /// Detailed sales takes DetailedSalesReportParametersDataContract, a type separate from the
        /// SalesReportParametersDataContract used by GenerateSalesReport. A field added for the
        /// detailed report is not added to the summary sales messages just because the report names
        /// are alike.
        /// </summary>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<DetailedSalesReportParametersDataContract> LoadDetailedSalesReportParameters(Request<DetailedSalesReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<SsrsReportDataContract> GenerateDetailedSalesReport(Request<DetailedSalesReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<TransactionHistoryReportParametersDataContract> LoadTransactionHistoryReportParameters(Request<TransactionHistoryReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<SsrsReportDataContract> GenerateTransactionHistoryReport(Request<TransactionHistoryReportParametersDataContract> request);

        /// <summary>
        /// The audit sales report follows the Load-then-Generate order, with
        /// AuditSalesReportParametersDataContract travelling in both directions.
        /// </summary>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<AuditSalesReportParametersDataContract> LoadAuditSalesReportParameters(Request<AuditSalesReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<SsrsReportDataContract> GenerateAuditSalesReport(Request<AuditSalesReportParametersDataContract> request);

        /// <summary>
        /// For inventory, Generate comes before Load. Either order works, because a client proxy
        /// calls each operation by name.
        /// </summary>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<SsrsReportDataContract> GenerateInventoryReport(Request<InventoryReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<InventoryReportParametersDataContract> LoadInventoryReportParameters(Request<InventoryReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<SsrsReportDataContract> GenerateTreatmentFidelityReport(Request<TreatmentFidelityReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<TreatmentFidelityReportParametersDataContract> LoadTreatmentFidelityReportParameters(Request<TreatmentFidelityReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<SsrsReportDataContract> GeneratePaymentSummaryReport(Request<PaymentSummaryReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<PaymentSummaryReportParametersDataContract> LoadPaymentSummaryReportParameters(Request<PaymentSummaryReportParametersDataContract> request);

        /// <summary>
        /// GenerateExpensivePrescriptionListReport takes
        /// ExpensivePrescriptionListReportParametersDataContract. The ambulatory variant further
        /// down takes its own AmbulatoryExpensivePrescriptionListReportParametersDataContract, so
        /// the two expensive-prescription reports accept different parameter types.
        /// </summary>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<SsrsReportDataContract> GenerateExpensivePrescriptionListReport(Request<ExpensivePrescriptionListReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<ExpensivePrescriptionListReportParametersDataContract> LoadExpensivePrescriptionListReportParameters(Request<ExpensivePrescriptionListReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<SsrsReportDataContract> GenerateProductStatisticalReport(Request<ProductStatisticalReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductStatisticalReportParametersDataContract> LoadProductStatisticalReportParameters(Request<ProductStatisticalReportParametersDataContract> request);

        /// <summary>
        /// LoadProfitErrorsReportParameters returns ProfitErrorsReportParametersDataContract and
        /// takes the same type in its request, following the Load shape used throughout the
        /// contract.
        /// </summary>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<ProfitErrorsReportParametersDataContract> LoadProfitErrorsReportParameters(Request<ProfitErrorsReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<SsrsReportDataContract> GeneratePatientJustificationReport(Request<PatientJustificationReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<PatientJustificationReportParametersDataContract> LoadPatientJustificationReportParameters(Request<PatientJustificationReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<SsrsReportDataContract> GenerateServiceStatisticalReport(Request<ServiceStatisticalReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<ServiceStatisticalReportParametersDataContract> LoadServiceStatisticalReportParameters(Request<ServiceStatisticalReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<SsrsReportDataContract> GenerateTransferInOutStatisticalReport(Request<TransferInOutStatisticalReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<TransferInOutStatisticalReportParametersDataContract> LoadTransferInOutStatisticalReportParameters(Request<TransferInOutStatisticalReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<PricingPolicyVerificationListReportParametersDataContract> LoadPricingPolicyVerificationListReportParameters(Request<PricingPolicyVerificationListReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<SsrsReportDataContract> GeneratePricingPolicyVerificationListReport(Request<PricingPolicyVerificationListReportParametersDataContract> request);

        /// <summary>
        /// Like the meds-check Load, the compound preparation sheet's Load takes
        /// Request&lt;EmptyDataContract&gt;. A client therefore obtains a
        /// CompoundPreparationSheetReportParametersDataContract only from this response before it
        /// calls GenerateCompoundPreparationSheet. That Generate name also drops the Report suffix.
        /// </summary>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<CompoundPreparationSheetReportParametersDataContract> LoadCompoundPreparationSheetParameters(Request<EmptyDataContract> empty);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<SsrsReportDataContract> GenerateCompoundPreparationSheet(Request<CompoundPreparationSheetReportParametersDataContract> request);

        /// <summary>
        /// The notes report also takes an empty request for its Load. That makes three Load
        /// operations in this contract whose request cannot carry the parameters type: meds check,
        /// compound preparation sheet and notes.
        /// </summary>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<NotesReportParametersDataContract> LoadNotesReportParameters(Request<EmptyDataContract> empty);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<SsrsReportDataContract> GenerateNotesReport(Request<NotesReportParametersDataContract> request);

        /// <summary>
        /// Patient distribution follows the pattern with Generate first. Both operations carry
        /// PatientDistributionReportParametersDataContract.
        /// </summary>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<SsrsReportDataContract> GeneratePatientDistributionReport(Request<PatientDistributionReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<PatientDistributionReportParametersDataContract> LoadPatientDistributionReportParameters(Request<PatientDistributionReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<SsrsReportDataContract> GenerateRejectedClaimsReport(Request<RejectedClaimsReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<RejectedClaimsReportParametersDataContract> LoadRejectedClaimsReportParameters(Request<RejectedClaimsReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<SignOffReportParametersDataContract> LoadSignOffReportParameters(Request<SignOffReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<SsrsReportDataContract> GenerateSignOffReport(Request<SignOffReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<TransfersStatisticalReportParametersDataContract> LoadTransfersStatisticalReportParameters(Request<TransfersStatisticalReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<SsrsReportDataContract> GenerateTransfersStatisticalReport(Request<TransfersStatisticalReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<ProfessionalServicesReportParametersDataContract> LoadProfessionalServicesReportParameters(Request<ProfessionalServicesReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<SsrsReportDataContract> GenerateProfessionalServicesReport(Request<ProfessionalServicesReportParametersDataContract> request);

        /// <summary>
        /// The Load name says Sale while the Generate name and the contract type say Sales. Client
        /// proxies must match operation names exactly, so correcting the spelling here is a rename
        /// that breaks existing clients.
        /// </summary>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<SalesComparativeStatisticsReportParametersDataContract> LoadSaleComparativeStatisticsReportParameters(Request<SalesComparativeStatisticsReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<SsrsReportDataContract> GenerateSalesComparativeStatisticsReport(Request<SalesComparativeStatisticsReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<IncidentsReportParametersDataContract> LoadIncidentsReportParameters(Request<IncidentsReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<SsrsReportDataContract> GenerateIncidentsReport(Request<IncidentsReportParametersDataContract> request);

        /// <summary>
        /// Generic product substitution pairs through
        /// GenericProductSubstitutionReportParametersDataContract. As with every operation here,
        /// the declared fault lets a client catch a typed fault carrying that error contract.
        /// </summary>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<GenericProductSubstitutionReportParametersDataContract> LoadGenericProductSubstitutionReportParameters(Request<GenericProductSubstitutionReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<SsrsReportDataContract> GenerateGenericProductSubstitutionReport(Request<GenericProductSubstitutionReportParametersDataContract> request);

        /// <summary>
        /// Postdated dispenses takes and returns PostdatedDispensesReportParametersDataContract on
        /// Load, and Generate takes the same type.
        /// </summary>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<PostdatedDispensesReportParametersDataContract> LoadPostdatedDispensesReportParameters(Request<PostdatedDispensesReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<SsrsReportDataContract> GeneratePostdatedDispensesReport(Request<PostdatedDispensesReportParametersDataContract> request);

        /// <summary>
        /// The unmanaged inventory pack reports name their contract type with a Read prefix and a
        /// DataContract suffix instead of ReportParametersDataContract. The operations end in
        /// Summary or Detailed rather than Report. This summary pair carries
        /// ReadPrescriptionsWithUnmanagedInventoryPackDataContract in both directions.
        /// </summary>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<ReadPrescriptionsWithUnmanagedInventoryPackDataContract> LoadPrescriptionsWithUnmanagedInventoryPackSummaryParameters(Request<ReadPrescriptionsWithUnmanagedInventoryPackDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<SsrsReportDataContract> GeneratePrescriptionsWithUnmanagedInventoryPackSummary(Request<ReadPrescriptionsWithUnmanagedInventoryPackDataContract> request);

        /// <summary>
        /// The detailed variant uses a separate
        /// ReadPrescriptionsWithUnmanagedInventoryPackDetailedDataContract. A parameters value
        /// loaded for the summary cannot be sent to
        /// GeneratePrescriptionsWithUnmanagedInventoryPackDetailed, because its request expects the
        /// detailed type.
        /// </summary>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<ReadPrescriptionsWithUnmanagedInventoryPackDetailedDataContract> LoadPrescriptionsWithUnmanagedInventoryPackDetailedParameters(Request<ReadPrescriptionsWithUnmanagedInventoryPackDetailedDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<SsrsReportDataContract> GeneratePrescriptionsWithUnmanagedInventoryPackDetailed(Request<ReadPrescriptionsWithUnmanagedInventoryPackDetailedDataContract> request);

        /// <summary>
        /// The ambulatory expensive-prescription pair is independent of the non-ambulatory
        /// expensive-prescription operations declared earlier, and each pair has its own parameters
        /// type.
        /// </summary>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<AmbulatoryExpensivePrescriptionListReportParametersDataContract> LoadAmbulatoryExpensivePrescriptionListReportParameters(Request<AmbulatoryExpensivePrescriptionListReportParametersDataContract> request);

        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<SsrsReportDataContract> GenerateAmbulatoryExpensivePrescriptionListReport(Request<AmbulatoryExpensivePrescriptionListReportParametersDataContract> request);

        /// <summary>
        /// Follow-ups is the last pair. New reports added here need both operations, each marked
        /// with OperationContract and the ValidationJalsavanError fault, to stay consistent with the
        /// rest.
        /// </summary>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<FollowUpsReportParametersDataContract> LoadFollowUpsReportParameters(Request<FollowUpsReportParametersDataContract> request);

        /// <summary>
        /// GenerateFollowUpsReport, like every Generate, returns
        /// Response&lt;SsrsReportDataContract&gt;. A report added after it that returns the same
        /// type can be consumed the same way callers already handle generated reports.
        /// </summary>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<SsrsReportDataContract> GenerateFollowUpsReport(Request<FollowUpsReportParametersDataContract> request);
    }
}
