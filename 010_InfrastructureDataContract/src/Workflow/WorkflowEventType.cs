/*
 * Names workflow events about prescription services, patients, DIS, group batches, balances owing
 * and user preferences. Values are implicit and run from 0 to 50 in declaration order, so
 * inserting a member shifts every member after it.
 */
namespace Infrastructure.DataContract.Workflow
{
    public enum WorkflowEventType
    {
        PrescriptionServiceChanged,
        PrescriptionServiceChangedWithoutSelection,
        PrescriptionServiceCreated,
        PatientChanged,
        DisDisplaySecondaryInformation,
        ConsultPatientRefreshOther,
        DisplayDispenseDetail,
        DisplayLocationDetail,

        /// <summary>
        /// PrescriptionFillQueryContinue is 8; the blank lines only group members and do not
        /// restart numbering.
        /// </summary>
        PrescriptionFillQueryContinue,
        PrescriptionServiceWorkflowComplete,
        PrescriptionServiceClaimed,
        AbortPrescription,
        PrescriptionServiceStashChanged,
        UpdatePrescriptionForCopy,
        DisplayTransferDetail,
        GetDisCertificateCredential,
        DisplayGroupBatchWorkflowSelectedPatientsAndRxs,
        DisplayGroupBatchPrintingParameters,

        /// <summary>
        /// GroupBatchWorkflowStateChanged is 18, continuing directly from the group above.
        /// </summary>
        GroupBatchWorkflowStateChanged,
        DisplayGroupBatchRefillParameters,
        ModifyRxAfterClaimRefusal,
        DisplayGroupBatchSendToDispenserParameters,
        PatientTorsaTroRequestChanged,

        DisUserConnect,
        DisUserDisconnect,
        DisplayGroupBatchTransactionParameters,
        DisplayUserPreference,
        DisplayUserPreferenceFailed,
        DisClinicalProblemHistoryChanged,
        DisRxSummaryStatus,
        ManageBalanceOwingComplete,
        DisMedicalConditionHistoryChanged,
        PatientPreAuthorizedRefillsChanged,
        UpdatePatientForCopy,
        PatientStashChanged,
        ManageBalanceOwingCreated,
        PrescriptionServiceDurResultsChanged,
        PrescriptionServiceRetryDur,
        /// <summary>
        /// UpdateFamilyStatus is 38 here, while the member of the same name in
        /// MasterWorkflowDataContractChangeType is 9.
        /// </summary>
        UpdateFamilyStatus,

        DisplayGroupBatchSendNotificationParameters,
        PatientPortalDocumentComplete,
        ValidatePatientsRxsStateNotification,
        RemovePrescriptionServiceContentContainerIndicator,
        /// <summary>
        /// PatientConsentsChanged (43), AutoRefillPreferencesChanged (44), DisPatientChanged (46)
        /// and DisProfileLoaded (47) share names with MasterWorkflowDataContractChangeType members
        /// valued 12, 13, 14 and 15.
        /// </summary>
        PatientConsentsChanged,
        AutoRefillPreferencesChanged,
        PrescriptionServiceVersionsHistoryChanged,
        DisPatientChanged,
        DisProfileLoaded,
        ErrorMessage,
        ModifyRxAfterClaimRefusalRequest,
        /// <summary>
        /// The last member is 50; adding new members after it leaves every existing value
        /// unchanged.
        /// </summary>
        SubWorkflowTypeProgressBar
    }
}
