/*
 * Contract for the tree view of prescription services. Owners assign the two Action properties to
 * move focus to the Rx number search or to clear it. They also subscribe to
 * SetTreeviewSelectedItem to learn which item to select. Its refresh, clear, navigation and
 * pushed-in update members mirror those of the list view model.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Module.Prescription.Commands;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Module.Prescription.Interface.RxList
{
    public interface IPrescriptionServiceTreeViewViewModel
    {
        Action OnSetFocusOnSearchRxNumber { get; set; }

        Action OnClearSearchRxNumber { get; set; }

        /// <summary>
        /// Read-only command whose parameter is the double-clicked tree item.
        /// </summary>
        DelegateCommand<ServiceTreeItemViewModel> ItemDoubleClicked { get; }

        event Action<Object> SetTreeviewSelectedItem;

        /// <summary>
        /// All three flags have defaults, so a bare Refresh() passes async true, filterApplied
        /// false and focusTab true.
        /// </summary>
        void Refresh(bool async = true, bool filterApplied = false, bool focusTab = true);
        void Clear(PrescriptionFilterDataContract defaultFilter = null);
        void IsPrescriptionServicesChecked(PrescriptionServiceListState prescriptionServiceListState);
        bool NavigateToRxListWithLoadParameters(RxListLoadParameters loadingParameters);
        IEnumerable<ServiceTreeItemViewModel> GetPrescriptionServiceRxList();

        void PrescriptionServiceRxListSetCheckedPrescriptions(List<KeyValuePair<Guid, bool>> prescriptionServiceUniqueIds);
        void PrescriptionServiceRxListOnTorsaTroPatientRequestsChanged(TorsaTroNewRequestRefillDataContract[] torsaTroRequestCollection);
        void RefreshPatientPreAuthorizedRefills(PatientPreAuthorizedRefillsDataContract preAuthorizedRefills);
        void RefreshPrescriptionServiceRxList(Tuple<PrescriptionFilterDataContract, bool> parameters);
        bool IsOnApplyFilters { get; }
    }
}
