/*
 * Builds the per-tab prescription lists of the service tree view model and the check-and-gather
 * workflow over them. Each tab (main, deferred, reference, OTC, DIS, administrative, electronic Rx
 * domain) is a lazily created concurrent observable collection with companion properties for
 * header counts, visibility, checked counts and an empty-state flag. AllPrescriptions joins these
 * tabs so GatherCheckedPrescriptionServices and ClearCheckedItems can work across all of them at
 * once. Gathering reads check state, the active patient and the controller, writes into the
 * caller's param, and can end by clearing the checks. The DIS tab adds its own loading flag,
 * paging continuation and a filter command whose enabled state follows RegionFilterValidatedEvent.
 */
namespace Pharmacy.Presentation.Module.Prescription.ViewModels.RxList
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using Infrastructure.DataContract.Enum;
    using Microsoft.Practices.Prism.Commands;
    using Pharmacy.Common.Helper;
    using Pharmacy.DataContract.Common;
    using Pharmacy.DataContract.Prescription;
    using Pharmacy.Presentation.Container;
    using Pharmacy.Presentation.Container.Event.Prescription;
    using Pharmacy.Presentation.Helpers;
    using Pharmacy.Presentation.Module.Prescription.Commands;
    using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;
    using Pharmacy.Presentation.Module.Prescription.Interface.RxList;
    using Pharmacy.Presentation.ViewModel;

    public partial class PrescriptionServiceTreeViewViewModel
        : ContainerViewModel, IPrescriptionServiceTreeViewViewModel
    {
        #region Properties

        #region Methods

        /// <summary>
        /// Fills param.PrescriptionServices in place, so the caller must supply a non-null list.
        /// Local rows, which have a non-empty PrescriptionUniqueId, pass through patient, portal
        /// and detail handling. DIS-only rows, which have an empty id, are converted separately and
        /// skip the patient and portal filters. The deleted filter then applies to both groups, and
        /// the checks may be reset at the end.
        /// </summary>
        private void GatherCheckedPrescriptionServices(
        PrescriptionCommands.GatherCheckedprescriptionServicesParam param)
        {
            // The list is typed as the base ServiceTreeItemViewModel so that top-level items and
            // their Children can sit in one list.
            var checkedLastItems = new List<ServiceTreeItemViewModel>();
            checkedLastItems.AddRange(AllPrescriptions.OfType<LastServiceTreeItemViewModel>()
                .Where(vm => !vm.PrescriptionUniqueId.Equals(Guid.Empty) && vm.IsChecked.GetValueOrDefault()));

            // Children are added on a second pass. Their inclusion is gated on the parent's
            // PrescriptionUniqueId and on the child's own check state.
            foreach (var vm in AllPrescriptions.OfType<LastServiceTreeItemViewModel>())
            {
                checkedLastItems.AddRange(vm.Children.Where(c => !vm.PrescriptionUniqueId.Equals(Guid.Empty) && c.IsChecked.GetValueOrDefault()));
            }

            // With no active patient this becomes Guid.Empty, so only rows whose PatientUniqueId
            // is also Guid.Empty survive the next filter.
            var activePatientUid = ViewModelFactory.ApplicationContext.ActivePatient?.UniqueId ?? Guid.Empty;

            checkedLastItems.RemoveAll(i => i.PatientUniqueId != activePatientUid);

            // Applied after the patient filter and before any controller calls, so with WithDetail
            // no server call is made for rows that are dropped here.
            if (param.IncludeOnlyHasPatientPortalRequest)
            {
                checkedLastItems.RemoveAll(i => !i.HasPatientPortalRequest);
            }

            if (param.WithDetail)
            {
                // Makes one controller call per checked row, so the cost grows with the number of
                // checked items.
                foreach (var item in checkedLastItems)
                {
                    // A checked child may not be a LastServiceTreeItemViewModel, in which case
                    // vmLast is null and the DIS location copy below is skipped.
                    var vmLast = item as LastServiceTreeItemViewModel;

                    // The transfer is passed by its UniqueId only. A row that was never
                    // transferred sends whatever TransferredUniqueId it holds.
                    var prescriptionService = this.Controller.GetPrescriptionServiceWithTransfer(
                        new GetTransferPrescriptionServiceParamDataContract
                        {
                            PrescriptionServiceUniqueId = item.PrescriptionServiceUniqueId,
                            TransferDataContract = new Infrastructure.DataContract.DataContractBase { UniqueId = item.TransferredUniqueId }
                        });

                    // A row the controller cannot resolve is skipped silently, so the output can
                    // hold fewer entries than were checked.
                    if (prescriptionService == null)
                    {
                        continue;
                    }

                    // Only the designated pharmacy location is carried over from the tree row's
                    // DIS summary. Any DisPrescriptionSpecific already on the fetched service is
                    // replaced by a new object holding just that field.
                    if (vmLast != null && vmLast.DisPrescriptionServiceSummary != null)
                    {
                        prescriptionService.PrescriptionSpecific.DisPrescriptionSpecific =
                            new DisPrescriptionSpecificDataContract()
                            {
                                DesignatedPharmacyLocation =
                                    vmLast.DisPrescriptionServiceSummary.DesignatedPharmacyLocation
                            };
                    }

                    param.PrescriptionServices.Add(prescriptionService);
                }
            }
            else
            {
                // Without detail, rows are built from the summaries already in memory, and no
                // controller call is made.
                param.PrescriptionServices.AddRange(checkedLastItems.Select(vm => PrescriptionServiceSummaryHelper.Convert(vm.PrescriptionServiceSummary)));
            }

            // Uses the active province from the application context. These rows are appended after
            // the local ones, so local rows always come first in the output.
            param.PrescriptionServices.AddRange(
                    AllPrescriptions.OfType<LastServiceTreeItemViewModel>()
                    .Where(vm => vm.PrescriptionUniqueId.Equals(Guid.Empty) && vm.IsChecked.GetValueOrDefault())
                    .Select(vm => PrescriptionServiceSummaryHelper.ConvertDisPrescription(vm.PrescriptionServiceSummary, ViewModelFactory.ApplicationContext.ActiveProvince)));


            // This runs after both sources are merged, so rows from either source whose status is
            // not RecordStatus.Active are dropped. The list is replaced by a new one rather than
            // filtered in place.
            if (!param.IncludedDeleted)
            {
                // Reads PrescriptionServiceSpecific.Status on every entry, so each converted or
                // fetched service must carry that object.
                param.PrescriptionServices =
                    param.PrescriptionServices.Where(i =>
                        i.PrescriptionServiceSpecific.Status == RecordStatus.Active).ToList();
            }

            // Clearing happens last so the gathered result reflects the checks as they were when
            // the call began.
            if (param.ResetCheckedList)
            {
                // Passing false clears every tab, not only the items that are currently hidden.
                ClearCheckedItems(false);
            }
        }

        /// <summary>
        /// With onlyInvisibleItems true, only top-level items whose IsVisible is false, and their
        /// children, are unchecked. With false, every item in every tab is unchecked.
        /// </summary>
        public void ClearCheckedItems(bool onlyInvisibleItems)
        {
            foreach (var vm in AllPrescriptions.OfType<LastServiceTreeItemViewModel>())
            {
                if ((onlyInvisibleItems && !vm.IsVisible) || !onlyInvisibleItems)
                {
                    // Writes only to items that are currently checked, so unchecked and null-state
                    // items keep their value untouched.
                    if (vm.IsChecked.GetValueOrDefault())
                    {
                        vm.IsChecked = false;
                    }

                    foreach (var child in vm.Children)
                    {
                        if (child.IsChecked.GetValueOrDefault())
                        {
                            child.IsChecked = false;
                        }
                    }
                }
            }

            // Raised once after the whole sweep rather than once per item, and it is raised even
            // when nothing was checked.
            RaiseCheckedPrescriptionCountsChanged();
        }

        /// <summary>
        /// The shortcut is set to UnselectAll before Default so that the setter sees a real change even
        /// when Default is already selected.
        /// </summary>
        public void RefreshFilters(bool resetServerCallFilter = true)
        {
            // Single throws if QuickRxSelectionShortcutEnums does not hold exactly one entry for
            // each of these two values.
            SelectedQuickRxSelectionShortcut = QuickRxSelectionShortcutEnums.Single(q => q.Value == QuickRxSelectionShortcut.UnselectAll);

            SelectedQuickRxSelectionShortcut = QuickRxSelectionShortcutEnums.Single(q => q.Value == QuickRxSelectionShortcut.Default);

            // Exclusions are reset before ResetFilters runs, and the sort reset comes last.
            ResetRxExcludedFromFilter();

            ResetFilters(resetServerCallFilter);

            SetDefaultSortOption(SortingOptions.None);
        }

        #endregion Methods

        #endregion Properties

        #region Prescription Main List

        public ICollectionView MainListCollectionView
        {
            get;
            set;
        }

        public ObservableConcurrentCollection<ServiceTreeItemViewModel> PrescriptionMainList
        {
            // Created on first read, so the getter never returns null. Callers such as
            // AllPrescriptions can enumerate it without a null check.
            get { return _prescriptionMainList ?? (_prescriptionMainList = new ObservableConcurrentCollection<ServiceTreeItemViewModel>()); }
        }

        public string PrescriptionMainListHeaderCount
        {
            get
            {
                // Header text comes from GetFormattedListHeader with this tab's group, the same
                // helper the deferred, reference, OTC and administrative tabs use.
                return GetFormattedListHeader(PrescriptionMainList, PrescriptionSecondLevelGroup.Prescriptions);
            }
        }

        public bool PrescriptionMainListVisible
        {
            // The main tab is always shown. The other local tabs appear only when their group
            // count or their list is non-empty.
            get { return true; }
        }

        public int CheckedPrescriptionsInMainList
        {
            // Counts top-level rows only, so checked children are not included. Rows with an empty
            // PrescriptionUniqueId are excluded as well.
            get { return PrescriptionMainList.Count(vm => !vm.PrescriptionUniqueId.Equals(Guid.Empty) && vm.IsChecked.GetValueOrDefault()); }
        }

        public bool PrescriptionsFoundInMainList
        {
            // True while loading and when PrescriptionsFound is false. It is false only when data
            // has loaded, prescriptions exist, and no visible row passes the deleted filter. For
            // example, with DisplayDeleteRx off and every visible row deleted, it returns false.
            get { return LoadingData || !PrescriptionsFound || PrescriptionMainList.OfType<LastServiceTreeItemViewModel>().Any(i => (DisplayDeleteRx || !i.IsDeleted) && i.IsVisible); }
        }

        public bool PrescriptionsFoundInDisList
        {
            // Unlike the local tabs, this ignores visibility and deletion. It is true when either
            // loading flag is set or any DIS row exists.
            get { return LoadingData || LoadingDataDis || PrescriptionDisList.OfType<LastServiceTreeItemViewModel>().Any(); }
        }

        #endregion Prescription Main List

        #region Prescription Deferred List

        public ICollectionView DeferedListCollectionView
        {
            get;
            set;
        }

        public ObservableConcurrentCollection<ServiceTreeItemViewModel> PrescriptionDeferredList
        {
            get { return _prescriptionDeferredList ?? (_prescriptionDeferredList = new ObservableConcurrentCollection<ServiceTreeItemViewModel>()); }
        }

        public string PrescriptionDeferredListHeaderCount
        {
            get
            {
                return GetFormattedListHeader(PrescriptionDeferredList, PrescriptionSecondLevelGroup.Deferred);
            }
        }

        public bool PrescriptionDeferredListVisible
        {
            get
            {
                // Visible when the server-side totals report a non-zero Deferred count, even if
                // nothing is loaded yet, or when the list already holds rows.
                return PrescriptionTotalCounts.Any(t => t.PrescriptionSecondLevelGroup == PrescriptionSecondLevelGroup.Deferred && t.Count > 0)
                    || PrescriptionDeferredList.Any();
            }
        }

        public int CheckedPrescriptionsInDeferredList
        {
            // Matches the main list's rule and counts checked top-level rows with a non-empty
            // PrescriptionUniqueId.
            get { return PrescriptionDeferredList.Count(vm => !vm.PrescriptionUniqueId.Equals(Guid.Empty) && vm.IsChecked.GetValueOrDefault()); }
        }

        public bool PrescriptionsFoundInDeferredList
        {
            get { return LoadingData || !PrescriptionsFound || PrescriptionDeferredList.OfType<LastServiceTreeItemViewModel>().Any(i => (DisplayDeleteRx || !i.IsDeleted) && i.IsVisible); }
        }

        #endregion Prescription Deferred List

        #region Prescription Reference List

        public ICollectionView ReferenceListCollectionView
        {
            get;
            set;
        }

        public ObservableConcurrentCollection<ServiceTreeItemViewModel> PrescriptionReferenceList
        {
            get { return _prescriptionReferenceList ?? (_prescriptionReferenceList = new ObservableConcurrentCollection<ServiceTreeItemViewModel>()); }
        }

        public string PrescriptionReferenceListHeaderCount
        {
            get
            {
                return GetFormattedListHeader(PrescriptionReferenceList, PrescriptionSecondLevelGroup.Reference);
            }
        }

        public bool PrescriptionReferenceListVisible
        {
            get
            {
                // Visible when the totals report Reference rows or when the list already holds
                // any.
                return PrescriptionTotalCounts.Any(t => t.PrescriptionSecondLevelGroup == PrescriptionSecondLevelGroup.Reference && t.Count > 0)
                    || PrescriptionReferenceList.Any();
            }
        }

        public int CheckedPrescriptionsInReferenceList
        {
            get { return CheckedPrescriptionsInList(PrescriptionReferenceList); }
        }

        public bool PrescriptionsFoundInReferenceList
        {
            get { return LoadingData || !PrescriptionsFound || PrescriptionReferenceList.OfType<LastServiceTreeItemViewModel>().Any(i => (DisplayDeleteRx || !i.IsDeleted) && i.IsVisible); }
        }

        #endregion Prescription Reference List

        #region Prescription OTC List

        public ICollectionView OtcListCollectionView
        {
            get;
            set;
        }

        public ObservableConcurrentCollection<ServiceTreeItemViewModel> PrescriptionOTCList
        {
            get { return _prescriptionOTCList ?? (_prescriptionOTCList = new ObservableConcurrentCollection<ServiceTreeItemViewModel>()); }
        }

        public string PrescriptionOTCListHeaderCount
        {
            get
            {
                return GetFormattedListHeader(PrescriptionOTCList, PrescriptionSecondLevelGroup.OTC);
            }
        }

        public bool PrescriptionOTCListVisible
        {
            get
            {
                // Visible when the totals report OTC rows or when the list already holds any.
                return PrescriptionTotalCounts.Any(t => t.PrescriptionSecondLevelGroup == PrescriptionSecondLevelGroup.OTC && t.Count > 0)
                    || PrescriptionOTCList.Any();
            }
        }

        public int CheckedPrescriptionsInOTCList
        {
            get { return CheckedPrescriptionsInList(PrescriptionOTCList); }
        }

        public bool PrescriptionsFoundInOTCList
        {
            get { return LoadingData || !PrescriptionsFound || PrescriptionOTCList.OfType<LastServiceTreeItemViewModel>().Any(i => (DisplayDeleteRx || !i.IsDeleted) && i.IsVisible); }
        }

        #endregion Prescription OTC List

        #region Prescription Dis List

        public ObservableConcurrentCollection<ServiceTreeItemViewModel> PrescriptionDisList
        {
            get { return _prescriptionDisList ?? (_prescriptionDisList = new ObservableConcurrentCollection<ServiceTreeItemViewModel>()); }
        }

        public bool PrescriptionDisListVisible
        {
            get
            {
                // The conditions short-circuit in order. ActivePatient is tested for null before
                // DisPatient is read, and DisPatient before PatientKey.
                return ViewModelFactory.ApplicationContext.AmIAllowedToSeeRxDsqSummary()
                    && IsDisActivated
                    && !ViewModelFactory.ApplicationContext.DisUserWorkingOffline
                    && ViewModelFactory.ApplicationContext.ActivePatient != null
                    && ViewModelFactory.ApplicationContext.ActivePatient.DisPatient != null
                    && !string.IsNullOrEmpty(ViewModelFactory.ApplicationContext.ActivePatient.DisPatient.PatientKey);
            }
        }

        public bool PrescriptionsPaginatedWarningMessageVisible
        {
            get
            {
                // DisQueryContinuationIsNull is tested before DisQueryContinuation is read. The
                // warning shows only after DIS loading finishes and more rows remain on the
                // server.
                return !LoadingDataDis && !DisQueryContinuationIsNull && DisQueryContinuation.RemainingQuantity > 0;
            }
        }

        public string ElectronicRxDomainListHeaderCount
        {
            get
            {
                if (PrescriptionElectronicRxDomainList != null)
                {
                    // Both numbers are the same count, so three rows display as "(3/3)".
                    return String.Format("({0}/{1})", PrescriptionElectronicRxDomainList.Count, PrescriptionElectronicRxDomainList.Count);
                }

                return String.Empty;
            }
        }

        public string PrescriptionDisListHeaderCount
        {
            get
            {
                // Returns an empty string while DIS data is loading or when no continuation
                // exists.
                if (PrescriptionDisList != null && !DisQueryContinuationIsNull && !LoadingDataDis)
                {
                    var count = PrescriptionDisList.Count;
                    // The total is the larger of the loaded count and TotalQuantity. For 20 rows
                    // with TotalQuantity 57 it shows "(20/57)". For 20 rows with TotalQuantity 10
                    // it shows "(20/20)".
                    if (!DisQueryContinuationIsNull && DisQueryContinuation.TotalQuantity > PrescriptionDisList.Count)
                    {
                        count = DisQueryContinuation.TotalQuantity;
                    }

                    return string.Format("({0}/{1})", PrescriptionDisList.Count, count);
                }

                return String.Empty;
            }
        }

        private void OnCallApplyRegionFilterEvent(CallApplyRegionFilterEvent obj)
        {
            ExecuteDisFilterApply();
        }

        private void ExecuteDisFilterApply()
        {
            // Rows are cleared and LoadingDataDis is set before the event is published, so counts
            // and found flags show the loading state from the start. Refilling the list is left to
            // subscribers of ApplyRegionFilterEvent.
            ClearPrescriptionList(PrescriptionDisList);

            LoadingDataDis = true;

            EventManager.Publish(new ApplyRegionFilterEvent());
        }

        private bool CanExecuteDisFilterApply()
        {
            // Returns the opposite of the flag that DisFilterValidatedEvent keeps current.
            return !_disFilterIsNotValid;
        }

        private void DisFilterValidatedEvent(RegionFilterValidatedEvent regionFilterValidatedEvent)
        {
            // Stores the validation result, then raises CanExecuteChanged so the command
            // re-queries CanExecuteDisFilterApply and enables or disables itself.
            _disFilterIsNotValid = !regionFilterValidatedEvent.IsFilterValid;
            ApplyDisFilterCommand.RaiseCanExecuteChanged();
        }

        #endregion Prescription Dis List

        #region Prescription Administrative List

        public ICollectionView AdministrativeListCollectionView
        {
            get;
            set;
        }

        public ObservableConcurrentCollection<ServiceTreeItemViewModel> PrescriptionAdministrativeServiceList
        {
            get { return _prescriptionAdministrativeServiceList ?? (_prescriptionAdministrativeServiceList = new ObservableConcurrentCollection<ServiceTreeItemViewModel>()); }
        }

        public bool PrescriptionAdministrativeServiceListVisible
        {
            get
            {
                // Visible when the totals report administrative-service rows or when the list
                // already holds any.
                return PrescriptionTotalCounts.Any(t => t.PrescriptionSecondLevelGroup == PrescriptionSecondLevelGroup.AdministrativeService && t.Count > 0)
                    || PrescriptionAdministrativeServiceList.Any();
            }
        }

        public string PrescriptionAdministrativeServiceListHeaderCount
        {
            get
            {
                return GetFormattedListHeader(PrescriptionAdministrativeServiceList, PrescriptionSecondLevelGroup.AdministrativeService);
            }
        }

        public int CheckedPrescriptionsInAdministrativeServiceList
        {
            // Delegates to CheckedPrescriptionsInList, the same helper the reference and OTC tabs
            // use.
            get { return CheckedPrescriptionsInList(PrescriptionAdministrativeServiceList); }
        }

        public bool PrescriptionsFoundInAdministrativeServiceList
        {
            get { return LoadingData || !PrescriptionsFound || PrescriptionAdministrativeServiceList.OfType<LastServiceTreeItemViewModel>().Any(i => (DisplayDeleteRx || !i.IsDeleted) && i.IsVisible); }
        }

        #endregion Prescription Administrative List

        #region Prescription Service RxEDSummary

        public ObservableConcurrentCollection<ServiceTreeItemViewModel> PrescriptionElectronicRxDomainList
        {
            get { return _prescriptionElectronicRxDomainList ?? (_prescriptionElectronicRxDomainList = new ObservableConcurrentCollection<ServiceTreeItemViewModel>()); }
        }

        public bool PrescriptionElectronicRxDomainListVisible
        {
            get
            {
                // Reads the backing field so that checking visibility does not create the
                // collection. It returns false while LoadingPageDisSummary is set. Past this guard
                // the list is known to be non-empty, so the expression below evaluates to true.
                if ((_prescriptionElectronicRxDomainList == null || !_prescriptionElectronicRxDomainList.Any()) || LoadingPageDisSummary)
                {
                    return false;
                }

                return PrescriptionTotalCounts.Any(t => t.PrescriptionSecondLevelGroup == PrescriptionSecondLevelGroup.ElectronicRxDomain && t.Count > 0)
                    || PrescriptionElectronicRxDomainList.Any();
            }
        }

        #endregion Prescription Service RxEDSummary

        #region Local Prescriptions List

        public IEnumerable<ServiceTreeItemViewModel> AllPrescriptions
        {
            get
            {
                // Lazily joins the seven tabs, main first and electronic Rx domain last. The
                // sequence is re-evaluated on every enumeration, so each pass in
                // GatherCheckedPrescriptionServices sees the current contents.
                // LocalPrescriptionsList is not part of it.
                return PrescriptionMainList
                    .Concat(PrescriptionDeferredList)
                    .Concat(PrescriptionReferenceList)
                    .Concat(PrescriptionOTCList)
                    .Concat(PrescriptionDisList)
                    .Concat(PrescriptionAdministrativeServiceList)
                    .Concat(PrescriptionElectronicRxDomainList);
            }
        }

        /// <summary>
        /// Created lazily like the tab lists. Because it is not in AllPrescriptions, its items are
        /// neither gathered nor cleared by the methods above.
        /// </summary>
        public ObservableConcurrentCollection<ServiceTreeItemViewModel>
            LocalPrescriptionsList
        {
            get { return _localPrescriptionsList ?? (_localPrescriptionsList = new ObservableConcurrentCollection<ServiceTreeItemViewModel>()); }
        }

        #endregion Local Prescriptions List
    }
}
