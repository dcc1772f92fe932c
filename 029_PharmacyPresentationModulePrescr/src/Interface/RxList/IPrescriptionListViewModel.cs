/*
 * Container view model contract for the prescription list screen. It offers navigation with load
 * parameters and several read-only views of the service tree items. It also takes updates pushed
 * in from outside: checked states, refill requests, pre-authorized refills and filter refreshes.
 * Further members control the Rx number search box and tab selection.
 */
using System;
using System.Collections.Generic;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Module.Prescription.Commands;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Module.Prescription.Interface.RxList
{
    public interface IPrescriptionListViewModel : IContainerViewModel
    {
        void IsPrescriptionServicesChecked(PrescriptionServiceListState prescriptionServiceListState);
        bool NavigateToPrescriptionList(RxListLoadParameters loadingParameters);
        /// <summary>
        /// These four getters return different sets of service tree items: the full list, the main
        /// list, the current visible selection and the copy list.
        /// </summary>
        IEnumerable<ServiceTreeItemViewModel> GetPrescriptionServiceRxList();
        IEnumerable<ServiceTreeItemViewModel> GetMainPrescriptionServiceRxList();
        IEnumerable<ServiceTreeItemViewModel> GetCurrentVisibleSelectionPrescriptionServiceRxList();

        IEnumerable<ServiceTreeItemViewModel> GetCopyPrescriptionServiceRxList();

        /// <summary>
        /// Each pair maps a prescription service unique id to the checked value it should take.
        /// </summary>
        void PrescriptionListSetCheckedPrescriptions(List<KeyValuePair<Guid, bool>> prescriptionServiceUniqueIds);
        void PrescriptionListOnTorsaTroPatientRequestsChanged(TorsaTroNewRequestRefillDataContract[] torsaTroRequestCollection);
        void RefreshPatientPreAuthorizedRefills(PatientPreAuthorizedRefillsDataContract preAuthorizedRefills);
        void RefreshPrescriptionServiceRxList(Tuple<PrescriptionFilterDataContract, bool> parameters);
        void SetFocusOnSearchRxNumber();
        void ClearSearchRxNumber();
        /// <summary>
        /// Read-only, so callers can ask whether filters are being applied but cannot set it here.
        /// </summary>
        bool IsOnApplyFilters { get; }
        void ClearLastPrescriptionServiceList();

        void SetSelectedTabIndex(Guid prescriptionIdentifier);

        void UpdatePatientPortalQuickRxSelectionAndIcons();
        ServiceTreeItemViewModel SelectedPrescription();
    }
}
