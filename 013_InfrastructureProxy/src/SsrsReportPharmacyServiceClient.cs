/*
 * Acts as the client-side proxy for a pharmacy report service. Each Generate and Load method hands
 * one typed request to the matching operation on the inherited Channel through the inherited
 * Execute helper, and returns whatever that helper produces. Generate methods wrap a
 * report-specific parameters contract and always answer with an SsrsReportDataContract. Load
 * methods answer with a parameters contract of the same type the Generate methods accept, so a
 * loaded contract can be wrapped in a new Request and sent on without conversion. No state is held
 * here: the channel, the call manager factory, the credential provider and the endpoint all live
 * in the base class.
 */
using Infrastructure.Common.Interfaces;
using Infrastructure.Common.Service;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Ssrs;
using Infrastructure.Interface;
using System;
using System.ServiceModel;

namespace Infrastructure.Proxy
{
    /// <summary>
    /// The class is internal, so code outside this assembly can only use it through the interfaces
    /// it implements. It adds no fields of its own, and every operation is a one-line pass-through
    /// to the inherited Execute.
    /// </summary>
    internal class SsrsReportPharmacyServiceClient : CredentialChannel<ISsrsReportPharmacyServiceClientChannel>, IEndPointAddress, ISsrsReportPharmacyService, IRequestResponseService
    {
        /// <summary>
        /// Both arguments go straight to the base constructor. Taking a Func instead of an
        /// IServiceCallManager instance leaves it to the base class to decide when, and how often,
        /// a call manager is obtained.
        /// </summary>
        public SsrsReportPharmacyServiceClient(Func<IServiceCallManager> serviceCallManagerFactory, IServiceCredentialProvider serviceCredential) : base(serviceCallManagerFactory, serviceCredential)
        {
        }

        #region IEndPointAddress Members

        /// <summary>
        /// Implements IEndPointAddress by exposing the address of the inherited Endpoint, so
        /// callers holding only that interface can read or redirect where the operations below are
        /// sent.
        /// </summary>
        public EndpointAddress EndPointAddress
        {
            get
            {
                // Reads the address from the inherited Endpoint each time instead of from a cached
                // copy, so it reflects whatever was last assigned there, by this setter or
                // elsewhere.
                return Endpoint.Address;
            }
            set
            {
                // Writes straight through to the inherited Endpoint; this class keeps no copy of
                // its own that could drift out of step with the base.
                this.Endpoint.Address = value;
            }
        }

        #endregion

        /// <summary>
        /// Passes the channel operation as a method group together with the request. The explicit
        /// type arguments fix the delegate as taking this Request type and returning this Response
        /// type, so a channel operation with a different signature fails at compile time. Channel
        /// is read when the delegate is built, before Execute runs, so the call binds to whichever
        /// channel instance the base exposes at that moment. The contract this request wraps is
        /// also what LoadAmbulatoryExpensivePrescriptionListReportParameters returns.
        /// </summary>
        public Response<SsrsReportDataContract> GenerateAmbulatoryExpensivePrescriptionListReport(Request<AmbulatoryExpensivePrescriptionListReportParametersDataContract> request)
        {
            return Execute<Request<AmbulatoryExpensivePrescriptionListReportParametersDataContract>, Response<SsrsReportDataContract>>(Channel.GenerateAmbulatoryExpensivePrescriptionListReport, request);
        }

        public Response<SsrsReportDataContract> GenerateAuditSalesReport(Request<AuditSalesReportParametersDataContract> request)
        {
            // The same request shape is accepted by LoadAuditSalesReportParameters, which returns
            // an AuditSalesReportParametersDataContract that can be wrapped again for this call.
            return Execute<Request<AuditSalesReportParametersDataContract>, Response<SsrsReportDataContract>>(Channel.GenerateAuditSalesReport, request);
        }

        public Response<SsrsReportDataContract> GenerateAutoRefillProgramReport(Request<AutoRefillProgramReportParametersDataContract> request)
        {
            // Takes the AutoRefillProgram parameters contract.
            // LoadAutoRefillProgramReportParameters is the operation that takes and returns that
            // same type.
            return Execute<Request<AutoRefillProgramReportParametersDataContract>, Response<SsrsReportDataContract>>(Channel.GenerateAutoRefillProgramReport, request);
        }

        public Response<SsrsReportDataContract> GenerateBalanceOwingListReport(Request<BalanceOwingListReportParametersDataContract> request)
        {
            // Shares its parameters type with LoadBalanceOwingListReportParameters. Only the
            // response differs: report data here, parameters there.
            return Execute<Request<BalanceOwingListReportParametersDataContract>, Response<SsrsReportDataContract>>(Channel.GenerateBalanceOwingListReport, request);
        }

        public Response<SsrsReportDataContract> GenerateCompoundPreparationSheet(Request<CompoundPreparationSheetReportParametersDataContract> request)
        {
            // The parameters type here is the one LoadCompoundPreparationSheetParameters returns.
            // That loader takes only an EmptyDataContract request, so a parameters object can be
            // obtained before any report values are known. Note the loader's name has no "Report"
            // in it, unlike most of its neighbours.
            return Execute<Request<CompoundPreparationSheetReportParametersDataContract>, Response<SsrsReportDataContract>>(Channel.GenerateCompoundPreparationSheet, request);
        }

        public Response<SsrsReportDataContract> GenerateDetailedSalesReport(Request<DetailedSalesReportParametersDataContract> request)
        {
            // Its parameters contract round-trips through LoadDetailedSalesReportParameters, which
            // takes and returns DetailedSalesReportParametersDataContract.
            return Execute<Request<DetailedSalesReportParametersDataContract>, Response<SsrsReportDataContract>>(Channel.GenerateDetailedSalesReport, request);
        }

        public Response<SsrsReportDataContract> GenerateExpensivePrescriptionListReport(Request<ExpensivePrescriptionListReportParametersDataContract> request)
        {
            // Uses ExpensivePrescriptionListReportParametersDataContract. This is a different type
            // from the Ambulatory variant above, so the two reports' parameters are not
            // interchangeable.
            return Execute<Request<ExpensivePrescriptionListReportParametersDataContract>, Response<SsrsReportDataContract>>(Channel.GenerateExpensivePrescriptionListReport, request);
        }

        public Response<SsrsReportDataContract> GenerateFollowUpsReport(Request<FollowUpsReportParametersDataContract> request)
        {
            // Forwards FollowUps parameters. The contract type matches the one
            // LoadFollowUpsReportParameters both accepts and returns.
            return Execute<Request<FollowUpsReportParametersDataContract>, Response<SsrsReportDataContract>>(Channel.GenerateFollowUpsReport, request);
        }

        public Response<SsrsReportDataContract> GenerateGenericProductSubstitutionReport(Request<GenericProductSubstitutionReportParametersDataContract> request)
        {
            // Report generation for generic product substitution. Its request contract is the same
            // type LoadGenericProductSubstitutionReportParameters echoes back.
            return Execute<Request<GenericProductSubstitutionReportParametersDataContract>, Response<SsrsReportDataContract>>(Channel.GenerateGenericProductSubstitutionReport, request);
        }

        public Response<SsrsReportDataContract> GenerateIncidentsReport(Request<IncidentsReportParametersDataContract> request)
        {
            // Like the other Generate methods, the response type is fixed to
            // SsrsReportDataContract whatever report is requested; only the parameters contract
            // varies.
            return Execute<Request<IncidentsReportParametersDataContract>, Response<SsrsReportDataContract>>(Channel.GenerateIncidentsReport, request);
        }

        public Response<SsrsReportDataContract> GenerateInventoryHistoryReport(Request<InventoryHistoryReportParametersDataContract> request)
        {
            // InventoryHistory and Inventory (next) use separate parameters contracts, each paired
            // with its own Load method.
            return Execute<Request<InventoryHistoryReportParametersDataContract>, Response<SsrsReportDataContract>>(Channel.GenerateInventoryHistoryReport, request);
        }

        public Response<SsrsReportDataContract> GenerateInventoryReport(Request<InventoryReportParametersDataContract> request)
        {
            // Uses InventoryReportParametersDataContract, which is the return type of
            // LoadInventoryReportParameters.
            return Execute<Request<InventoryReportParametersDataContract>, Response<SsrsReportDataContract>>(Channel.GenerateInventoryReport, request);
        }

        public Response<SsrsReportDataContract> GenerateNotesReport(Request<NotesReportParametersDataContract> request)
        {
            // Its parameters type comes back from LoadNotesReportParameters. That loader takes an
            // EmptyDataContract request, so, unlike most pairs, the loader's request type differs
            // from this method's.
            return Execute<Request<NotesReportParametersDataContract>, Response<SsrsReportDataContract>>(Channel.GenerateNotesReport, request);
        }

        public Response<SsrsReportDataContract> GeneratePatientDistributionReport(Request<PatientDistributionReportParametersDataContract> request)
        {
            // Sends PatientDistribution parameters. LoadPatientDistributionReportParameters
            // accepts and returns that same contract.
            return Execute<Request<PatientDistributionReportParametersDataContract>, Response<SsrsReportDataContract>>(Channel.GeneratePatientDistributionReport, request);
        }

        public Response<SsrsReportDataContract> GeneratePatientJustificationReport(Request<PatientJustificationReportParametersDataContract> request)
        {
            // Paired by type with LoadPatientJustificationReportParameters.
            return Execute<Request<PatientJustificationReportParametersDataContract>, Response<SsrsReportDataContract>>(Channel.GeneratePatientJustificationReport, request);
        }

        public Response<SsrsReportDataContract> GeneratePatientListBasedOnDispenseReport(Request<PatientListBasedOnDispenseReportParametersDataContract> request)
        {
            // The matching loader is named LoadPatientListReportBasedOnDispenseParameters, with
            // "Report" in a different position than here; both use
            // PatientListBasedOnDispenseReportParametersDataContract.
            return Execute<Request<PatientListBasedOnDispenseReportParametersDataContract>, Response<SsrsReportDataContract>>(Channel.GeneratePatientListBasedOnDispenseReport, request);
        }

        public Response<SsrsReportDataContract> GeneratePatientListReport(Request<PatientListReportParametersDataContract> request)
        {
            // Uses PatientListReportParametersDataContract, a separate type from the
            // dispense-based patient list above.
            return Execute<Request<PatientListReportParametersDataContract>, Response<SsrsReportDataContract>>(Channel.GeneratePatientListReport, request);
        }

        public Response<SsrsReportDataContract> GeneratePatientMedsCheckListReport(Request<PatientMedsCheckListReportParametersDataContract> request)
        {
            // Its parameters come from LoadPatientMedsCheckListReportParameters, which, like the
            // Notes and CompoundPreparationSheet loaders, takes an EmptyDataContract request.
            return Execute<Request<PatientMedsCheckListReportParametersDataContract>, Response<SsrsReportDataContract>>(Channel.GeneratePatientMedsCheckListReport, request);
        }

        public Response<SsrsReportDataContract> GeneratePaymentSummaryReport(Request<PaymentSummaryReportParametersDataContract> request)
        {
            // PaymentSummary parameters pass through unchanged to the channel operation of the
            // same name.
            return Execute<Request<PaymentSummaryReportParametersDataContract>, Response<SsrsReportDataContract>>(Channel.GeneratePaymentSummaryReport, request);
        }

        public Response<SsrsReportDataContract> GeneratePostdatedDispensesReport(Request<PostdatedDispensesReportParametersDataContract> request)
        {
            // Paired by type with LoadPostdatedDispensesReportParameters.
            return Execute<Request<PostdatedDispensesReportParametersDataContract>, Response<SsrsReportDataContract>>(Channel.GeneratePostdatedDispensesReport, request);
        }

        public Response<SsrsReportDataContract> GeneratePreAuthorizedRefillsProgramsStatusReport(Request<PreAuthorizedRefillsProgramsStatusReportParametersDataContract> request)
        {
            // Uses PreAuthorizedRefillsProgramsStatusReportParametersDataContract, a different
            // type from the AutoRefillProgram report's contract.
            return Execute<Request<PreAuthorizedRefillsProgramsStatusReportParametersDataContract>, Response<SsrsReportDataContract>>(Channel.GeneratePreAuthorizedRefillsProgramsStatusReport, request);
        }

        public Response<SsrsReportDataContract> GeneratePrescriberListReport(Request<PrescriberListReportParametersDataContract> request)
        {
            // The request wraps the same contract type that LoadPrescriberListReportParameters
            // returns.
            return Execute<Request<PrescriberListReportParametersDataContract>, Response<SsrsReportDataContract>>(Channel.GeneratePrescriberListReport, request);
        }

        public Response<SsrsReportDataContract> GeneratePrescriptionListReport(Request<PrescriptionListReportParametersDataContract> request)
        {
            // PrescriptionList parameters. This type is separate from both the Expensive and the
            // WithoutDin prescription list contracts.
            return Execute<Request<PrescriptionListReportParametersDataContract>, Response<SsrsReportDataContract>>(Channel.GeneratePrescriptionListReport, request);
        }

        public Response<SsrsReportDataContract> GeneratePrescriptionWithoutDinListReport(Request<PrescriptionWithoutDinListReportParametersDataContract> request)
        {
            // Paired by type with LoadPrescriptionWithoutDinListReportParameters.
            return Execute<Request<PrescriptionWithoutDinListReportParametersDataContract>, Response<SsrsReportDataContract>>(Channel.GeneratePrescriptionWithoutDinListReport, request);
        }

        public Response<SsrsReportDataContract> GeneratePrescriptionsWithUnmanagedInventoryPackDetailed(Request<ReadPrescriptionsWithUnmanagedInventoryPackDetailedDataContract> request)
        {
            // The request type follows a Read...DataContract name rather than the
            // ...ReportParametersDataContract pattern. It is the Detailed contract, distinct from
            // the one the Summary variant below takes.
            return Execute<Request<ReadPrescriptionsWithUnmanagedInventoryPackDetailedDataContract>, Response<SsrsReportDataContract>>(Channel.GeneratePrescriptionsWithUnmanagedInventoryPackDetailed, request);
        }

        public Response<SsrsReportDataContract> GeneratePrescriptionsWithUnmanagedInventoryPackSummary(Request<ReadPrescriptionsWithUnmanagedInventoryPackDataContract> request)
        {
            // Takes ReadPrescriptionsWithUnmanagedInventoryPackDataContract, the type without
            // "Detailed". LoadPrescriptionsWithUnmanagedInventoryPackSummaryParameters returns
            // that same type.
            return Execute<Request<ReadPrescriptionsWithUnmanagedInventoryPackDataContract>, Response<SsrsReportDataContract>>(Channel.GeneratePrescriptionsWithUnmanagedInventoryPackSummary, request);
        }

        public Response<SsrsReportDataContract> GeneratePricingPolicyVerificationListReport(Request<PricingPolicyVerificationListReportParametersDataContract> request)
        {
            // Paired by type with LoadPricingPolicyVerificationListReportParameters.
            return Execute<Request<PricingPolicyVerificationListReportParametersDataContract>, Response<SsrsReportDataContract>>(Channel.GeneratePricingPolicyVerificationListReport, request);
        }

        public Response<SsrsReportDataContract> GenerateProductFileReport(Request<ProductFileReportParametersDataContract> request)
        {
            // ProductFile parameters are forwarded unchanged. Any defaults or validation would
            // come from the channel side or from Execute, not from this method.
            return Execute<Request<ProductFileReportParametersDataContract>, Response<SsrsReportDataContract>>(Channel.GenerateProductFileReport, request);
        }

        public Response<SsrsReportDataContract> GenerateProductStatisticalReport(Request<ProductStatisticalReportParametersDataContract> request)
        {
            // Uses ProductStatisticalReportParametersDataContract, separate from the
            // ServiceStatistical and transfer statistical contracts further down.
            return Execute<Request<ProductStatisticalReportParametersDataContract>, Response<SsrsReportDataContract>>(Channel.GenerateProductStatisticalReport, request);
        }

        public Response<SsrsReportDataContract> GenerateProductsVelocityReport(Request<ProductsVelocityReportParametersDataContract> request)
        {
            // Paired by type with LoadProductsVelocityReportParameters.
            return Execute<Request<ProductsVelocityReportParametersDataContract>, Response<SsrsReportDataContract>>(Channel.GenerateProductsVelocityReport, request);
        }

        public Response<SsrsReportDataContract> GenerateProfessionalServicesReport(Request<ProfessionalServicesReportParametersDataContract> request)
        {
            // The request contract is the one LoadProfessionalServicesReportParameters both takes
            // and returns.
            return Execute<Request<ProfessionalServicesReportParametersDataContract>, Response<SsrsReportDataContract>>(Channel.GenerateProfessionalServicesReport, request);
        }

        public Response<SsrsReportDataContract> GenerateRejectedClaimsReport(Request<RejectedClaimsReportParametersDataContract> request)
        {
            // Paired by type with LoadRejectedClaimsReportParameters.
            return Execute<Request<RejectedClaimsReportParametersDataContract>, Response<SsrsReportDataContract>>(Channel.GenerateRejectedClaimsReport, request);
        }

        public Response<SsrsReportDataContract> GenerateSalesComparativeStatisticsReport(Request<SalesComparativeStatisticsReportParametersDataContract> request)
        {
            // Its loader is spelled LoadSaleComparativeStatisticsReportParameters, with "Sale",
            // while the contract type and this method use "Sales".
            return Execute<Request<SalesComparativeStatisticsReportParametersDataContract>, Response<SsrsReportDataContract>>(Channel.GenerateSalesComparativeStatisticsReport, request);
        }

        public Response<SsrsReportDataContract> GenerateSalesCountPerHourReport(Request<SalesCountPerHourReportParametersDataContract> request)
        {
            // SalesCountPerHour and its WithPricing variant (next) take separate contracts, so
            // parameters loaded for one cannot be passed to the other.
            return Execute<Request<SalesCountPerHourReportParametersDataContract>, Response<SsrsReportDataContract>>(Channel.GenerateSalesCountPerHourReport, request);
        }

        public Response<SsrsReportDataContract> GenerateSalesCountPerHourWithPricingReport(Request<SalesCountPerHourWithPricingReportParametersDataContract> request)
        {
            // Paired by type with LoadSalesCountPerHourWithPricingReportParameters.
            return Execute<Request<SalesCountPerHourWithPricingReportParametersDataContract>, Response<SsrsReportDataContract>>(Channel.GenerateSalesCountPerHourWithPricingReport, request);
        }

        public Response<SsrsReportDataContract> GenerateSalesReport(Request<SalesReportParametersDataContract> request)
        {
            // Plain sales report. Its contract differs from the Detailed, Audit, ByGroup and
            // Comparative sales contracts.
            return Execute<Request<SalesReportParametersDataContract>, Response<SsrsReportDataContract>>(Channel.GenerateSalesReport, request);
        }

        public Response<SsrsReportDataContract> GenerateSalesReportByGroup(Request<SalesReportByGroupParametersDataContract> request)
        {
            // Uses SalesReportByGroupParametersDataContract; the matching loader is
            // LoadSalesReportByGroupParameters.
            return Execute<Request<SalesReportByGroupParametersDataContract>, Response<SsrsReportDataContract>>(Channel.GenerateSalesReportByGroup, request);
        }

        public Response<SsrsReportDataContract> GenerateServiceStatisticalReport(Request<ServiceStatisticalReportParametersDataContract> request)
        {
            // Paired by type with LoadServiceStatisticalReportParameters.
            return Execute<Request<ServiceStatisticalReportParametersDataContract>, Response<SsrsReportDataContract>>(Channel.GenerateServiceStatisticalReport, request);
        }

        public Response<SsrsReportDataContract> GenerateSignOffReport(Request<SignOffReportParametersDataContract> request)
        {
            // SignOff parameters are forwarded unchanged to the channel operation of the same
            // name.
            return Execute<Request<SignOffReportParametersDataContract>, Response<SsrsReportDataContract>>(Channel.GenerateSignOffReport, request);
        }

        public Response<SsrsReportDataContract> GenerateTransactionHistoryReport(Request<TransactionHistoryReportParametersDataContract> request)
        {
            // Paired by type with LoadTransactionHistoryReportParameters.
            return Execute<Request<TransactionHistoryReportParametersDataContract>, Response<SsrsReportDataContract>>(Channel.GenerateTransactionHistoryReport, request);
        }

        public Response<SsrsReportDataContract> GenerateTransferInOutStatisticalReport(Request<TransferInOutStatisticalReportParametersDataContract> request)
        {
            // TransferInOut and TransfersStatistical (next) are separate operations with separate
            // contracts.
            return Execute<Request<TransferInOutStatisticalReportParametersDataContract>, Response<SsrsReportDataContract>>(Channel.GenerateTransferInOutStatisticalReport, request);
        }

        public Response<SsrsReportDataContract> GenerateTransfersStatisticalReport(Request<TransfersStatisticalReportParametersDataContract> request)
        {
            // Paired by type with LoadTransfersStatisticalReportParameters.
            return Execute<Request<TransfersStatisticalReportParametersDataContract>, Response<SsrsReportDataContract>>(Channel.GenerateTransfersStatisticalReport, request);
        }

        public Response<SsrsReportDataContract> GenerateTreatmentFidelityReport(Request<TreatmentFidelityReportParametersDataContract> request)
        {
            // Last of the Generate family. Like the rest, it returns Execute's result without
            // looking at it, so any success or error information is whatever Execute places in the
            // Response.
            return Execute<Request<TreatmentFidelityReportParametersDataContract>, Response<SsrsReportDataContract>>(Channel.GenerateTreatmentFidelityReport, request);
        }

        public Response<AmbulatoryExpensivePrescriptionListReportParametersDataContract> LoadAmbulatoryExpensivePrescriptionListReportParameters(Request<AmbulatoryExpensivePrescriptionListReportParametersDataContract> request)
        {
            // From here on are the Load operations. Each returns a Response wrapping a parameters
            // contract, and for most of them the request wraps that same type. This one sends and
            // receives AmbulatoryExpensivePrescriptionListReportParametersDataContract.
            return Execute<Request<AmbulatoryExpensivePrescriptionListReportParametersDataContract>, Response<AmbulatoryExpensivePrescriptionListReportParametersDataContract>>(Channel.LoadAmbulatoryExpensivePrescriptionListReportParameters, request);
        }

        public Response<AuditSalesReportParametersDataContract> LoadAuditSalesReportParameters(Request<AuditSalesReportParametersDataContract> request)
        {
            // Request and response wrap the same AuditSalesReportParametersDataContract type. The
            // returned contract is what GenerateAuditSalesReport accepts.
            return Execute<Request<AuditSalesReportParametersDataContract>, Response<AuditSalesReportParametersDataContract>>(Channel.LoadAuditSalesReportParameters, request);
        }

        public Response<AutoRefillProgramReportParametersDataContract> LoadAutoRefillProgramReportParameters(Request<AutoRefillProgramReportParametersDataContract> request)
        {
            // Returns the parameters type that GenerateAutoRefillProgramReport consumes.
            return Execute<Request<AutoRefillProgramReportParametersDataContract>, Response<AutoRefillProgramReportParametersDataContract>>(Channel.LoadAutoRefillProgramReportParameters, request);
        }

        public Response<BalanceOwingListReportParametersDataContract> LoadBalanceOwingListReportParameters(Request<BalanceOwingListReportParametersDataContract> request)
        {
            // Same type in and out; the result feeds GenerateBalanceOwingListReport.
            return Execute<Request<BalanceOwingListReportParametersDataContract>, Response<BalanceOwingListReportParametersDataContract>>(Channel.LoadBalanceOwingListReportParameters, request);
        }

        public Response<CompoundPreparationSheetReportParametersDataContract> LoadCompoundPreparationSheetParameters(Request<EmptyDataContract> request)
        {
            // One of the loaders whose request is EmptyDataContract rather than the parameters
            // type, so the caller supplies no parameter values. The returned contract is what
            // GenerateCompoundPreparationSheet takes.
            return Execute<Request<EmptyDataContract>, Response<CompoundPreparationSheetReportParametersDataContract>>(Channel.LoadCompoundPreparationSheetParameters, request);
        }

        public Response<DetailedSalesReportParametersDataContract> LoadDetailedSalesReportParameters(Request<DetailedSalesReportParametersDataContract> request)
        {
            // Same type in and out; the result feeds GenerateDetailedSalesReport.
            return Execute<Request<DetailedSalesReportParametersDataContract>, Response<DetailedSalesReportParametersDataContract>>(Channel.LoadDetailedSalesReportParameters, request);
        }

        public Response<ExpensivePrescriptionListReportParametersDataContract> LoadExpensivePrescriptionListReportParameters(Request<ExpensivePrescriptionListReportParametersDataContract> request)
        {
            // Returns ExpensivePrescriptionListReportParametersDataContract, not the Ambulatory
            // variant loaded above.
            return Execute<Request<ExpensivePrescriptionListReportParametersDataContract>, Response<ExpensivePrescriptionListReportParametersDataContract>>(Channel.LoadExpensivePrescriptionListReportParameters, request);
        }

        public Response<FollowUpsReportParametersDataContract> LoadFollowUpsReportParameters(Request<FollowUpsReportParametersDataContract> request)
        {
            // Same type in and out; the result feeds GenerateFollowUpsReport.
            return Execute<Request<FollowUpsReportParametersDataContract>, Response<FollowUpsReportParametersDataContract>>(Channel.LoadFollowUpsReportParameters, request);
        }

        public Response<GenericProductSubstitutionReportParametersDataContract> LoadGenericProductSubstitutionReportParameters(Request<GenericProductSubstitutionReportParametersDataContract> request)
        {
            // Same type in and out; the result feeds GenerateGenericProductSubstitutionReport.
            return Execute<Request<GenericProductSubstitutionReportParametersDataContract>, Response<GenericProductSubstitutionReportParametersDataContract>>(Channel.LoadGenericProductSubstitutionReportParameters, request);
        }

        public Response<IncidentsReportParametersDataContract> LoadIncidentsReportParameters(Request<IncidentsReportParametersDataContract> request)
        {
            // Same type in and out; the result feeds GenerateIncidentsReport.
            return Execute<Request<IncidentsReportParametersDataContract>, Response<IncidentsReportParametersDataContract>>(Channel.LoadIncidentsReportParameters, request);
        }

        public Response<InventoryHistoryReportParametersDataContract> LoadInventoryHistoryReportParameters(Request<InventoryHistoryReportParametersDataContract> request)
        {
            // Returns the InventoryHistory contract, which is distinct from the one
            // LoadInventoryReportParameters returns.
            return Execute<Request<InventoryHistoryReportParametersDataContract>, Response<InventoryHistoryReportParametersDataContract>>(Channel.LoadInventoryHistoryReportParameters, request);
        }

        public Response<InventoryReportParametersDataContract> LoadInventoryReportParameters(Request<InventoryReportParametersDataContract> request)
        {
            // Same type in and out; the result feeds GenerateInventoryReport.
            return Execute<Request<InventoryReportParametersDataContract>, Response<InventoryReportParametersDataContract>>(Channel.LoadInventoryReportParameters, request);
        }

        public Response<NotesReportParametersDataContract> LoadNotesReportParameters(Request<EmptyDataContract> request)
        {
            // Takes an EmptyDataContract request and returns a NotesReportParametersDataContract
            // for GenerateNotesReport.
            return Execute<Request<EmptyDataContract>, Response<NotesReportParametersDataContract>>(Channel.LoadNotesReportParameters, request);
        }

        public Response<PatientDistributionReportParametersDataContract> LoadPatientDistributionReportParameters(Request<PatientDistributionReportParametersDataContract> request)
        {
            // Same type in and out; the result feeds GeneratePatientDistributionReport.
            return Execute<Request<PatientDistributionReportParametersDataContract>, Response<PatientDistributionReportParametersDataContract>>(Channel.LoadPatientDistributionReportParameters, request);
        }

        public Response<PatientJustificationReportParametersDataContract> LoadPatientJustificationReportParameters(Request<PatientJustificationReportParametersDataContract> request)
        {
            // Same type in and out; the result feeds GeneratePatientJustificationReport.
            return Execute<Request<PatientJustificationReportParametersDataContract>, Response<PatientJustificationReportParametersDataContract>>(Channel.LoadPatientJustificationReportParameters, request);
        }

        public Response<PatientListBasedOnDispenseReportParametersDataContract> LoadPatientListReportBasedOnDispenseParameters(Request<PatientListBasedOnDispenseReportParametersDataContract> request)
        {
            // The method and channel operation are both named with "Report" before
            // "BasedOnDispense", unlike GeneratePatientListBasedOnDispenseReport, but the contract
            // type is shared.
            return Execute<Request<PatientListBasedOnDispenseReportParametersDataContract>, Response<PatientListBasedOnDispenseReportParametersDataContract>>(Channel.LoadPatientListReportBasedOnDispenseParameters, request);
        }

        public Response<PatientListReportParametersDataContract> LoadPatientListReportParameters(Request<PatientListReportParametersDataContract> request)
        {
            // Same type in and out; the result feeds GeneratePatientListReport.
            return Execute<Request<PatientListReportParametersDataContract>, Response<PatientListReportParametersDataContract>>(Channel.LoadPatientListReportParameters, request);
        }

        public Response<PatientMedsCheckListReportParametersDataContract> LoadPatientMedsCheckListReportParameters(Request<EmptyDataContract> request)
        {
            // Takes an EmptyDataContract request, like the Notes and CompoundPreparationSheet
            // loaders.
            return Execute<Request<EmptyDataContract>, Response<PatientMedsCheckListReportParametersDataContract>>(Channel.LoadPatientMedsCheckListReportParameters, request);
        }

        public Response<PaymentSummaryReportParametersDataContract> LoadPaymentSummaryReportParameters(Request<PaymentSummaryReportParametersDataContract> request)
        {
            // Same type in and out; the result feeds GeneratePaymentSummaryReport.
            return Execute<Request<PaymentSummaryReportParametersDataContract>, Response<PaymentSummaryReportParametersDataContract>>(Channel.LoadPaymentSummaryReportParameters, request);
        }

        public Response<PostdatedDispensesReportParametersDataContract> LoadPostdatedDispensesReportParameters(Request<PostdatedDispensesReportParametersDataContract> request)
        {
            // Same type in and out; the result feeds GeneratePostdatedDispensesReport.
            return Execute<Request<PostdatedDispensesReportParametersDataContract>, Response<PostdatedDispensesReportParametersDataContract>>(Channel.LoadPostdatedDispensesReportParameters, request);
        }

        public Response<PreAuthorizedRefillsProgramsStatusReportParametersDataContract> LoadPreAuthorizedRefillsProgramsStatusReportParameters(Request<PreAuthorizedRefillsProgramsStatusReportParametersDataContract> request)
        {
            // Same type in and out; the result feeds
            // GeneratePreAuthorizedRefillsProgramsStatusReport.
            return Execute<Request<PreAuthorizedRefillsProgramsStatusReportParametersDataContract>, Response<PreAuthorizedRefillsProgramsStatusReportParametersDataContract>>(Channel.LoadPreAuthorizedRefillsProgramsStatusReportParameters, request);
        }

        public Response<PrescriberListReportParametersDataContract> LoadPrescriberListReportParameters(Request<PrescriberListReportParametersDataContract> request)
        {
            // Same type in and out; the result feeds GeneratePrescriberListReport.
            return Execute<Request<PrescriberListReportParametersDataContract>, Response<PrescriberListReportParametersDataContract>>(Channel.LoadPrescriberListReportParameters, request);
        }

        public Response<PrescriptionListReportParametersDataContract> LoadPrescriptionListReportParameters(Request<PrescriptionListReportParametersDataContract> request)
        {
            // Same type in and out; the result feeds GeneratePrescriptionListReport.
            return Execute<Request<PrescriptionListReportParametersDataContract>, Response<PrescriptionListReportParametersDataContract>>(Channel.LoadPrescriptionListReportParameters, request);
        }

        public Response<PrescriptionWithoutDinListReportParametersDataContract> LoadPrescriptionWithoutDinListReportParameters(Request<PrescriptionWithoutDinListReportParametersDataContract> request)
        {
            // Same type in and out; the result feeds GeneratePrescriptionWithoutDinListReport.
            return Execute<Request<PrescriptionWithoutDinListReportParametersDataContract>, Response<PrescriptionWithoutDinListReportParametersDataContract>>(Channel.LoadPrescriptionWithoutDinListReportParameters, request);
        }

        public Response<ReadPrescriptionsWithUnmanagedInventoryPackDetailedDataContract> LoadPrescriptionsWithUnmanagedInventoryPackDetailedParameters(Request<ReadPrescriptionsWithUnmanagedInventoryPackDetailedDataContract> request)
        {
            // Uses the Detailed Read contract for both request and response, matching
            // GeneratePrescriptionsWithUnmanagedInventoryPackDetailed.
            return Execute<Request<ReadPrescriptionsWithUnmanagedInventoryPackDetailedDataContract>, Response<ReadPrescriptionsWithUnmanagedInventoryPackDetailedDataContract>>(Channel.LoadPrescriptionsWithUnmanagedInventoryPackDetailedParameters, request);
        }

        public Response<ReadPrescriptionsWithUnmanagedInventoryPackDataContract> LoadPrescriptionsWithUnmanagedInventoryPackSummaryParameters(Request<ReadPrescriptionsWithUnmanagedInventoryPackDataContract> request)
        {
            // Uses the non-Detailed Read contract, matching
            // GeneratePrescriptionsWithUnmanagedInventoryPackSummary. The method name says
            // Summary, but the type name does not.
            return Execute<Request<ReadPrescriptionsWithUnmanagedInventoryPackDataContract>, Response<ReadPrescriptionsWithUnmanagedInventoryPackDataContract>>(Channel.LoadPrescriptionsWithUnmanagedInventoryPackSummaryParameters, request);
        }

        public Response<PricingPolicyVerificationListReportParametersDataContract> LoadPricingPolicyVerificationListReportParameters(Request<PricingPolicyVerificationListReportParametersDataContract> request)
        {
            // Same type in and out; the result feeds GeneratePricingPolicyVerificationListReport.
            return Execute<Request<PricingPolicyVerificationListReportParametersDataContract>, Response<PricingPolicyVerificationListReportParametersDataContract>>(Channel.LoadPricingPolicyVerificationListReportParameters, request);
        }

        public Response<ProductFileReportParametersDataContract> LoadProductFileReportParameters(Request<ProductFileReportParametersDataContract> request)
        {
            // Same type in and out; the result feeds GenerateProductFileReport.
            return Execute<Request<ProductFileReportParametersDataContract>, Response<ProductFileReportParametersDataContract>>(Channel.LoadProductFileReportParameters, request);
        }

        public Response<ProductStatisticalReportParametersDataContract> LoadProductStatisticalReportParameters(Request<ProductStatisticalReportParametersDataContract> request)
        {
            // Same type in and out; the result feeds GenerateProductStatisticalReport.
            return Execute<Request<ProductStatisticalReportParametersDataContract>, Response<ProductStatisticalReportParametersDataContract>>(Channel.LoadProductStatisticalReportParameters, request);
        }

        public Response<ProductsVelocityReportParametersDataContract> LoadProductsVelocityReportParameters(Request<ProductsVelocityReportParametersDataContract> request)
        {
            // Same type in and out; the result feeds GenerateProductsVelocityReport.
            return Execute<Request<ProductsVelocityReportParametersDataContract>, Response<ProductsVelocityReportParametersDataContract>>(Channel.LoadProductsVelocityReportParameters, request);
        }

        public Response<ProfessionalServicesReportParametersDataContract> LoadProfessionalServicesReportParameters(Request<ProfessionalServicesReportParametersDataContract> request)
        {
            // Same type in and out; the result feeds GenerateProfessionalServicesReport.
            return Execute<Request<ProfessionalServicesReportParametersDataContract>, Response<ProfessionalServicesReportParametersDataContract>>(Channel.LoadProfessionalServicesReportParameters, request);
        }

        public Response<ProfitErrorsReportParametersDataContract> LoadProfitErrorsReportParameters(Request<ProfitErrorsReportParametersDataContract> request)
        {
            // Sends and receives ProfitErrorsReportParametersDataContract through the same Execute
            // pattern as the other loaders.
            return Execute<Request<ProfitErrorsReportParametersDataContract>, Response<ProfitErrorsReportParametersDataContract>>(Channel.LoadProfitErrorsReportParameters, request);
        }

        public Response<RejectedClaimsReportParametersDataContract> LoadRejectedClaimsReportParameters(Request<RejectedClaimsReportParametersDataContract> request)
        {
            // Same type in and out; the result feeds GenerateRejectedClaimsReport.
            return Execute<Request<RejectedClaimsReportParametersDataContract>, Response<RejectedClaimsReportParametersDataContract>>(Channel.LoadRejectedClaimsReportParameters, request);
        }

        public Response<SalesComparativeStatisticsReportParametersDataContract> LoadSaleComparativeStatisticsReportParameters(Request<SalesComparativeStatisticsReportParametersDataContract> request)
        {
            // The name uses "Sale", and the channel operation it binds to carries the same
            // spelling; the contract type uses "Sales".
            return Execute<Request<SalesComparativeStatisticsReportParametersDataContract>, Response<SalesComparativeStatisticsReportParametersDataContract>>(Channel.LoadSaleComparativeStatisticsReportParameters, request);
        }

        public Response<SalesCountPerHourReportParametersDataContract> LoadSalesCountPerHourReportParameters(Request<SalesCountPerHourReportParametersDataContract> request)
        {
            // Same type in and out; the result feeds GenerateSalesCountPerHourReport.
            return Execute<Request<SalesCountPerHourReportParametersDataContract>, Response<SalesCountPerHourReportParametersDataContract>>(Channel.LoadSalesCountPerHourReportParameters, request);
        }

        public Response<SalesCountPerHourWithPricingReportParametersDataContract> LoadSalesCountPerHourWithPricingReportParameters(Request<SalesCountPerHourWithPricingReportParametersDataContract> request)
        {
            // Returns the WithPricing contract, which is separate from the plain SalesCountPerHour
            // contract.
            return Execute<Request<SalesCountPerHourWithPricingReportParametersDataContract>, Response<SalesCountPerHourWithPricingReportParametersDataContract>>(Channel.LoadSalesCountPerHourWithPricingReportParameters, request);
        }

        public Response<SalesReportByGroupParametersDataContract> LoadSalesReportByGroupParameters(Request<SalesReportByGroupParametersDataContract> request)
        {
            // Same type in and out; the result feeds GenerateSalesReportByGroup.
            return Execute<Request<SalesReportByGroupParametersDataContract>, Response<SalesReportByGroupParametersDataContract>>(Channel.LoadSalesReportByGroupParameters, request);
        }

        public Response<SalesReportParametersDataContract> LoadSalesReportParameters(Request<SalesReportParametersDataContract> request)
        {
            // Same type in and out; the result feeds GenerateSalesReport.
            return Execute<Request<SalesReportParametersDataContract>, Response<SalesReportParametersDataContract>>(Channel.LoadSalesReportParameters, request);
        }

        public Response<ServiceStatisticalReportParametersDataContract> LoadServiceStatisticalReportParameters(Request<ServiceStatisticalReportParametersDataContract> request)
        {
            // Same type in and out; the result feeds GenerateServiceStatisticalReport.
            return Execute<Request<ServiceStatisticalReportParametersDataContract>, Response<ServiceStatisticalReportParametersDataContract>>(Channel.LoadServiceStatisticalReportParameters, request);
        }

        public Response<SignOffReportParametersDataContract> LoadSignOffReportParameters(Request<SignOffReportParametersDataContract> request)
        {
            // Same type in and out; the result feeds GenerateSignOffReport.
            return Execute<Request<SignOffReportParametersDataContract>, Response<SignOffReportParametersDataContract>>(Channel.LoadSignOffReportParameters, request);
        }

        public Response<TransactionHistoryReportParametersDataContract> LoadTransactionHistoryReportParameters(Request<TransactionHistoryReportParametersDataContract> request)
        {
            // Same type in and out; the result feeds GenerateTransactionHistoryReport.
            return Execute<Request<TransactionHistoryReportParametersDataContract>, Response<TransactionHistoryReportParametersDataContract>>(Channel.LoadTransactionHistoryReportParameters, request);
        }

        public Response<TransferInOutStatisticalReportParametersDataContract> LoadTransferInOutStatisticalReportParameters(Request<TransferInOutStatisticalReportParametersDataContract> request)
        {
            // Same type in and out; the result feeds GenerateTransferInOutStatisticalReport.
            return Execute<Request<TransferInOutStatisticalReportParametersDataContract>, Response<TransferInOutStatisticalReportParametersDataContract>>(Channel.LoadTransferInOutStatisticalReportParameters, request);
        }

        public Response<TransfersStatisticalReportParametersDataContract> LoadTransfersStatisticalReportParameters(Request<TransfersStatisticalReportParametersDataContract> request)
        {
            // Same type in and out; the result feeds GenerateTransfersStatisticalReport.
            return Execute<Request<TransfersStatisticalReportParametersDataContract>, Response<TransfersStatisticalReportParametersDataContract>>(Channel.LoadTransfersStatisticalReportParameters, request);
        }

        public Response<TreatmentFidelityReportParametersDataContract> LoadTreatmentFidelityReportParameters(Request<TreatmentFidelityReportParametersDataContract> request)
        {
            // Last loader. Like every method here, it passes Execute's Response back untouched, so
            // callers inspect that Response for the outcome.
            return Execute<Request<TreatmentFidelityReportParametersDataContract>, Response<TreatmentFidelityReportParametersDataContract>>(Channel.LoadTreatmentFidelityReportParameters, request);
        }
    }
}
