/*
 * Keeps the prescription tree's rows placed and selected as services are added, reloaded or
 * deleted. Top-level rows live in per-group collections ordered by GetNewIndex, and history rows
 * sit under their LastServiceTreeItemViewModel parent, newest first, at positions from
 * GetNewChildIndex. The reload methods turn incoming contracts into summaries, pick an index and
 * hand off to AddToCollection. AddToCollection inserts, replaces or moves the row, keeps the group
 * total count in step and raises collection and filter updates. Selection goes through the generic
 * SetSelectedItem, which searches top-level rows before their children and sets
 * UpdatePrescriptionService around each IsSelected change.
 */
using System.Windows.Controls;

using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF.ViewModelService.Event;
using Pharmacy.DataContract.Enum;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Comparer;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.DIS;
using Infrastructure.WPF;
using Pharmacy.Common.Helper;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Event.Prescription.Argument;
using static Pharmacy.Presentation.Container.Event.Prescription.PrescriptionServiceTreeViewViewModelEvent;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.Interface.RxList;
using Pharmacy.Presentation.Resources;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;

using Ixbenia.Data;

using Infrastructure.DataContract.DIS;

using Unity;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels.RxList
{
    public partial class PrescriptionServiceTreeViewViewModel
    {
        /// <summary>
        /// Computes where summary belongs in containingCollection: top-level rows follow
        /// _prescriptionServiceSummaryComparer order, each row's history entries sit right after
        /// it, and placeholder rows stay ahead of all others. The result is an insert position in
        /// containingCollection itself, not in the temporary ordered list.
        /// </summary>
        private static int GetNewIndex(DataContract.Prescription.PrescriptionServiceSummaryDataContract summary,
            ObservableConcurrentCollection<ServiceTreeItemViewModel> containingCollection)
        {
            // Only top-level rows of other prescriptions are taken, so an existing row for the
            // same prescription, such as the one being reloaded, does not compete with the new
            // summary for its slot.
            var unorderedSortedSet = new SortedSet<DataContract.Prescription.PrescriptionServiceSummaryDataContract>(containingCollection
                .Where(i => (i is LastServiceTreeItemViewModel) && i.PrescriptionIdentifier != summary.PrescriptionIdentifier)
                .Select(i => i.PrescriptionServiceSummary)
                ,_prescriptionServiceSummaryComparer) ;

            // The set orders by the comparer, so the new summary lands among the other top-level
            // summaries at its sorted position.
            unorderedSortedSet.Add(summary);
                        
            List<DataContract.Prescription.PrescriptionServiceSummaryDataContract> unorderedList = new List<DataContract.Prescription.PrescriptionServiceSummaryDataContract>();

            // Flattens the tree as displayed: each top-level summary, followed by the collection's
            // non-top-level rows that share its prescription identifier, ordered by the history
            // comparer.
            foreach (var u in unorderedSortedSet)
            {
                unorderedList.Add(u);
                unorderedList.AddRange(
                    containingCollection.ToArray().Where(i => !(i is LastServiceTreeItemViewModel))
                        .Select(i => i.PrescriptionServiceSummary)
                        .Where(i => i.PrescriptionIdentifier == u.PrescriptionIdentifier)
                        .OrderBy(i => i, new PrescriptionServiceSummaryHistoryComparer()));
            }

            // The position in the flattened list only serves to find the neighbour before summary;
            // it is not the collection index.
            var index = unorderedList.IndexOf(summary);

            if (index > 0)
            {
                // Every entry other than summary came from containingCollection, so the row
                // holding the preceding summary is found by reference and the new row goes right
                // after it. Example: for a flattened list [A, A-history, new, B] with A-history at
                // collection index 2, the result is 3. An index of 0 is kept and means the top.
                var itemRightBefore = unorderedList[--index] ;
                index = containingCollection.IndexOf(containingCollection.First(i => i.PrescriptionServiceSummary == itemRightBefore)) + 1;
            }

            // If the summary is placeholder that is always on top ..
            if (summary is PlaceholderSummaryDataContract)
            {
                // Checked after the computation, so a placeholder gets 0 whatever its sort
                // position.
                return 0;
            }

            // A non-placeholder summary is never placed above the first real row. Example: with
            // one placeholder at 0 and a computed index of 0, firstRxIndex is 1 and 1 is returned.
            // With no real row at all, the computed index is returned unchanged.
            var firstRx = containingCollection.FirstOrDefault(c => !(c is PlaceholderTreeItemViewModel));
            if (firstRx == null)
                return index;

            var firstRxIndex = containingCollection.IndexOf(firstRx);
            if (index >= firstRxIndex)
                return index;

            return firstRxIndex;
        }

        /// <summary>
        /// Wraps a bare service in a GetLastPrescriptionServiceDataContract so both kinds of caller
        /// share the reload logic below.
        /// </summary>
        private void ReloadPrescriptionServiceItem(ServiceTreeItemViewModel serviceToReload, DataContract.Prescription.PrescriptionServiceDataContract prescriptionService,
            bool select = false, bool refreshContextOnly = false)
        {
            ReloadPrescriptionServiceItem(serviceToReload, new DataContract.Prescription.GetLastPrescriptionServiceDataContract { Service = prescriptionService }, select, refreshContextOnly);
        }

        /// <summary>
        /// Replaces serviceToReload with a row built from lastPrescriptionService. A top-level row
        /// is removed from its group and reinserted at its sorted position, possibly in another
        /// group; a history row is removed from its parent and reinserted by service date. Then
        /// select marks the new row selected and raises the event, while refreshContextOnly only
        /// raises the event. When no row is produced, neither happens.
        /// </summary>
        private void ReloadPrescriptionServiceItem(ServiceTreeItemViewModel serviceToReload, DataContract.Prescription.GetLastPrescriptionServiceDataContract lastPrescriptionService, bool select = false, bool refreshContextOnly = false)
        {             
            ServiceTreeItemViewModel treeItemViewModel = null;
            // The old row is deselected before it is removed.
            serviceToReload.IsSelected = false;
            
            var lastRx = serviceToReload as LastServiceTreeItemViewModel;
            if (lastRx != null)
            {
                // Uses the same configuration settings as the converting AddToCollection overload,
                // so the temporary view model sees the same summary values.
                var nextRefillBuffer = ViewModelFactory.ApplicationContext.GetConfiguration<int>(ConfigurationProperty.RxNextRefillDatePercentBuffer);
                var useNextRamqDispenseDate = ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.UseNextRamqDispenseDate);
                var prescriptionServiceSummary = PrescriptionServiceSummaryHelper.Convert(lastPrescriptionService, nextRefillBuffer, useNextRamqDispenseDate);
                // lastRxModel is never added anywhere; it only lets GetCollectionBasedOnGroup find
                // the target group and gives GetNewIndex its summary.
                var lastRxModel = CreateLastServiceTreeItemViewModel(prescriptionServiceSummary);

                // Removal and the count decrement come before GetNewIndex, so the old row is not
                // in the collection being ordered.
                UnsubscribeLastPrescriptionViewModel(lastRx);
                GetCollectionBasedOnGroup(lastRx).Remove(lastRx);
                UpdateGroupTotalCount(GetCollectionBasedOnGroup(lastRx), -1);

                var index = GetNewIndex(lastRxModel.PrescriptionServiceSummary, GetCollectionBasedOnGroup(lastRxModel));
                // AddToCollection treats an index of 0 as a request to compute one, so a computed
                // 0 is just recomputed with the same result.
                treeItemViewModel = AddToCollection(lastPrescriptionService, index: index);

                if (treeItemViewModel.PrescriptionServiceSummary != null && lastRx.PrescriptionServiceSummary != null)
                {
                    // The old row's device flag, DIS status code and sync flag are carried over
                    // onto the new summary, replacing what the conversion produced.
                    var prescriptionSummary = treeItemViewModel.PrescriptionServiceSummary;
                    prescriptionSummary.IsDevice = lastRx.PrescriptionServiceSummary.IsDevice;
                    prescriptionSummary.DisStatusCode = lastRx.PrescriptionServiceSummary.DisStatusCode;
                    prescriptionSummary.DisPrescriptionRequireSync = lastRx.PrescriptionServiceSummary.DisPrescriptionRequireSync;
                    treeItemViewModel.PrescriptionServiceSummary = prescriptionSummary;

                    // For DIS prescription, we need to pick the status from the DIS information...
                    if (lastRx.DisPrescriptionServiceSummary != null && treeItemViewModel is LastServiceTreeItemViewModel disTreeItemViewModel)
                        disTreeItemViewModel.DisPrescriptionServiceSummary= lastRx.DisPrescriptionServiceSummary ;
                }
            }
            else
            {

                // A non-top-level row is a history child: its parent is found by unique id, the
                // child is removed by reference and a new one is inserted at the date-ordered
                // position. Only the first matching parent is changed.
                foreach (var last in AllPrescriptions.OfType<LastServiceTreeItemViewModel>())
                {
                    if (last.Children.Any(p => p.PrescriptionServiceUniqueId == serviceToReload.PrescriptionServiceUniqueId))
                    {
                        last.Children.Remove(serviceToReload);

                        var index = GetNewChildIndex(last, lastPrescriptionService.Service.PrescriptionServiceSpecific.ServiceDate);
                        treeItemViewModel = AddToCollection(lastPrescriptionService, parent: last, index: index);
                        break;
                    }
                }
            }

            if (treeItemViewModel != null)
            {
                if (select)
                {
                    // Select the reloaded item.
                    treeItemViewModel.IsSelected = true;
                    // Listeners receive the reloaded service as the selected prescription.
                    Raise(new SelectedPrescription(this, new PrescriptionSelectionArgument(lastPrescriptionService.Service)));
                }
                else if (refreshContextOnly)
                {
                    // UpdatePrescriptionService is false only while the event is raised and always
                    // ends true; this branch does not mark the row selected.
                    treeItemViewModel.UpdatePrescriptionService = false;

                    Raise(new SelectedPrescription(this, new PrescriptionSelectionArgument(lastPrescriptionService.Service)));

                    treeItemViewModel.UpdatePrescriptionService = true;
                }
            }

        }

        /// <summary>
        /// Retrieves the next history item position.
        /// </summary>
        private static int GetNewChildIndex(LastServiceTreeItemViewModel parent, DateTime? serviceDate)
        {
            // Without a service date, the new child goes to the top.
            if (!serviceDate.HasValue)
                return 0;

            // Children stay newest first: the new child goes before the first child with a
            // strictly earlier date. Example: with children on days 30, 20 and 10, a new day 25
            // gives index 1, and a new day 5 finds no earlier child and goes to the end, index 3.
            // A child with an equal date lands after the existing one, and dateless children are
            // skipped in the search.
            var firstChildWithLowerServiceDate = parent.Children.FirstOrDefault(p => 
                p.ServiceDate != null && p.ServiceDate < serviceDate);

            if (firstChildWithLowerServiceDate == null)
                return parent.Children.Count;

            return parent.Children.IndexOf(firstChildWithLowerServiceDate);
        }

        #region AddToCollection

        /// <summary>
        /// Adds the specified lastPrescriptionService argument to its group collection, or refreshes it in the history
        /// of the specified parent.  If the index to add the item is zero, a new index is computed from the sort order
        /// of the collection.
        /// </summary>
        private ServiceTreeItemViewModel AddToCollection(DataContract.Prescription.PrescriptionServiceSummaryDataContract lastPrescriptionService, int index = 0, LastServiceTreeItemViewModel parent = null)
        {
            // A null summary adds nothing and yields null.
            if (lastPrescriptionService == null)
                return null;

            // A placeholder for a prescription already shown is not added again. If the found
            // row's selected service has no patient yet, the placeholder's patient id is copied
            // onto it, and null is returned.
            if (lastPrescriptionService is PlaceholderSummaryDataContract)
            {
                ObservableConcurrentCollection<ServiceTreeItemViewModel> _;

                var item = FindServiceTreeItemViewModelInCollections(
                    (p,disOnly) => p.PrescriptionIdentifier == lastPrescriptionService.PrescriptionIdentifier, out _);

                if (item != null)
                {
                    var service = item.GetSelectedItem();
                    if (service.PatientUniqueId == Guid.Empty)
                        service.PatientUniqueId = lastPrescriptionService.PatientUniqueId;
                    return null;
                }
            }

            // Find out the official Index of the item from the CachedCollection
            var insertIndex = -1;
            // Finds any row with the same service unique id across the group collections;
            // insertIndex stays -1 when there is none and later decides between insert and
            // replace.
            var existingTreeItemViewModel = FindServiceTreeItemViewModelInCollections((t,disOnly) =>
                t.PrescriptionServiceUniqueId == lastPrescriptionService.UniqueId, out ObservableConcurrentCollection<ServiceTreeItemViewModel> containerList);

            if (existingTreeItemViewModel != null && containerList != null)
                insertIndex = containerList.IndexOf(existingTreeItemViewModel);

            var serviceTreeItem = default(ServiceTreeItemViewModel);

            // Set the prescriber context.
            var prescriberSearchViewModel = ViewModelFactory.ViewModelContainer.Resolve<IPrescriberSearchViewModel>();
            // The navigation result's context is used further down as the health professional for
            // a history refresh.
            var navigationResult = RequestNavigate(prescriberSearchViewModel, NavigationRequestType.SetContext
                    , new ViewParameterCollection { { "PrescriberUniqueId", lastPrescriptionService.PrescriberUniqueId } });

            if (parent == null)
            {
                // A fresh view model is created every time, even when an existing row will be
                // replaced.
                serviceTreeItem = CreateLastServiceTreeItemViewModel(lastPrescriptionService);

                var serviceTreeItemCollection = GetCollectionBasedOnGroup(serviceTreeItem);

                // A row that moves to another group leaves its old collection and is inserted as new.
                if (insertIndex != -1 && containerList != serviceTreeItemCollection)
                {
                    // Resetting insertIndex makes the row count as new in its target group, where
                    // the count is incremented again below.
                    containerList.Remove(existingTreeItemViewModel);
                    UpdateGroupTotalCount(containerList, -1);
                    insertIndex = -1;
                }

                // Here 0 means compute the position, so position 0 is only reached when
                // GetNewIndex returns it.
                if (index == 0)
                    index = GetNewIndex(lastPrescriptionService, serviceTreeItemCollection);

                var serviceTreeItemVm = (LastServiceTreeItemViewModel)serviceTreeItem;

                // Add or replace in the current collection.
                if (insertIndex == -1)
                {
                    // The summary is assumed to be a full summary here; as yields null otherwise
                    // and the next line would throw.
                    var model = serviceTreeItem.PrescriptionServiceSummary as DataContract.Prescription.PrescriptionServiceSummaryDataContract;
                    // For a new row, the exclusion flag is recomputed from the client filters,
                    // replacing any value set by the converting overload.
                    model.IsExcludedFromFilter = IsValidClientFilters(serviceTreeItemVm) ? false : true;
                    serviceTreeItemCollection.Insert(index, serviceTreeItemVm);

                    // If it's a new prescription service let's increase the total count ...
                    UpdateGroupTotalCount(serviceTreeItemCollection, 1);
                }

                // If the item is found in the collection ..
                else if (serviceTreeItemCollection.Count > insertIndex)
                {
                    // Replace the exsiting information by the new information ...
                    serviceTreeItemCollection[insertIndex] = serviceTreeItemVm;
                }
            }

            // Otherwise let's update the history
            else
            {
                // The history path leaves group collections and counts alone; the parent's
                // RefreshServiceTreeItem produces the row at index, with the context passed as
                // null unless the navigation returned a HealthProfessionalDataContract.
                var healthProfessionalContext = navigationResult.Context as HealthProfessionalDataContract;
                serviceTreeItem = parent.RefreshServiceTreeItem(lastPrescriptionService, healthProfessionalContext, index);
            }

            // Raised on every path that reaches here, including a replace that leaves counts
            // unchanged.
            RaiseCollectionsChanged();
            RaisePropertyChanged(() => DisQueryContinuation);

            // Update the filter if required..
            if (serviceTreeItem != null)
                UpdateFilters(serviceTreeItem.PrescriptionServiceSummary);

            return serviceTreeItem;
        }       

        /// <summary>
        /// Add item to the UI collection and apply the filter status
        /// </summary>
        private ServiceTreeItemViewModel AddToCollection(DataContract.Prescription.GetLastPrescriptionServiceDataContract lastPrescriptionService, bool isExcludedFromFilter = false, int index = 0, LastServiceTreeItemViewModel parent = null)
        {
            // Converts with the refill-date buffer percentage and the RAMQ dispense-date setting
            // from configuration, then delegates. isExcludedFromFilter only persists for replaced
            // and history rows, because new top-level rows recompute it.
            var nextRefillBuffer = ViewModelFactory.ApplicationContext.GetConfiguration<int>(ConfigurationProperty.RxNextRefillDatePercentBuffer);
            var useNextRamqDispenseDate = ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.UseNextRamqDispenseDate);

            var convert = PrescriptionServiceSummaryHelper.Convert(lastPrescriptionService, nextRefillBuffer, useNextRamqDispenseDate);
            convert.IsExcludedFromFilter = isExcludedFromFilter;

            return AddToCollection(convert, index, parent);
        }


        #endregion AddToCollection

        /// <summary>
        /// Selects the DIS row with this RxDisNumber; a null or empty number only deselects the
        /// current row. Rows whose summary is not a DIS summary never match.
        /// </summary>
        private ServiceTreeItemViewModel SetSelectedItem(string rxDisNumber, bool updatePrescriptionService)
        {
            return SetSelectedItem(rxDisNumber, string.IsNullOrEmpty, 
                i => 
                    i.PrescriptionServiceSummary is DataContract.DIS.DisPrescriptionServiceSummaryDataContract
                    && i.PrescriptionServiceSummary.RxDisNumber == rxDisNumber
                , updatePrescriptionService);
        }

        private void SetSelectedItem(DataContract.Prescription.PrescriptionServiceDataContract prescriptionService, bool updatePrescriptionService)
        {
            // The transfer id comes from the transfer-out record, else the transfer-in record,
            // else is empty; the selector uses it to tell transfer rows of the same service apart
            // from the plain row.
            var prescriptionServiceUniqueId = prescriptionService.PrescriptionServiceSpecific.UniqueId;
            var transferUniqueId = prescriptionService.IsTransferOut() ? prescriptionService.PrescriptionSpecific.Transfer.UniqueId :
                                   prescriptionService.IsTransferIn() ? prescriptionService.PrescriptionSpecific.TransferIN.UniqueId : Guid.Empty;

            SetSelectedItem(prescriptionServiceUniqueId, transferUniqueId, updatePrescriptionService);
        }

        private ServiceTreeItemViewModel SetSelectedItem(Guid prescriptionServiceUniqueId, Guid transferUniqueId, bool updatePrescriptionService)
        {
            // With an empty transfer id, only non-transfer rows with the service id match;
            // otherwise transfer rows whose transferred or transfer-in id equals it also match.
            return SetSelectedItem(prescriptionServiceUniqueId, id => id == Guid.Empty,
                i =>
                    i.PrescriptionServiceUniqueId == prescriptionServiceUniqueId && ((transferUniqueId == Guid.Empty && !i.IsTransferRx)  ||
                        (i.IsTransferRx && (i.TransferredUniqueId == transferUniqueId || i.TransferInUniqueId == transferUniqueId)))
                , updatePrescriptionService);
        }

        /// <summary>
        /// An empty id deselects the current row and returns it rather than null. Otherwise
        /// top-level rows are searched first, then the children of each top-level row in order. The
        /// first match is selected with UpdatePrescriptionService set to the caller's value during
        /// the IsSelected change, then set back to true. With no match, the current selection stays
        /// and null is returned.
        /// </summary>
        private ServiceTreeItemViewModel SetSelectedItem<T>(T prescriptionServiceId, Func<T, bool> emptyServiceEvaluator, Func<ServiceTreeItemViewModel, bool> itemSelector, bool updatePrescriptionService)
        {
            var currentItem = GetSelectedItem();
            if (emptyServiceEvaluator(prescriptionServiceId))
            {
                if (currentItem != null)
                    currentItem.IsSelected = false;
                return currentItem;
            }
            // The current row carries the caller's flag only while the search runs; it is set back
            // to true before the new row is selected.
            if (currentItem != null)
                currentItem.UpdatePrescriptionService = updatePrescriptionService;

            var itemToSelect = AllPrescriptions.FirstOrDefault(itemSelector);

            if (itemToSelect == null)
            {
                foreach (var rxViewModel in AllPrescriptions.OfType<LastServiceTreeItemViewModel>())
                {
                    itemToSelect = rxViewModel.Children.FirstOrDefault(p => itemSelector(p));

                    if (itemToSelect != null)
                        break;
                }
            }

            // Reactivate update ...
            if (currentItem != null)
                currentItem.UpdatePrescriptionService = true;
            
            if (itemToSelect != null)
            {
                itemToSelect.UpdatePrescriptionService = updatePrescriptionService;
                itemToSelect.IsSelected = true;
                itemToSelect.UpdatePrescriptionService = true;
            }
            return itemToSelect;
        }

        public ServiceTreeItemViewModel GetSelectedItem()
        {
            return SelectedPrescription;
        }

        /// <summary>
        /// Looks up by prescription identifier, first among top-level rows and then among history
        /// children, returning null when absent. Where several services share a prescription, the
        /// first match in that order wins.
        /// </summary>
        public ServiceTreeItemViewModel GetItemToRefresh(Guid prescriptionIdentifier)
        {
            var treeItemViewModel = AllPrescriptions.FirstOrDefault(p => p.PrescriptionIdentifier == prescriptionIdentifier);

            if (treeItemViewModel == null)
            {
                foreach (var last in AllPrescriptions.OfType<LastServiceTreeItemViewModel>())
                {
                    treeItemViewModel = last.Children.FirstOrDefault(p => p.PrescriptionIdentifier == prescriptionIdentifier);

                    if (treeItemViewModel != null)
                        break;
                }
            }
            return treeItemViewModel;
        }

        /// <summary>
        /// Same two-level search as GetItemToRefresh, keyed on the service unique id instead.
        /// </summary>
        protected ServiceTreeItemViewModel GetItemToRefreshForService(Guid prescriptionServiceUniqueId)
        {
            var treeItemViewModel = AllPrescriptions.FirstOrDefault(p => p.PrescriptionServiceUniqueId == prescriptionServiceUniqueId);

            if (treeItemViewModel == null)
            {
                foreach (var t in AllPrescriptions)
                {
                    if (t is LastServiceTreeItemViewModel last)
                    {
                        treeItemViewModel = last.Children.FirstOrDefault(p => p.PrescriptionServiceUniqueId == prescriptionServiceUniqueId);

                        if (treeItemViewModel != null)
                            break;
                    }
                }
            }
            return treeItemViewModel;
        }

        /// <summary>
        /// An event triggered upon deletion of a prescription. This handler removes the corresponding TreeItemViewModel
        /// from the generic collection.
        /// </summary>
        /// <param name="prescriptionIdentifier">The UniqueId of the deleted prescription to remove.</param>
        public void OnPrescriptionDeleted(Guid prescriptionIdentifier)
        {
            // The predicate ignores disOnly and matches on the prescription identifier alone.
            bool PredInt(ServiceTreeItemViewModel s, bool disOnly) => s.PrescriptionIdentifier == prescriptionIdentifier;

            // Only the first matching row is removed.
            var service = FindServiceTreeItemViewModelInCollections(PredInt, out var containerList);
            // If not found, ignore it.
            if (service != null)
            {
                // if the collection contain the prescription let's removed it ...
                containerList.Remove(service);
                // The group total count drops by one with the removal, as on the other removal
                // paths.
                UpdateGroupTotalCount(containerList, -1);

                // Select next element if the prescription being removed is the selected prescription
                if (ViewModelFactory.ApplicationContext.ActivePrescriptionService != null &&
                    ViewModelFactory.ApplicationContext.ActivePrescriptionService.PrescriptionSpecific.PrescriptionIdentifier == prescriptionIdentifier)
                    SelectFirstService();
            }
        }

        /// <summary>
        /// Selects the first visible top-level row. When none is visible, it raises
        /// SelectedPrescription with an empty selection argument and returns null.
        /// </summary>
        private ServiceTreeItemViewModel SelectFirstService()
        {
            var firstService = GetFirstVisibleService();
            if (firstService != null)
            {
                firstService.IsSelected = true;
                return firstService;
            }
            Raise(new SelectedPrescription(this, new PrescriptionSelectionArgument()));

            return null;
        }

        private LastServiceTreeItemViewModel GetFirstVisibleService()
        {
            // Only top-level rows are considered, in AllPrescriptions order, so a history child is
            // never chosen.
            return AllPrescriptions.OfType<LastServiceTreeItemViewModel>().FirstOrDefault(lst => lst.IsVisible);
        }
    }
}
