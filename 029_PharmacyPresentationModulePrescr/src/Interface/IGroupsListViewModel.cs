/*
 * Declares the view model for a group's patient list, which also takes in the parameters of each
 * group batch operation. Refill, send-to-dispenser, printing and send-notification parameters
 * arrive through four setters, each wrapped in a working workflow contract, and
 * GroupResetBatchParameters resets them. Selection state, patient checks and renewable counters
 * are pushed in from outside, and the report parameters view model is exposed for reading.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract.Workflow;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Group;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.ViewModels;
using Pharmacy.Presentation.ViewModel.Interface;

namespace Pharmacy.Presentation.Module.Prescription.Interface
{
    public interface IGroupsListViewModel : IContainerViewModel, IDisposable
    {
        bool IsGroupSelected { get; set; }
        bool IsGroupListEnabled { get; set; }
        void RefreshGroupSelectionChanged(GroupDataContract groupData, List<GroupPatientDetailsDataContract> listPatients);
        /// <summary>
        /// Both lists are key-value pairs keyed by Guid: one pairs each key with a checked flag,
        /// the other with a renewable contract.
        /// </summary>
        void GroupSetCheckedPatients(List<KeyValuePair<Guid,bool>> listOfPAtients,
            List<KeyValuePair<Guid, PrescriptionRenewableDataContract>> groupUpdateRenewableCounter);
        void SetGroupBatchRefillParametersChanged(
            WorkingWorkflowDataContract<GroupBatchRefillParametersDataContract> batchRefillParameters);

        void SetGroupBatchSendToDispenserParametersChanged(
            WorkingWorkflowDataContract<DataContract.Dispenser.SendToDispenserDataContract> batchSendToDispenserParameters);

        void SetGroupBatchPrintingParametersChanged(
            WorkingWorkflowDataContract<BatchPrintingParamDataContract> batchPrintingParameters);

        void SetGroupBatchSendNotificationParametersChanged(
            WorkingWorkflowDataContract<BatchSendNotificationParamDataContract> batchSendNotificationParameters);

        void GroupResetBatchParameters();
        /// <summary>
        /// groupUniqueId is nullable; the list comes back as a concurrent observable collection.
        /// </summary>
        ObservableConcurrentCollection<PatientListItemViewModel> GroupGetPatientsList(Guid? groupUniqueId);
        void GroupModifyStateChanged(bool isActive);
        /// <summary>
        /// Takes the same pair shape as the renewable list passed to GroupSetCheckedPatients.
        /// </summary>
        void UpdatePatientRxsValidation(List<KeyValuePair<Guid, PrescriptionRenewableDataContract>> patientPrescriptionRenewables);
        IGroupBatchGenerateReportParametersViewModel GroupBatchGenerateReportParametersViewModel { get; }
        /// <summary>
        /// The group whose patients the list shows.
        /// </summary>
        GroupDataContract CurrentGroup { get; }
        /// <summary>
        /// Publishes the chosen operation's parameters (the group tool bar's execute).
        /// </summary>
        DelegateCommand ApplyParametersCommand { get; }
    }
}
