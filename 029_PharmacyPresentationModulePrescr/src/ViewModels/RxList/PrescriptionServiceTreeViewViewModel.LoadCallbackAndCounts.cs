/*
 * Merges the result of a prescription load into the tree view's per-group lists and keeps the
 * count collections, checked state and quick-selection shortcut in step with it. LoadCallback
 * turns summaries into item view models and marks them with the active patient's portal requests
 * and pre-authorized refills. UpdateLocalPrescriptionServices then places each item in the list
 * that GetCollectionBasedOnGroup picks, replacing an existing item with the same Rx number. Two
 * change handlers later re-apply requests or refills to items already loaded and clear items no
 * longer referenced. MustUpdateQuickRxSelectionShortcut stops the per-check shortcut update while
 * LoadCallback rebuilds the shortcut itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Common;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Pharmacy.Common;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container.Event.Prescription;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Note;
using Pharmacy.Presentation.Module.Prescription.Common;
using Pharmacy.Presentation.Module.Prescription.Interface.RxList;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.Container;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels.RxList
{
    public partial class PrescriptionServiceTreeViewViewModel : ContainerViewModel,
        IPrescriptionServiceTreeViewViewModel
    {
   

        #region Private Methods
        /// <summary>
        /// Raises both count properties and the list visibility, header and found-state
        /// notifications, because all of these are derived from the counts.
        /// </summary>
        private void RaiseCountChanged()
        {
            RaisePropertyChanged(()=> PrescriptionTotalCounts);
            RaisePropertyChanged(() => PrescriptionsFound);
            RaiseListVisibilityChanged();
            RaiseListsHeaderContentChanged();
            RaiseListsPrescriptionFoundChanged();
        }

        /// <summary>
        /// With no active patient the request goes out with Guid.Empty. The result arrives through
        /// the callback and replaces PrescriptionTotalCounts with a new list instead of editing the
        /// existing one.
        /// </summary>
        private void UpdatePrescriptionTotalCounts()
        {
            Guid activePatientUniqueId = ViewModelFactory.ApplicationContext.ActivePatient == null ? Guid.Empty : ViewModelFactory.ApplicationContext.ActivePatient.UniqueId;
            Controller.GetPrescriptionTotalCounts(activePatientUniqueId, counts => 
                PrescriptionTotalCounts = counts.ToList());
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Expects a non-null summary collection, because it calls Any on it directly; the count
        /// and checked collections are optional and skipped when null. It returns the same summary
        /// collection it was given.
        /// </summary>
        public List<PrescriptionServiceSummaryDataContract> LoadCallback(PrescriptionServiceTreeViewViewModelCallbackData prescriptionServiceTreeViewViewModelCallbackData)
        {

            if (prescriptionServiceTreeViewViewModelCallbackData.PrescriptionServiceSummaryCollection.Any())
            {
                var prescriptionServiceSummaryViewModelCollection = prescriptionServiceTreeViewViewModelCallbackData.PrescriptionServiceSummaryCollection
                    .Select(CreateLastServiceTreeItemViewModel)
                    .ToList();

                if (ViewModelFactory.ApplicationContext.ActivePatient != null)
                {

                    if (ViewModelFactory.ApplicationContext.ActivePatient.TorsaTroRequestCollection != null &&
                        ViewModelFactory.ApplicationContext.ActivePatient.TorsaTroRequestCollection.Any())
                    {
                        prescriptionServiceSummaryViewModelCollection.ForEach(item =>
                        {
                            // For each item this takes the request with the highest RequestId that
                            // lists the item's RxNumber. For example, if requests 5 and 9 both
                            // contain Rx 123, request 9 is attached. An item that no request lists
                            // gets null.
                            item.SetPatientPortalRequest(ViewModelFactory.ApplicationContext.ActivePatient.TorsaTroRequestCollection
                                .OrderByDescending(r => r.RequestId)
                                .FirstOrDefault(r => r.Prescriptions.Any(p => p.RxNumber.Value == item.RxNumber)));
                        });
                    }

                    if (ViewModelFactory.ApplicationContext.ActivePatient.PatientPreAuthorizedRefills != null &&
                        ViewModelFactory.ApplicationContext.ActivePatient.PatientPreAuthorizedRefills.Prescriptions != null &&
                        ViewModelFactory.ApplicationContext.ActivePatient.PatientPreAuthorizedRefills.Prescriptions.Any())
                    {
                        prescriptionServiceSummaryViewModelCollection.ForEach(item =>
                        {
                            // Array.IndexOf compares each entry with OriginalRxNumber through
                            // Equals. On a match the whole refill contract is attached to the
                            // item; otherwise null is attached.
                            item.SetPreAuthorizedRefill(Array.IndexOf(ViewModelFactory.ApplicationContext.ActivePatient.PatientPreAuthorizedRefills.Prescriptions, item.OriginalRxNumber) >= 0 ?
                                ViewModelFactory.ApplicationContext.ActivePatient.PatientPreAuthorizedRefills : null);
                        });
                    }
                }

                // Runs only when there are summaries, so an empty load leaves the current lists
                // untouched but still applies the counts and checks below.
                UpdateLocalPrescriptionServices(prescriptionServiceSummaryViewModelCollection);
            }

            if (prescriptionServiceTreeViewViewModelCallbackData.PrescriptionCountCollection != null)
            {
                PrescriptionCounts = prescriptionServiceTreeViewViewModelCallbackData.PrescriptionCountCollection.ToList();
            }
            if (prescriptionServiceTreeViewViewModelCallbackData.PrescriptionTotalCountCollection != null)
            {
                PrescriptionTotalCounts = prescriptionServiceTreeViewViewModelCallbackData.PrescriptionTotalCountCollection.ToList();
            }

            // Restores checks by service id. Ids with no loaded item are ignored, and this code
            // only sets checks and never clears them.
            if (prescriptionServiceTreeViewViewModelCallbackData.PrescriptionServiceSummaryCheckedCollection != null)
            {
                foreach (Guid prescriptionServiceUniqueId in prescriptionServiceTreeViewViewModelCallbackData.PrescriptionServiceSummaryCheckedCollection)
                {
                    ServiceTreeItemViewModel prescriptionToSelected = AllPrescriptions.FirstOrDefault(i => i.PrescriptionServiceUniqueId == prescriptionServiceUniqueId);
                    if (prescriptionToSelected != null)
                    {
                        prescriptionToSelected.IsChecked = true;
                    }
                }
            }

            // Same restore, keyed by prescription identifier instead of service id.
            if (prescriptionServiceTreeViewViewModelCallbackData.PrescriptionIdentifierCustomCheckedCollection != null)
            {
                foreach (Guid prescriptionIdentifier in prescriptionServiceTreeViewViewModelCallbackData.PrescriptionIdentifierCustomCheckedCollection)
                {
                    ServiceTreeItemViewModel prescriptionToSelected = AllPrescriptions.FirstOrDefault(i => i.PrescriptionIdentifier == prescriptionIdentifier);
                    if (prescriptionToSelected != null)
                    {
                        prescriptionToSelected.IsChecked = true;
                    }
                }
            }

            // The flag is false only while both shortcut updates run, so any
            // PrescritionServiceChecked raised in that window skips its own shortcut update. It is
            // set back to true afterwards.
            MustUpdateQuickRxSelectionShortcut = false;
            UpdateQuickRxSelectionShortcut();
            UpdatePatientPortalQuickRxSelection(prescriptionServiceTreeViewViewModelCallbackData.AutoSelectPatientPortalQuickRxSelection);
            MustUpdateQuickRxSelectionShortcut = true;

            RaiseListsHeaderContentChanged();
            RaiseListsPrescriptionFoundChanged();
            RaiseListVisibilityChanged();
            RaisePropertyChanged(() => PrescriberFilterItems);

            return prescriptionServiceTreeViewViewModelCallbackData.PrescriptionServiceSummaryCollection;
        }

        /// <summary>
        /// Covers five lists; the DIS and electronic-domain lists add no placeholders to the
        /// totals.
        /// </summary>
        private void AddPlaceHolders()
        {
            AddPlaceholderToTotalCount(PrescriptionMainList, PrescriptionSecondLevelGroup.Prescriptions);
            AddPlaceholderToTotalCount(PrescriptionAdministrativeServiceList, PrescriptionSecondLevelGroup.AdministrativeService);
            AddPlaceholderToTotalCount(PrescriptionReferenceList, PrescriptionSecondLevelGroup.Reference);
            AddPlaceholderToTotalCount(PrescriptionOTCList, PrescriptionSecondLevelGroup.OTC);
            AddPlaceholderToTotalCount(PrescriptionDeferredList, PrescriptionSecondLevelGroup.Deferred);
        }

        /// <summary>
        /// Adds on top of any existing total, so each call adds the placeholders again. For
        /// example, two placeholders in the OTC list with an OTC total of 5 give 7; if there is no
        /// OTC entry, a new one with Count 2 is added. PrescriptionTotalCounts must be non-null.
        /// </summary>
        private void AddPlaceholderToTotalCount(IEnumerable<ServiceTreeItemViewModel> list, PrescriptionSecondLevelGroup group)
        {
            int placeHoldersCount = list.Count(p => p is PlaceholderTreeItemViewModel);
            if (placeHoldersCount > 0)
            {
                var totalCount = PrescriptionTotalCounts.FirstOrDefault(c => c.PrescriptionSecondLevelGroup == group);
                if (totalCount == null)
                {
                    PrescriptionTotalCounts.Add(new PrescriptionCountDataContract
                    {
                        PrescriptionSecondLevelGroup = group,
                        Count = placeHoldersCount
                    });
                }
                else
                {
                    totalCount.Count += placeHoldersCount;
                }
            }
        }

        /// <summary>
        /// Requests are applied in ascending RequestId, so when two requests list the same Rx, the
        /// higher id is set last and wins. This matches the descending pick in LoadCallback. Items
        /// that had a request and are not listed again are cleared afterwards, and a null or empty
        /// collection clears all of them.
        /// </summary>
        private void OnTorsaTroPatientRequestsChangedEvent(TorsaTroNewRequestRefillDataContract[] torsaTroRequestCollection)
        {
            var localServices = AllPrescriptions.OfType<LastServiceTreeItemViewModel>().ToList();
            var hasTorsaTroRequestLocalServices = localServices.Where(p => p.HasPatientPortalRequest).ToList();
            if (torsaTroRequestCollection != null && torsaTroRequestCollection.Any())
            {
                foreach (var request in torsaTroRequestCollection.OrderBy(r => r.RequestId))
                {
                    foreach (var prescription in request.Prescriptions)
                    {
                        // Only the first loaded item with this RxNumber is updated.
                        LastServiceTreeItemViewModel localServiceTreeItemViewModel = localServices.FirstOrDefault(p => p.RxNumber == prescription.RxNumber.Value);
                        if (localServiceTreeItemViewModel!=null)
                        {
                            localServiceTreeItemViewModel.SetPatientPortalRequest(request);
                            // Removing the item from the list marks it as still referenced, so the
                            // clearing loop below skips it.
                            if (hasTorsaTroRequestLocalServices.Contains(localServiceTreeItemViewModel))
                            {
                                hasTorsaTroRequestLocalServices.Remove(localServiceTreeItemViewModel);
                            }
                        }
                    }
                }
            }

            foreach (LastServiceTreeItemViewModel hasTorsaTroRequestLocalService in hasTorsaTroRequestLocalServices)
            {
                hasTorsaTroRequestLocalService.SetPatientPortalRequest(null);
            }

            UpdatePatientPortalQuickRxSelection();
        }
        
        /// <summary>
        /// Follows the same pattern as the request handler but matches on OriginalRxNumber with ==.
        /// Unlike that handler, it does not refresh the portal quick selection.
        /// </summary>
        private void OnPatientPreAuthorizedRefillsChangedEvent(PatientPreAuthorizedRefillsDataContract preAuthorizedRefills)
        {
            var localServices = AllPrescriptions.OfType<LastServiceTreeItemViewModel>().ToList();
            var hasPreAuthorizedRefillsLocalServices = localServices.Where(p => p.HasPreAuthorizedRefill).ToList();
            if (preAuthorizedRefills!=null && preAuthorizedRefills.Prescriptions != null && preAuthorizedRefills.Prescriptions.Any())
            {
                foreach (RxNumber rxNumber in preAuthorizedRefills.Prescriptions)
                {
                    LastServiceTreeItemViewModel localServiceTreeItemViewModel = localServices.FirstOrDefault(p => p.OriginalRxNumber == rxNumber);
                    if (localServiceTreeItemViewModel != null)
                    {
                        localServiceTreeItemViewModel.SetPreAuthorizedRefill(preAuthorizedRefills);
                        if (hasPreAuthorizedRefillsLocalServices.Contains(localServiceTreeItemViewModel))
                        {
                            hasPreAuthorizedRefillsLocalServices.Remove(localServiceTreeItemViewModel);
                        }
                    }
                }
            }

            foreach (LastServiceTreeItemViewModel hasTorsaTroRequestLocalService in hasPreAuthorizedRefillsLocalServices)
            {
                hasTorsaTroRequestLocalService.SetPreAuthorizedRefill(null);
            }
        }

        /// <summary>
        /// Candidates are local items, which excludes the DIS subtype. Each new item replaces the
        /// candidate with the same RxNumber at the same position. Removing a matched candidate
        /// means a second new item with that RxNumber is appended rather than replacing it again.
        /// Candidates with no match stay in their lists; removeServices only tracks which old items
        /// were taken.
        /// </summary>
        private void UpdateLocalPrescriptionServices(
            IList<LastServiceTreeItemViewModel> summaryPrescriptionServices)
        {
            var removeServices = AllPrescriptions.Where(rx=>rx is LastServiceTreeItemViewModel && !(rx is DisPrescriptionServiceTreeItemViewModel)).ToList();
            var newServices = new List<LastServiceTreeItemViewModel>();

            // Replace items
            foreach (var newService in summaryPrescriptionServices)
            {

                var localService = removeServices.FirstOrDefault(p => p.RxNumber == newService.RxNumber);
                if (localService == null)
                {
                    newServices.Add(newService);
                }
                else
                {
                    // The old item's group picks the list, so a replacement keeps the old item's
                    // list and position even if its own group differs.
                    var index = GetCollectionBasedOnGroup(localService).IndexOf(localService);
                    GetCollectionBasedOnGroup(localService)[index] = newService;
                    removeServices.Remove(localService);
                }
            }

            // Insert new services
            foreach (var newService in newServices)
            {
                // An unmatched item is appended to the end of the list its own group selects.
                GetCollectionBasedOnGroup(newService).Add(newService);
            }

            RaiseCollectionsChanged();
        }

        /// <summary>
        /// Raises all seven list properties and the compliance visibility. If the selected tab has
        /// become hidden, it then moves the selection to the first valid tab.
        /// </summary>
        private void RaiseCollectionsChanged()
        {
            RaisePropertyChanged(()=>PrescriptionOTCList);
            RaisePropertyChanged(()=>PrescriptionMainList);
            RaisePropertyChanged(()=>PrescriptionDeferredList);
            RaisePropertyChanged(()=>PrescriptionReferenceList);
            RaisePropertyChanged(()=>PrescriptionAdministrativeServiceList);
            RaisePropertyChanged(()=>PrescriptionDisList);
            RaisePropertyChanged(()=>PrescriptionElectronicRxDomainList);
            RaisePropertyChanged(() => IsRxAssessComplianceVisible);
            if (!IsSelectedTabVisible())
            {
                SelectFirstValidTabIndex();
            }
        }


        /// <summary>
        /// Inserts a total count into PrescriptionTotalCounts if the prescription's group is missing from the collection
        /// </summary>
        /// <param name="serviceTreeItemViewModel"></param>
        private void InsertPrescriptionTotalCounts(LastServiceTreeItemViewModel serviceTreeItemViewModel)
        {
            // Non-local items always count under Prescriptions. For local items each later check
            // overwrites the earlier ones, whereas GetCollectionBasedOnGroup returns at the first
            // match. So a local OTC item with no service date counts here under Deferred but is
            // placed in the OTC list. An entry is added only when its group is missing, and Count
            // is left at its default.
            PrescriptionSecondLevelGroup group = PrescriptionSecondLevelGroup.Prescriptions;

            if (serviceTreeItemViewModel.Group.Equals(PrescriptionGroup.Local))
            {
                if (serviceTreeItemViewModel.PrescriptionAttribute == Infrastructure.DataContract.Enum.PrescriptionAttribute.ReferenceRx)
                {
                    group = PrescriptionSecondLevelGroup.Reference;
                }

                if (serviceTreeItemViewModel.PrescriptionAttribute == Infrastructure.DataContract.Enum.PrescriptionAttribute.OverTheCounter)
                {
                    group = PrescriptionSecondLevelGroup.OTC;
                }

                if (serviceTreeItemViewModel.PrescriptionAttribute == Infrastructure.DataContract.Enum.PrescriptionAttribute.AdministrativeService)
                {
                    group = PrescriptionSecondLevelGroup.AdministrativeService;
                }

                if (!serviceTreeItemViewModel.ServiceDate.HasValue)
                {
                    group = PrescriptionSecondLevelGroup.Deferred;
                }
            }
            if (PrescriptionTotalCounts.All(c => c.PrescriptionSecondLevelGroup != group))
            {
                var totalCount = new PrescriptionCountDataContract {PrescriptionSecondLevelGroup = group};
                PrescriptionTotalCounts.Add(totalCount);
            }
        }

        private ObservableConcurrentCollection<ServiceTreeItemViewModel> GetCollectionBasedOnGroup(ServiceTreeItemViewModel serviceTreeItemViewModel)
        {
            // Sends a placeholder with a non-empty DIS number, the electronic flag set and
            // RxNumber 0 to the main list. As a side effect it sets _selectedTabIndex to -1, and
            // it does so on every call that hits this case.
            if (serviceTreeItemViewModel is PlaceholderTreeItemViewModel &&
                !string.IsNullOrEmpty(serviceTreeItemViewModel.RxDisNumber) &&
                serviceTreeItemViewModel.IsDisElectronicPrescription &&
                serviceTreeItemViewModel.RxNumber.Equals(0))
            {
                _selectedTabIndex = -1;
                return PrescriptionMainList;
            }

            // For local items the order decides: ReferenceRx, then OTC, then
            // AdministrativeService, and only then a missing service date selects Deferred.
            if (serviceTreeItemViewModel.Group == PrescriptionGroup.Local)
            {
                if (serviceTreeItemViewModel.PrescriptionAttribute == Infrastructure.DataContract.Enum.PrescriptionAttribute.ReferenceRx)
                {
                    return PrescriptionReferenceList;
                }
                if (serviceTreeItemViewModel.PrescriptionAttribute == Infrastructure.DataContract.Enum.PrescriptionAttribute.OverTheCounter)
                {
                    return PrescriptionOTCList;
                }
                if (serviceTreeItemViewModel.PrescriptionAttribute == Infrastructure.DataContract.Enum.PrescriptionAttribute.AdministrativeService)
                {
                    return PrescriptionAdministrativeServiceList;
                }
                if (!(serviceTreeItemViewModel.ServiceDate.HasValue))
                {
                    return PrescriptionDeferredList;
                }
            }

            // DIS items with any other second-level group fall through to the main list, as does
            // every group not handled above.
            if (serviceTreeItemViewModel.Group.Equals(PrescriptionGroup.DIS))
            {
                switch (serviceTreeItemViewModel.PrescriptionSecondLevelGroup)
                {
                    case PrescriptionSecondLevelGroup.DIS:
                    case PrescriptionSecondLevelGroup.MedicationDomain:
                        return PrescriptionDisList;
                    case PrescriptionSecondLevelGroup.ElectronicRxDomain:
                        return PrescriptionElectronicRxDomainList;
                }
            }

            return PrescriptionMainList;
        }

        #endregion
        #region Private Properties

        /// <summary>
        /// An item with an empty PrescriptionUniqueId is never counted. A null IsChecked counts as
        /// unchecked.
        /// </summary>
        public int CheckedPrescriptions { get { return AllPrescriptions.Count(vm => !vm.PrescriptionUniqueId.Equals(Guid.Empty) && vm.IsChecked.GetValueOrDefault()); } }
        private bool MustUpdateQuickRxSelectionShortcut { get; set; }

        #endregion

        #region events

        /// <summary>
        /// Forwards the check with the same source and argument. It updates the shortcut only when
        /// the flag allows, and always raises the checked counts.
        /// </summary>
        protected void PrescritionServiceChecked(ServiceTreeItemViewModelEvent.CheckedPrescription obj)
        {
           Raise( new PrescriptionServiceTreeViewViewModelEvent.CheckedPrescription(obj.EventSourceIdentifier, obj.Argument));

            if (MustUpdateQuickRxSelectionShortcut)
            {
                UpdateQuickRxSelectionShortcut();
            }
            RaiseCheckedPrescriptionCountsChanged();
        }

        /// <summary>
        /// Covers the total and five per-list checked counts; the DIS and electronic-domain lists
        /// have no checked count raised here.
        /// </summary>
        private void RaiseCheckedPrescriptionCountsChanged()
        {
            RaisePropertyChanged(() => CheckedPrescriptions);
            RaisePropertyChanged(() => CheckedPrescriptionsInMainList);
            RaisePropertyChanged(() => CheckedPrescriptionsInDeferredList);
            RaisePropertyChanged(() => CheckedPrescriptionsInOTCList);
            RaisePropertyChanged(() => CheckedPrescriptionsInReferenceList);
            RaisePropertyChanged(() => CheckedPrescriptionsInAdministrativeServiceList);
        }
        #endregion
    }
}
