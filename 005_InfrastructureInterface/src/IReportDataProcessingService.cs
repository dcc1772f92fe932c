/*
 * Declares the WCF contract for queuing, finding, fetching, cancelling and deleting report jobs. A
 * caller submits a job with AddReport or AddReportRequest and gets back a Guid; that Guid, wrapped
 * in SimpleContextRequestDataContract, is what GetReport, CancelReport and DeleteReport take to
 * address a job. Search and list calls return TaskProgressionDataContract entries inside an
 * aggregate search result. Operations here return their results directly and declare no fault
 * contract, so server exceptions reach clients only as general faults.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;

using Infrastructure.DataContract.Data;
using Infrastructure.DataContract.ExternalSystem;
using Infrastructure.DataContract.Search;
using Infrastructure.DataContract.Ssrs;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.Interface
{
    // AddReport's parameter is typed as SsrsReportParametersDataContract, so
    // DataContractSerializer can only deserialize a derived report-parameters type sent in its
    // place if that type is listed here; a new report parameters contract needs its own
    // ServiceKnownType entry on this interface or calls carrying it fail to deserialize. The enum
    // types are listed so their values can also be serialized where a member's declared type does
    // not name them. Known types declared here apply to every operation on the contract, not only
    // AddReport.
    [ServiceContract]
    //***************************************************************************************************
    // SSRS KnownTypes =========================================================================
    //***************************************************************************************************
    [ServiceKnownType(typeof(PricingSalesReportParametersDataContract))]
    [ServiceKnownType(typeof(DetailedSalesReportParametersDataContract))]
    [ServiceKnownType(typeof(AuditSalesReportParametersDataContract))]
    [ServiceKnownType(typeof(PatientDetailedSalesReportParametersDataContract))]
    [ServiceKnownType(typeof(AuthorizationCodeRequestReportParametersDataContract))]
    [ServiceKnownType(typeof(CompoundPreparationSheetReportParametersDataContract))]
    [ServiceKnownType(typeof(PatientMedsCheckListReportParametersDataContract))]
    [ServiceKnownType(typeof(ExpensivePrescriptionListReportParametersDataContract))]
    [ServiceKnownType(typeof(NotesReportParametersDataContract))]
    [ServiceKnownType(typeof(PatientJustificationReportParametersDataContract))]
    [ServiceKnownType(typeof(PrescriberListReportParametersDataContract))]
    [ServiceKnownType(typeof(PrescriptionListReportParametersDataContract))]
    [ServiceKnownType(typeof(PrescriptionListNmsReportParametersDataContract))]
    [ServiceKnownType(typeof(PrescriptionWithoutDinListReportParametersDataContract))]
    [ServiceKnownType(typeof(PricingPolicyVerificationListReportParametersDataContract))]
    [ServiceKnownType(typeof(ExpensivePrescriptionListReportParametersDataContract))]
    [ServiceKnownType(typeof(AmbulatoryExpensivePrescriptionListReportParametersDataContract))]
    [ServiceKnownType(typeof(InventoryReportParametersDataContract))]
    [ServiceKnownType(typeof(ProductFileReportParametersDataContract))]
    [ServiceKnownType(typeof(ProductsVelocityReportParametersDataContract))]
    [ServiceKnownType(typeof(ProductStatisticalReportParametersDataContract))]
    [ServiceKnownType(typeof(SalesCountPerHourReportParametersDataContract))]
    [ServiceKnownType(typeof(SalesCountPerHourWithPricingReportParametersDataContract))]
    [ServiceKnownType(typeof(SalesReportParametersDataContract))]
    [ServiceKnownType(typeof(SalesReportByGroupParametersDataContract))]
    [ServiceKnownType(typeof(InventoryHistoryReportParametersDataContract))]
    [ServiceKnownType(typeof(ServiceStatisticalReportParametersDataContract))]
    [ServiceKnownType(typeof(TransferInOutStatisticalReportParametersDataContract))]
    [ServiceKnownType(typeof(TreatmentFidelityReportParametersDataContract))]
    [ServiceKnownType(typeof(PatientDistributionReportParametersDataContract))]
    [ServiceKnownType(typeof(PaymentSummaryReportParametersDataContract))]
    [ServiceKnownType(typeof(PatientListBasedOnDispenseReportParametersDataContract))]
    [ServiceKnownType(typeof(PatientListReportParametersDataContract))]
    [ServiceKnownType(typeof(BalanceOwingListReportParametersDataContract))]
    [ServiceKnownType(typeof(EnumMonth))]
    [ServiceKnownType(typeof(PersonGender))]
    [ServiceKnownType(typeof(PatientListBasedOnDispenseOrderBy))]
    [ServiceKnownType(typeof(TransferInOutType))]
    [ServiceKnownType(typeof(TransferInOutOrderBy))]
    [ServiceKnownType(typeof(RejectedClaimsReportParametersDataContract))]
    [ServiceKnownType(typeof(SignOffReportParametersDataContract))]
    [ServiceKnownType(typeof(TransfersStatisticalReportParametersDataContract))]
    [ServiceKnownType(typeof(ProductIncludedInDeviceParametersDataContract))]
    [ServiceKnownType(typeof(ProfessionalServicesReportParametersDataContract))]
    [ServiceKnownType(typeof(PrescriptionsWithNoSubstitutionReportParametersDataContract))]
    [ServiceKnownType(typeof(SalesComparativeStatisticsReportParametersDataContract))]
    [ServiceKnownType(typeof(ConversionReportRequestDataContract))]
    [ServiceKnownType(typeof(RefillAuthorizationReportParameterDataContract))]
    [ServiceKnownType(typeof(IncidentsReportParametersDataContract))]
    [ServiceKnownType(typeof(PatientAdvicesReportParametersDataContract))]
    [ServiceKnownType(typeof(LabResultsReportParametersDataContract))]
    [ServiceKnownType(typeof(CarePlanReportParametersDataContract))]
    [ServiceKnownType(typeof(GenericProductSubstitutionReportParametersDataContract))]
    [ServiceKnownType(typeof(PostdatedDispensesReportParametersDataContract))]
    [ServiceKnownType(typeof(CommerceSsrsReportParametersDataContract))]
    [ServiceKnownType(typeof(ReadPrescriptionsWithUnmanagedInventoryPackDataContract))]
    [ServiceKnownType(typeof(ReadPrescriptionsWithUnmanagedInventoryPackDetailedDataContract))]
    [ServiceKnownType(typeof(ProfessionalCommunicationReportParameterDataContract))]
    [ServiceKnownType(typeof(TransactionHistoryReportParametersDataContract))]
    [ServiceKnownType(typeof(PreAuthorizedRefillsProgramsStatusReportParametersDataContract))]
    [ServiceKnownType(typeof(FollowUpsReportParametersDataContract))]
    [ServiceKnownType(typeof(PatientFileNotesReportParameterDataContract))]
    [ServiceKnownType(typeof(AutoRefillProgramReportParametersDataContract))]
    public interface IReportDataProcessingService
    {
        #region Public Methods
        // The wrapper's type argument is the parameters base type, so which report runs depends on
        // whichever registered subclass the caller sends.
        [OperationContract]
        Guid AddReport(SimpleContextRequestDataContract<SsrsReportParametersDataContract> report);

        // AddReportRequest takes an ExecuteExtractPharmacyDataContract instead of SSRS report
        // parameters but also returns a Guid.
        [OperationContract]
        Guid AddReportRequest(ExecuteExtractPharmacyDataContract reportInformation);

        // SearchReport and GetReportList share the same argument and result types; only the
        // operation names tell them apart on the wire, so neither can be renamed without breaking
        // clients.
        [OperationContract]
        AggregateSearchResultDataContract<TaskProgressionDataContract> SearchReport(SimpleContextRequestDataContract<ReportSearchParametersDataContract> reportSearchParameters);

        [OperationContract]
        AggregateSearchResultDataContract<TaskProgressionDataContract> GetReportList(SimpleContextRequestDataContract<ReportSearchParametersDataContract> criteria);

        [OperationContract]
        SsrsReportDataContract GetReport(SimpleContextRequestDataContract<Guid> reportUniqueId);

        // Cancel and Delete report their outcome only as a Boolean, so a caller cannot tell from
        // the result why either one returned false.
        [OperationContract]
        Boolean CancelReport(SimpleContextRequestDataContract<Guid> reportUniqueId);

        [OperationContract]
        Boolean DeleteReport(SimpleContextRequestDataContract<Guid> reportUniqueId);

        // The argument is a List<string> and the result an array; DataContractSerializer writes
        // both as collections, so the wire format is the same either way and clients may see
        // either type depending on how their proxy was generated.
        [OperationContract]
        ReportStatisticDataContract[] GetReportStatistic(SimpleContextRequestDataContract<List<string>> request);
        #endregion
    }
}
