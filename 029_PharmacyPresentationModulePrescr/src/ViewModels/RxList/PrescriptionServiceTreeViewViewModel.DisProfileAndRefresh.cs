/*
 * Merges a patient's DIS summary records into the DIS and dorvaFen domain lists of the
 * prescription tree, and refreshes, clears and counts all tree lists. Refresh resets filters and
 * asks Controller.LoadList to load the local lists, handing it LoadCallback and RefreshCallback;
 * RefreshCallback ends the loading state and publishes follow-up refresh events. When DIS
 * summaries arrive, LoadDisPrescriptionService calls UpdateDisLocalPrescriptions to match each DIS
 * record to local prescriptions and to build the DIS-side items. It then rebuilds both lists and
 * re-raises header, visibility and found notifications. Checked state and the selection are keyed
 * by RxDisNumber, because the rebuild replaces every item object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Infrastructure.Common;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF.ViewModelService.Event;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Unity;
using Pharmacy.Common;
using Pharmacy.Common.Helper;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Event.Prescription;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.Common;
using Pharmacy.Presentation.Module.Prescription.Controllers;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Prescription.Interface.RxList;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Telerik.Windows.Controls;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels.RxList
{
    public partial class PrescriptionServiceTreeViewViewModel : ContainerViewModel, IPrescriptionServiceTreeViewViewModel
    {
        /// <summary>
        /// The DIS and dorvaFen domain lists are not part of this set.
        /// </summary>
        public IEnumerable<ServiceTreeItemViewModel> AllLocalPrescriptions => LocalPrescriptionsList
                                                                              .Concat(PrescriptionMainList)
                                                                              .Concat(PrescriptionDeferredList)
                                                                              .Concat(PrescriptionReferenceList)
                                                                              .Concat(PrescriptionOTCList)
                                                                              .Concat(PrescriptionAdministrativeServiceList);

        /// <summary>
        /// Raises change notifications for the header counts of all seven lists, so headers built
        /// by GetFormattedListHeader are re-read.
        /// </summary>
        private void RaiseListsHeaderContentChanged()
        {
            RaisePropertyChanged(() => PrescriptionMainListHeaderCount);
            RaisePropertyChanged(() => PrescriptionDeferredListHeaderCount);
            RaisePropertyChanged(() => PrescriptionReferenceListHeaderCount);
            RaisePropertyChanged(() => PrescriptionOTCListHeaderCount);
            RaisePropertyChanged(() => PrescriptionAdministrativeServiceListHeaderCount);
            RaisePropertyChanged(() => PrescriptionDisListHeaderCount);
            RaisePropertyChanged(() => ElectronicRxDomainListHeaderCount);
        }

        private void RaiseListsPrescriptionFoundChanged()
        {
            RaisePropertyChanged(() => PrescriptionsFoundInMainList);
            RaisePropertyChanged(() => PrescriptionsFoundInDeferredList);
            RaisePropertyChanged(() => PrescriptionsFoundInReferenceList);
            RaisePropertyChanged(() => PrescriptionsFoundInOTCList);
            RaisePropertyChanged(() => PrescriptionsFoundInAdministrativeServiceList);
            RaisePropertyChanged(() => PrescriptionsFoundInDisList);
        }

        /// <summary>
        /// Besides the visibility properties, this also moves the selection to a valid tab when the
        /// currently selected tab has just become hidden.
        /// </summary>
        private void RaiseListVisibilityChanged()
        {
            RaisePropertyChanged(() => PrescriptionMainListVisible);
            RaisePropertyChanged(() => PrescriptionDeferredListVisible);
            RaisePropertyChanged(() => PrescriptionReferenceListVisible);
            RaisePropertyChanged(() => PrescriptionOTCListVisible);
            RaisePropertyChanged(() => PrescriptionAdministrativeServiceListVisible);
            RaisePropertyChanged(() => PrescriptionDisListVisible);
            RaisePropertyChanged(() => PrescriptionElectronicRxDomainListVisible);
            RaisePropertyChanged(() => PrescriptionsPaginatedWarningMessageVisible);
            if (!IsSelectedTabVisible())
            {
                SelectFirstValidTabIndex();
            }
        }


        /// <summary>
        /// Builds the "(shown/total)" header text for one second-level group. Without a filter, the
        /// shown count comes from PrescriptionCounts for that group. With a filter, it is counted
        /// locally from visible LastServiceTreeItemViewModel items, and deleted items are skipped
        /// unless DisplayDeleteRx is set. Example: a filter leaves 3 visible items, a fourth is
        /// deleted and hidden, and the group total is 10, giving "(3/10)".
        /// </summary>
        private string GetFormattedListHeader(IEnumerable<ServiceTreeItemViewModel> collection, PrescriptionSecondLevelGroup level)
        {
            // Headers stay blank until total counts have been loaded.
            if (PrescriptionTotalCounts.Any())
            {
                var listCount = !IsFilteredItems()
                             ? PrescriptionCounts.FirstOrDefault(p => p.PrescriptionSecondLevelGroup == level)
                             : new PrescriptionCountDataContract { Count = collection.OfType<LastServiceTreeItemViewModel>().Count(i => (DisplayDeleteRx || !i.IsDeleted) && i.IsVisible) };
                var totalCount = PrescriptionTotalCounts.FirstOrDefault(p => p.PrescriptionSecondLevelGroup == level);

                // A missing total or a zero total also gives an empty header. A missing shown
                // count is written as 0.
                if (totalCount != null && totalCount.Count > 0)
                {
                    return $"({(listCount == null ? 0 : listCount.Count)}/{totalCount.Count})";
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Counts only items whose IsChecked is exactly true and whose PrescriptionUniqueId is not
        /// Guid.Empty; null or false check states are excluded.
        /// </summary>
        private static int CheckedPrescriptionsInList(IEnumerable<ServiceTreeItemViewModel> list)
        {
            return list.Count(vm => (!vm.PrescriptionUniqueId.Equals(Guid.Empty)) && vm.IsChecked == true);
        }

        /// <summary>
        /// Ends the DIS loading indicators. ProfileData events are ignored. RxSummaryData and All
        /// clear both flags. Any other type, including a null event or a null type, clears only
        /// LoadingPageDisSummary.
        /// </summary>
        private void OnDisplayDisProfileEvent(DisplayDisProfileEvent disProfileEvent)
        {
            if (disProfileEvent is { DisProfileDataType: not null and DisProfileDataType.ProfileData })
            {
                return;
            }

            if (disProfileEvent is { DisProfileDataType: not null and (DisProfileDataType.RxSummaryData or DisProfileDataType.All) })
            {
                LoadingDataDis = false;
            }

            LoadingPageDisSummary = false;
        }

        /// <summary>
        /// A null profile leaves the lists untouched. The selection and the checked RxDisNumbers
        /// are captured before the lists are cleared, since clearing discards the item objects that
        /// hold that state.
        /// </summary>
        protected internal void LoadDisPrescriptionService(IEnumerable<DisPrescriptionServiceSummaryDataContract> disProfile)
        {
            if (disProfile is null) return;

            LoadingDataDis = false;
            var rawData = UpdateDisLocalPrescriptions(disProfile).ToList();
            var selectedRxDisNumber = SelectedPrescription?.RxDisNumber ?? string.Empty;
            var selectedPrescriptionNumber = SelectedPrescription?.RxDisNumber ?? string.Empty;
            // Check state is stored as RxDisNumber strings so it can be re-applied to the new
            // items created by UpdateDisLocalPrescriptions.
            var checkedRxList = PrescriptionElectronicRxDomainList.Union(PrescriptionDisList).Where(i => i.IsChecked == true).Select(i => i.RxDisNumber).ToList();
            // The flag stays set while the DIS and dorvaFen lists are rebuilt and is cleared before
            // notifications are raised.
            _isLoading = true;

            // DIS
            var disList = rawData.Where(p => (p.Group.Equals(PrescriptionGroup.DIS) && p.PrescriptionSecondLevelGroup.Equals(PrescriptionSecondLevelGroup.DIS))
                                                                      || p.PrescriptionSecondLevelGroup.Equals(PrescriptionSecondLevelGroup.MedicationDomain)).ToList();
            // The DIS list is replaced under AllPrescriptionsLock. The dorvaFen domain list below
            // is rebuilt outside this lock.
            lock (AllPrescriptionsLock)
            {
                ClearPrescriptionList(PrescriptionDisList);
                // This list takes DIS records in the DIS group and second-level group, plus any
                // MedicationDomain record.
                if (disList.Any())
                {
                    PrescriptionDisList.AddRange(SortPrescriptions(RxListTab.Dis, disList));
                    // If there was no previous DIS selection, or it is no longer in the list, the
                    // first item after sorting becomes the one to select.
                    if (string.IsNullOrWhiteSpace(selectedRxDisNumber) ||
                        PrescriptionDisList.All(i => i.RxDisNumber != selectedRxDisNumber))
                    {
                        selectedRxDisNumber = PrescriptionDisList.First().RxDisNumber;
                    }
                }
                else
                {
                    // An empty DIS list leaves nothing to reselect.
                    selectedRxDisNumber = string.Empty;
                }
            }

            // dorvaFen Domain
            var electronicRxDomainList = rawData.Where(p => p.PrescriptionSecondLevelGroup.Equals(PrescriptionSecondLevelGroup.ElectronicRxDomain)).ToList();
            // Domain items are added in rawData order and are not passed through
            // SortPrescriptions.
            ClearPrescriptionList(PrescriptionElectronicRxDomainList);
            if (electronicRxDomainList.Any())
            {
                PrescriptionElectronicRxDomainList.AddRange(electronicRxDomainList);
            }

            _isLoading = false;



            // Clear search results
            ClearSearchResult();

            // Raise UI notification
            RaisePropertyChanged(() => PrescriptionDisListVisible);
            // Notifications are raised only after _isLoading has been cleared and the search
            // result reset.
            RaisePropertyChanged(() => PrescriptionsPaginatedWarningMessageVisible);
            RaisePropertyChanged(() => PrescriptionElectronicRxDomainListVisible);

            RaiseCollectionsChanged();
            RaiseListsHeaderContentChanged();
            RaiseListsPrescriptionFoundChanged();

            // restore rx check state:
            foreach (var checkedRx in checkedRxList)
            {
                // Check state is restored after the notifications. An RxDisNumber present in both
                // lists is checked in both, and items that are already checked are left as they
                // are.
                var eDomainTargetRx = PrescriptionElectronicRxDomainList.FirstOrDefault(i => i.RxDisNumber == checkedRx);
                if (eDomainTargetRx is not null && eDomainTargetRx.IsChecked != true)
                {
                    eDomainTargetRx.IsChecked = true;
                }
                var disTargetRx = PrescriptionDisList.FirstOrDefault(i => i.RxDisNumber == checkedRx);
                if (disTargetRx is not null && disTargetRx.IsChecked != true)
                {
                    disTargetRx.IsChecked = true;
                }
            }

            // Reselect Rx if deleted
            if (SelectedTabIndex == (int)RxListTab.Dis)
            {
                // The captured number is reselected only when the matching tab is the current one,
                // without updating the prescription service.
                SetSelectedItem(selectedRxDisNumber, updatePrescriptionService: false);
            }
            else if (SelectedTabIndex == (int)RxListTab.ElectronicRxDomain)
            {
                SetSelectedItem(selectedPrescriptionNumber, updatePrescriptionService: false);
            }
        }

        /// <summary>
        /// Ordering hook for a list tab. Here it returns the items unchanged; derived view models
        /// may override it.
        /// </summary>
        protected virtual IEnumerable<ServiceTreeItemViewModel> SortPrescriptions(RxListTab rxListTab, List<LastServiceTreeItemViewModel> rxItems)
        {
            return rxItems;
        }

        /// <summary>
        /// Matches each DIS summary to local prescriptions and returns the tree items to show on
        /// the DIS side. It also writes DIS data back into the matched local items. The display
        /// option is read from the same event object after Publish returns. Null input gives null,
        /// which LoadDisPrescriptionService already screens out.
        /// </summary>
        private IEnumerable<LastServiceTreeItemViewModel> UpdateDisLocalPrescriptions(IEnumerable<DisPrescriptionServiceSummaryDataContract> summary)
        {
            if (summary == null) return null;

            var DisDisplayOptionEvent = new DisDisplayOptionGetValueEvent();
            EventManager.Publish(DisDisplayOptionEvent);

            var disPrescriptions = new List<LastServiceTreeItemViewModel>();

            // Action for handling prescriptions based on options
            Action<LastServiceTreeItemViewModel> handlePrescription = newItem =>
            {
                // Used for DIS records with no usable local match. They are kept for
                // AllPrescriptions or PrescriptionsOnEHROnly.
                if (DisDisplayOptionEvent.NewDisDisplayOption == DisDisplayOption.AllPrescriptions || DisDisplayOptionEvent.NewDisDisplayOption == DisDisplayOption.PrescriptionsOnEHROnly)
                {
                    disPrescriptions.Add(newItem);
                }
            };

            // Action for handling prescriptions based on options
            Action<LastServiceTreeItemViewModel> hanldeDisPrescription = newItem =>
            {
                // Used for DIS records that have a local match. They are kept for AllPrescriptions
                // or LocalPrescriptionsLinkedToEHR.
                if (DisDisplayOptionEvent.NewDisDisplayOption == DisDisplayOption.AllPrescriptions || DisDisplayOptionEvent.NewDisDisplayOption == DisDisplayOption.LocalPrescriptionsLinkedToEHR)
                {
                    disPrescriptions.Add(newItem);
                }
            };

            Action<LastServiceTreeItemViewModel> hanldeDeletedPrescription = newItem =>
            {
                // Adds the item whatever the display option is.
                disPrescriptions.Add(newItem);
            };

            foreach (var disRx in summary)
            {
                // Transfer-in records are matched on TxDisNumber; all other records are matched on
                // RxDisNumber.
                var disNumber = disRx.Attribute != PrescriptionAttribute.TransferIn ? disRx.RxDisNumber : disRx.TxDisNumber;
                var matchLocalRxLst = SearchLocalDisNumber(disNumber);
                // Only the first local match decides between the unmatched and matched paths.
                var matchLocalRx = matchLocalRxLst.FirstOrDefault();

                // A DIS record with no local match, or whose first match is a renewal that has
                // been deleted, is shown as a DIS-only item. dorvaFen domain items are kept whatever
                // the display option; the others only for Both or PrescriptionOnly.
                if (matchLocalRx is null ||
                    (matchLocalRx.PrescriptionAttribute == PrescriptionAttribute.Renew && matchLocalRx.IsDeleted))
                {
                    var newItem = CreateDisPrescriptionServiceTreeItemViewModel(disRx);
                    if (newItem.PrescriptionSecondLevelGroup == PrescriptionSecondLevelGroup.ElectronicRxDomain)
                    {
                        hanldeDeletedPrescription(newItem);
                        continue;
                    }
                    handlePrescription(newItem);
                    continue;
                }

                var dispPrescriptionTreeItemViewModel = CreateDisPrescriptionServiceTreeItemViewModel(disRx);

                // Every local match is attached to the DIS item, not only the first one.
                dispPrescriptionTreeItemViewModel.LocalDisPrescription = matchLocalRxLst.ToList();

                hanldeDisPrescription(dispPrescriptionTreeItemViewModel);
                // The local item is updated whether or not the display option kept the DIS item. A
                // transfer-in is skipped when its TxDisNumber differs from the local one. Example:
                // a DIS transfer-in with TxDisNumber "A", matched to a local prescription whose
                // TxDisNumber is "B", is listed but does not refresh that local prescription.
                if (disRx.Attribute != PrescriptionAttribute.TransferIn || disRx.TxDisNumber == matchLocalRx.PrescriptionServiceSummary.TxDisNumber)
                {
                    var localRx = matchLocalRx.PrescriptionServiceSummary;
                    // RefreshTo is applied with the local summary. The DIS record is then stored
                    // on the local item, and the local summary is set again with true.
                    disRx.RefreshTo(localRx);
                    matchLocalRx.DisPrescriptionServiceSummary = disRx;
                    matchLocalRx.SetPrescriptionServiceSummary(localRx, true);
                }
            }

            return disPrescriptions;
        }

        private void OnDisDisplayOptionChangedEvent(DisDisplayOptionChangedEvent obj)
        {
            // A display option change triggers a full DIS cache refresh for the active patient.
            // Without an active patient, nothing happens.
            if (ViewModelFactory.ApplicationContext.ActivePatient is not null)
            {
                DisDataHandler.RefreshPatientProfileCache(ViewModelFactory.ApplicationContext.ActivePatient.UniqueId, DisProfileDataType.All);
            }
        }

        /// <summary>
        /// This is the completion callback passed to Controller.LoadList. It clears the loading
        /// flag both locally and through the raised event. It reselects the service only after a
        /// filter was applied, then asks compliance and work order statuses to refresh.
        /// </summary>
        public void RefreshCallback(bool refreshAfterApplyFilter = false)
        {
            OnRxProfileLoadingEvent(false);
            Raise(new PrescriptionServiceTreeViewViewModelEvent.RxProfileLoadingEvent(this, false));

            if (refreshAfterApplyFilter)
            {
                SetSelectedService();
            }
            EventManager.Publish(new RefreshRxAssessComplianceEvent());
            EventManager.Publish(new RefreshWorkOrderStatusesEvent());
        }

        public event Action<object> SetTreeviewSelectedItem;

        /// <summary>
        /// Filters are reset to their defaults only when this is not a filter-applied refresh and
        /// focusTab is set.
        /// </summary>
        public void Refresh(bool async = true, bool filterApplied = false, bool focusTab = true)
        {
            var patientUniqueId = ViewModelFactory.ApplicationContext.ActivePatient?.UniqueId ?? Guid.Empty;

            if (!filterApplied && focusTab)
            {
                RefreshFilters(true);
            }

            // Without an active patient, nothing is loaded and the loading state is never set, so
            // there is nothing for RefreshCallback to undo.
            if (patientUniqueId != Guid.Empty)
            {
                OnRxProfileLoadingEvent(true);
                Raise(new PrescriptionServiceTreeViewViewModelEvent.RxProfileLoadingEvent(this, true));

                // RefreshCallback is the method in this class that clears the loading state set
                // just above.
                Controller.LoadList(new GetLastPrescriptionServiceBasicSummaryListDataContract
                    {
                        PatientUniqueId = patientUniqueId,
                        PrescriptionFilter = _prescriptionFilter,
                        ApplyFilter = filterApplied,
                        ActivePrescriptionIdentifier = ViewModelFactory.ApplicationContext.ActivePrescriptionService?.PrescriptionSpecific.PrescriptionIdentifier,
                        DisplayDeleteRx = DisplayDeleteRx,
                    }, LoadCallback, RefreshCallback,
                    async, focusTab);
            }
        }

        /// <summary>
        /// IsOnClearRxList is true only while the lists are being emptied. Replacing
        /// PrescriptionTotalCounts runs its setter, which adds placeholders and raises count
        /// notifications.
        /// </summary>
        public void Clear(PrescriptionFilterDataContract defaultFilter = null)
        {
            IsOnClearRxList = true;
            DisQueryContinuation = null;
            ClearPrescriptionList(PrescriptionMainList);
            ClearPrescriptionList(PrescriptionDeferredList);
            ClearPrescriptionList(PrescriptionOTCList);
            ClearPrescriptionList(PrescriptionReferenceList);
            ClearPrescriptionList(PrescriptionDisList);
            ClearPrescriptionList(PrescriptionAdministrativeServiceList);
            ClearPrescriptionList(PrescriptionElectronicRxDomainList);

            PrescriptionCounts = new List<PrescriptionCountDataContract>();
            PrescriptionTotalCounts = new List<PrescriptionCountDataContract>();

            IsOnClearRxList = false;
        }

        /// <summary>
        /// Items are copied with ToList before Clear so each one's cleanup is queued from a stable
        /// snapshot.
        /// </summary>
        private static void ClearPrescriptionList(ObservableConcurrentCollection<ServiceTreeItemViewModel> prescriptionList)
        {
            prescriptionList.OfType<LastServiceTreeItemViewModel>().ToList().ForEach(UnsubscribeLastPrescriptionViewModel);
            prescriptionList.Clear();
        }

        private static void UnsubscribeLastPrescriptionViewModel(LastServiceTreeItemViewModel lastPrescriptionViewModel)
        {
            if (lastPrescriptionViewModel == null)
            {
                return;
            }
            Func<object, bool> possibleTimeConsumingOperation = listItemViewModel =>
            {
                ((LastServiceTreeItemViewModel)listItemViewModel).CleanUpSubscriptions();
                return true;
            };

            // The cleanup of each item is started as its own task, so clearing does not wait on
            // CleanUpSubscriptions. The lambda returns true only to fit the Func<object, bool>
            // shape.
            TaskManager.StartNewWithNoContext(possibleTimeConsumingOperation, lastPrescriptionViewModel);
        }

        private PrescriptionFilterType DefaultPrescriptionFilter
        {
            get
            {
                // Only All is accepted from configuration; a missing, unparseable or
                // other value falls back to ClinicalRelevant.
                if (Enum.TryParse(GetConfiguration<string>(ConfigurationProperty.RxSummaryFilterPreferences),
                        out PrescriptionFilterType result) && result == PrescriptionFilterType.All)
                {
                    return PrescriptionFilterType.All;
                }

                // Default
                return PrescriptionFilterType.ClinicalRelevant;
            }
        }

        public List<PrescriptionCountDataContract> PrescriptionCounts
        {
            // Created lazily, so reading this never yields null, even after null is assigned.
            get => _prescriptionCounts ??= new List<PrescriptionCountDataContract>();
            set
            {
                // Unlike PrescriptionTotalCounts, assigning here raises no notification.
                _prescriptionCounts = value;
            }
        }

        public List<PrescriptionCountDataContract> PrescriptionTotalCounts
        {
            get => _prescriptionTotalCounts ??= new List<PrescriptionCountDataContract>();
            set
            {
                _prescriptionTotalCounts = value;
                // Placeholders are added before counts are raised, so listeners see the adjusted
                // list.
                AddPlaceHolders();
                RaiseCountChanged();
            }
        }

        /// <summary>
        /// True while loading, or when any group reports a total count above zero.
        /// </summary>
        public bool PrescriptionsFound => LoadingData || PrescriptionTotalCounts.Any(x => x.Count > 0);
    }
}
