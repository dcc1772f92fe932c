/*
 * Keeps the prescription tree in step when one prescription is refilled, reloaded or replaced, and
 * keeps the per-group counters right. Each entry point first looks up the prescription's
 * last-service node by prescription identifier and returns without change when there is none. It
 * then swaps or adds summaries, moves the node and its history rows into the list its group now
 * maps to, and updates the counts. History rows sit directly below their last-service node in the
 * same flat list, sorted by the history comparer, and every move of the node takes them along.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Infrastructure.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Workflow;
using Infrastructure.WPF.ViewModelService;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Common;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Comparer;
using Pharmacy.Presentation.Common;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.Interface.RxList;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels.RxList
{
    public partial class PrescriptionServiceTreeViewViewModel : ContainerViewModel, IPrescriptionServiceTreeViewViewModel
    {
        #region Refill Method

        /// <summary>
        /// Handles an incoming refill, whose first summary is the new service. If that service is
        /// already in a list, a plain summary (no DIS or Tx numbers, not a transfer out) is
        /// completed in place. Otherwise the comparer decides: a result of zero or more makes the
        /// refill the new last service, moving the old summary into history if history is shown; a
        /// negative result with history not loaded selects the current last service; otherwise the
        /// refill is added as a history child.
        /// </summary>
        private void AddRefillPrescriptionService(RxListLoadParameters parameters)
        {
            var lastService = (LastServiceTreeItemViewModel)SearchByPrescriptionIdentifier(parameters.SelectedPrescription, null, null);

            if (lastService == null)
            {
                return;
            }

            var refilledPrescriptionService = parameters.PrescriptionServiceSummaryCollection.First();

            // The incoming summary does not carry the DIS status or the deleted-service flag, so
            // both come from the node that is already shown.
            refilledPrescriptionService.DisStatusCode = lastService.PrescriptionServiceSummary.DisStatusCode;
            refilledPrescriptionService.HaveMoreRecentDeletedService = GetHaveMoreRecentDeletedService(lastService);

            Func<ServiceTreeItemViewModel, bool, bool> findExistingPrescription = (s, disOnly) => s.PrescriptionServiceUniqueId.Equals(refilledPrescriptionService.PrescriptionServiceUniqueId);
            var prescriptionCollection = FindServiceTreeItemViewModelInCollections(findExistingPrescription, out _);

            if (prescriptionCollection != null
                && refilledPrescriptionService.TxDisNumber == null
                && refilledPrescriptionService.RxDisNumber == null
                && !refilledPrescriptionService.IsTransferOut())
            {
                prescriptionCollection.CompletePrescriptionServiceSummary(refilledPrescriptionService);
                return;
            }

            parameters.SelectedPrescriptionService = refilledPrescriptionService.UniqueId;

            var comparisonResult = new PrescriptionServiceSummaryHistoryComparer().Compare(lastService.PrescriptionServiceSummary, refilledPrescriptionService);

            // && binds tighter than ||, so this is (deferred and transfer out) or (has a service
            // date and no history). In either case there is no history left to fetch, so the
            // children count as loaded and the branches below can add rows directly.
            if (lastService.Deferred && refilledPrescriptionService.IsTransferOut() || (lastService.ServiceDate != null && !lastService.PrescriptionServiceSummary.HaveHistory))
            {
                lastService.AreChildrenLoaded = true;
            }

            if (comparisonResult >= 0)
            {
                // The old summary is pushed down into history only when history is already shown,
                // and either the incoming batch does not already contain it or the refill is a
                // transfer out. Otherwise it would be added twice or put into an unloaded list.
                if (lastService.AreChildrenLoaded && parameters.PrescriptionServiceSummaryCollection.All(item => item.PrescriptionServiceUniqueId != lastService.PrescriptionServiceUniqueId) || refilledPrescriptionService.IsTransferOut() && lastService.AreChildrenLoaded)
                {
                    lastService.LoadCallback(new List<PrescriptionServiceSummaryDataContract> { lastService.PrescriptionServiceSummary });
                }

                lastService.SetLastServiceTreeItemDataContract(refilledPrescriptionService);
            }
            else if (!lastService.AreChildrenLoaded)
            {
                parameters.SelectedPrescriptionService = lastService.PrescriptionServiceUniqueId;
            }
            else
            {
                lastService.LoadCallback(new List<PrescriptionServiceSummaryDataContract> { refilledPrescriptionService });
            }

            // Runs on every branch that gets past the early return, because the new summary may
            // change the node's group or sort position.
            UpdateLastServicePosition(lastService);
            UpdatePrescriptionTotalCounts();
        }

        /// <summary>
        /// Moves the node's history rows from the list they were in to the list the node now sits
        /// in. When the lists differ, one item moves between groups, so the old group's count drops
        /// by one and the new group's count rises by one.
        /// </summary>
        private void UpdateLastServiceHistoryPositions(ObservableConcurrentCollection<ServiceTreeItemViewModel> previousGroup, ObservableConcurrentCollection<ServiceTreeItemViewModel> newGroup, LastServiceTreeItemViewModel lastService)
        {
            var historyArray = previousGroup.OfType<HistoryServiceTreeItemViewModel>()
                                            .Where(item => item.Parent.Equals(lastService)).ToList();

            RefreshHistoryList(previousGroup, newGroup, historyArray, lastService);

            if (!ReferenceEquals(previousGroup, newGroup))
            {
                UpdateGroupTotalCount(previousGroup, -1);
                UpdateGroupTotalCount(newGroup, +1);
            }
        }

        /// <summary>
        /// Changes both the per-group total and the matching entry in PrescriptionCounts by the
        /// same delta, then raises the change. For example, moving a node out of the deferred list
        /// calls this with -1 on that list and +1 on the target.
        /// </summary>
        private void UpdateGroupTotalCount(ObservableConcurrentCollection<ServiceTreeItemViewModel> group, int delta)
        {
            var groupCount = GetGroupCount(group);

            if (groupCount != null)
            {
                UpdatePrescriptionCounts(groupCount.PrescriptionSecondLevelGroup, delta);
                groupCount.Count += delta;
                RaiseCountChanged();
            }
        }

        private void UpdatePrescriptionCounts(PrescriptionSecondLevelGroup secondLevelGroup, int delta)
        {
            // If no entry exists for the level yet, one is created that starts at the delta, so a
            // first call with -1 records -1.
            var pre = PrescriptionCounts.FirstOrDefault(c => c.PrescriptionSecondLevelGroup == secondLevelGroup);

            if (pre == null)
            {
                PrescriptionCounts.Add(new PrescriptionCountDataContract
                {
                    PrescriptionSecondLevelGroup = secondLevelGroup,
                    Count = delta,
                    Id = (int)secondLevelGroup,
                    UniqueId = Guid.NewGuid()
                });
            }
            else
            {
                pre.Count += delta;
            }
        }

        private PrescriptionCountDataContract GetGroupCount(ObservableConcurrentCollection<ServiceTreeItemViewModel> group)
        {
            // A group that matches none of the known lists is counted as None. The
            // checks below are independent ifs, so if one collection matched several of them, the
            // last match would win.
            var level = PrescriptionSecondLevelGroup.None;

            if (ReferenceEquals(group, PrescriptionMainList))
                level = PrescriptionSecondLevelGroup.Prescriptions;

            if (ReferenceEquals(group, PrescriptionDeferredList))
                level = PrescriptionSecondLevelGroup.Deferred;

            if (ReferenceEquals(group, PrescriptionReferenceList))
                level = PrescriptionSecondLevelGroup.Reference;

            if (ReferenceEquals(group, PrescriptionOTCList))
                level = PrescriptionSecondLevelGroup.OTC;

            if (ReferenceEquals(group, PrescriptionDisList))
                level = PrescriptionSecondLevelGroup.DIS;

            if (ReferenceEquals(group, PrescriptionAdministrativeServiceList))
                level = PrescriptionSecondLevelGroup.AdministrativeService;

            if (ReferenceEquals(group, PrescriptionElectronicRxDomainList))
                level = PrescriptionSecondLevelGroup.ElectronicRxDomain;

            // Creates a zero entry the first time a level is seen, so callers always get an object
            // they can add to.
            var pre = PrescriptionTotalCounts.FirstOrDefault(c => c.PrescriptionSecondLevelGroup == level);
            if (pre == null)
            {
                pre = new PrescriptionCountDataContract
                {
                    Count = 0,
                    PrescriptionSecondLevelGroup = level
                };
                PrescriptionTotalCounts.Add(pre);
            }

            return pre;
        }

        #endregion

        #region Prescription Load Methods

        /// <summary>
        /// Replaces the children of the matching last-service node with the loaded collection, then
        /// refreshes the totals.
        /// </summary>
        private void AddChildPrescriptionCollection(RxListLoadParameters parameters)
        {
            var lastService = (LastServiceTreeItemViewModel)SearchByPrescriptionIdentifier(parameters.SelectedPrescription, null, null);

            if (lastService == null)
            {
                return;
            }

            lastService.ReloadCallback(parameters.PrescriptionServiceSummaryCollection);
            UpdatePrescriptionTotalCounts();
        }

        /// <summary>
        /// Inserts sorted history rows just after the selected prescription, shifted by
        /// startingIndex. For example, with the prescription at index 4 and startingIndex 2, the
        /// first row goes to index 7 and the next to 8. Rows already in the list are skipped and
        /// take no slot. Their event subscriptions are started on a separate task so the insert
        /// does not wait for them.
        /// </summary>
        private static void AddHistoryForPrescriptionList(ObservableConcurrentCollection<ServiceTreeItemViewModel> prescriptionList, List<HistoryServiceTreeItemViewModel> prescriptionServiceTreeItemViewModeCollection, ServiceTreeItemViewModel selectedPrescription, int startingIndex)
        {
            if (selectedPrescription != null)
            {
                prescriptionServiceTreeItemViewModeCollection.Sort(
                    new ServiceTreeItemViewModelComparer(new PrescriptionServiceSummaryHistoryComparer()));

                // We need to insert the history in order of the years if the history dates span more than one year
                var currentTransferIndex = prescriptionList.IndexOf(selectedPrescription);
                var index = currentTransferIndex + startingIndex + 1;

                foreach (var item in prescriptionServiceTreeItemViewModeCollection)
                {
                    if (!prescriptionList.Contains(item))
                    {
                        var model = item;
                        TaskManager.StartNewWithNoContext(() =>
                            {
                                model.SubscribeHistoryServiceTreeItemEvents();
                            }
                        );

                        prescriptionList.Insert(index, item);
                        index = index + 1;
                    }
                }
            }
        }

        private void RemoveHistoryForPrescriptionList(ObservableConcurrentCollection<ServiceTreeItemViewModel> prescriptionList, IEnumerable<ServiceTreeItemViewModel> serviceTreeItemViewModelCollection)
        {
            // The input is made into an array once, so the same items are removed from the list
            // and then unsubscribed. An empty input starts no task.
            var serviceTreeItemViewModels = serviceTreeItemViewModelCollection as ServiceTreeItemViewModel[] ?? serviceTreeItemViewModelCollection.ToArray();
            if (serviceTreeItemViewModels.Any())
            {
                prescriptionList.RemoveRange(serviceTreeItemViewModels);
                TaskManager.StartNewWithNoContext(() => Unsubscribe(serviceTreeItemViewModels.Cast<IViewModel>().ToArray()));
            }
        }

        /// <summary>
        /// Removes the given history rows from the previous list, then inserts them in comparer
        /// order directly after the selected prescription in the new list. The two lists may be the
        /// same object, and then this just re-sorts the rows in place. When selectedPrescription is
        /// null, the rows are removed and not put back.
        /// </summary>
        private static void RefreshHistoryList(ObservableConcurrentCollection<ServiceTreeItemViewModel> previousList, ObservableConcurrentCollection<ServiceTreeItemViewModel> newList, IEnumerable<ServiceTreeItemViewModel> historyArray, ServiceTreeItemViewModel selectedPrescription)
        {
            if (historyArray != null)
            {
                var serviceTreeItemViewModelCollection = historyArray.ToList();
                previousList.RemoveRange(serviceTreeItemViewModelCollection);

                if (selectedPrescription != null)
                {
                    serviceTreeItemViewModelCollection.Sort(
                        new ServiceTreeItemViewModelComparer(new PrescriptionServiceSummaryHistoryComparer()));

                    // We need to insert the history in order of the years if the history dates span more than one year
                    var currentTransferIndex = newList.IndexOf(selectedPrescription);
                    var index = currentTransferIndex + 1;

                    foreach (var item in serviceTreeItemViewModelCollection)
                    {
                        if (!newList.Contains(item))
                        {
                            newList.Insert(index, item);
                            index = index + 1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the whole history of a prescription from a full load. The collection is sorted
        /// first, so each FirstOrDefault below picks the earliest match in that order. The node
        /// becomes the scheduled service if there is one, else the current active one, else the
        /// first item. First throws if the collection is empty.
        /// </summary>
        private void AddAllPrescriptionHistory(RxListLoadParameters parameters)
        {
            var lastService = (LastServiceTreeItemViewModel)SearchByPrescriptionIdentifier(parameters.SelectedPrescription, null, null);

            if (lastService == null)
            {
                return;
            }

            lastService.Children.Clear();

            parameters.PrescriptionServiceSummaryCollection.Sort(_prescriptionServiceSummaryComparer);

            lastService.PrescriptionServiceSummary = parameters.PrescriptionServiceSummaryCollection
                                                               .FirstOrDefault(i => i.Status == RecordStatus.Scheduled) ??
                                                     parameters.PrescriptionServiceSummaryCollection
                                                               .FirstOrDefault(i => i.IsCurrentActiveService) ??
                                                     parameters.PrescriptionServiceSummaryCollection.First();

            // Every other service becomes a history child. A service that shares the node's unique
            // id is also kept when the node is a transfer prescription and that service is either
            // a non-transfer or a transfer out with a different transfer id. These are separate
            // rows that share the id.
            lastService.LoadCallback(
                parameters.PrescriptionServiceSummaryCollection
                          .Where(
                              i => i.PrescriptionServiceUniqueId !=
                                   lastService.PrescriptionServiceSummary.PrescriptionServiceUniqueId ||
                                   i.IsTransferOut() && lastService.IsTransferRx &&
                                   i.TryGetTransferUniqueId() != lastService.TransferredUniqueId ||
                                   !i.IsTransfer() && lastService.IsTransferRx).ToList());
            UpdateLastServicePosition(lastService);
            UpdatePrescriptionTotalCounts();

            // After a full history load the selection is set on the last service itself.
            parameters.SelectedPrescriptionService = lastService.PrescriptionServiceUniqueId;
        }

        /// <summary>
        /// Moves the node to the place its current summary calls for. It finds the list that holds
        /// it now, removes it there, and inserts it at the sorted index in the list its group maps
        /// to. The node's history rows then follow it.
        /// </summary>
        private void UpdateLastServicePosition(LastServiceTreeItemViewModel lastService)
        {
            Func<ServiceTreeItemViewModel, bool, bool> findExistingPrescription = (s, disOnly) => s.PrescriptionServiceUniqueId.Equals(lastService.PrescriptionServiceUniqueId);
            FindServiceTreeItemViewModelInCollections(findExistingPrescription, out var prescriptionCollection);

            // For the refilled prescription we need to check select
            var isSelected = false;
            // The selection is checked before the remove and insert and set again after them, so
            // the selection stays on the node through the move.
            if (_selectedPrescription == lastService)
            {
                isSelected = true;
            }

            var positionCollection = GetCollectionBasedOnGroup(lastService);

            // Remove the prescription from its initial position
            prescriptionCollection.Remove(lastService);

            // Get the new index of the prescription
            var newIndex = GetNewIndex(lastService.PrescriptionServiceSummary, positionCollection);

            // insert at new position
            positionCollection.Insert(newIndex, lastService);

            if (isSelected)
            {
                _selectedPrescription = lastService;
            }

            // The first call moves the history rows from the old list and fixes the counts. The
            // second call gathers every history row of the node now in the target list and places
            // them as one sorted block just below it. It changes no counts because both list
            // arguments are the same object.
            UpdateLastServiceHistoryPositions(prescriptionCollection, positionCollection, lastService);
            UpdateLastServiceHistoryPositions(positionCollection, positionCollection, lastService);
        }

        /// <summary>
        /// True when a deleted child is on a later calendar day than the last service, or on the
        /// same day with a higher Tx number. For example, last Tx 100 and a deleted child on the
        /// same day with Tx 105 gives true; a deleted child on an earlier day gives false. Time of
        /// day is ignored, and items without a service date never count.
        /// </summary>
        private static bool GetHaveMoreRecentDeletedService(LastServiceTreeItemViewModel lastService)
        {
            return lastService.Children.Any(p => p.IsDeleted && lastService.ServiceDate != null && p.ServiceDate != null && (lastService.ServiceDate.Value.Date < p.ServiceDate.Value.Date || (lastService.ServiceDate.Value.Date == p.ServiceDate.Value.Date && lastService.TxNumber < p.TxNumber)));
        }

        /// <summary>
        /// Applies a reload of one service and picks how to handle it. A placeholder node is
        /// dropped, a missing prescription is added as new, a reload of the current last service
        /// replaces it, and a different Tx number on the same prescription is treated as a refill.
        /// Any other match, such as a history row, just gets its summary swapped.
        /// </summary>
        private void ReplacePrescriptionCollection(RxListLoadParameters parameters)
        {
            var item = SearchByPrescriptionIdentifier(parameters.SelectedPrescription, parameters.SelectedPrescriptionService, parameters.SelectedTransferService);
            var lastService = item as LastServiceTreeItemViewModel;

            if (item is PlaceholderTreeItemViewModel)
            {
                // Placeholders take up a slot in their group's count, so removing one lowers that
                // count. If it was selected, the selection moves to the first service of the new
                // data.
                var collection = GetCollectionBasedOnGroup(item);
                collection.Remove(item);
                UpdateGroupTotalCount(collection, -1);
                if (item.IsSelected)
                {
                    parameters.SelectionMode = SelectionMode.SelectFirstService;
                }

                lastService = null;
                item = null;
            }

            if (lastService == null && item == null)
            {
                AddNewPrescriptionCollection(parameters);
                SelectPrescription(parameters);
            }
            else
            {
                var serviceDataContract = parameters.PrescriptionServiceSummaryCollection.First();

                if (lastService != null && parameters.SelectedPrescriptionService.GetValueOrDefault().Equals(lastService.PrescriptionServiceUniqueId))
                {
                    ReplacePrescriptionItem(parameters, lastService);
                }
                else if (lastService != null && serviceDataContract.PrescriptionIdentifier == lastService.PrescriptionIdentifier && serviceDataContract.TxNumber != lastService.TxNumber)
                {
                    // A second Tx number on the same prescription means there is now more than one
                    // service, so the summary is marked as having history before the refill path
                    // runs. That path does its own repositioning and selection, which is why this
                    // returns early.
                    serviceDataContract.HaveHistory = true;

                    AddRefillPrescriptionService(parameters);
                    return;
                }
                else
                {
                    if (lastService == null)
                    {
                        // The match was a history row or a transfer row, not the last-service
                        // node. The node is looked up again by prescription only, so its batch
                        // status and the filters below come from the parent.
                        lastService = (LastServiceTreeItemViewModel)SearchByPrescriptionIdentifier(parameters.SelectedPrescription, null, null);
                    }

                    item.PrescriptionServiceSummary = serviceDataContract;
                    lastService.BatchManagementStatus = item.PrescriptionServiceSummary.BatchManagementStatus;
                }

                SelectPrescription(parameters);
                UpdateFilters(lastService.PrescriptionServiceSummary);
            }
        }

        private void ReplacePrescriptionItem(RxListLoadParameters parameters, LastServiceTreeItemViewModel lastService)
        {
            // Uses the first summary of the load as the replacement.
            var serviceDataContract = parameters.PrescriptionServiceSummaryCollection.First();
            ReplacePrescriptionItem(lastService, serviceDataContract);
        }

        /// <summary>
        /// Swaps the node's summary for a reloaded one and keeps the fields the reload does not
        /// carry. If either the incoming or the current summary is a transfer out, the result is
        /// built as a transfer summary. It is copied from the transfer data first and then from the
        /// incoming data, so the incoming values are applied last.
        /// </summary>
        private void ReplacePrescriptionItem(LastServiceTreeItemViewModel lastService, PrescriptionServiceSummaryDataContract dataContract)
        {
            var serviceDataContract = dataContract;
            var transferDataContract = dataContract as TransferPrescriptionServiceSummaryDataContract;

            // The incoming summary is used as the transfer source only when it is itself a
            // transfer out. Otherwise the current summary is tried, so a reload that arrives as a
            // plain summary still keeps its transfer-out data.
            if (transferDataContract == null || !transferDataContract.IsTransferOut())
            {
                transferDataContract = lastService.PrescriptionServiceSummary as TransferPrescriptionServiceSummaryDataContract;
            }

            if (transferDataContract != null && transferDataContract.IsTransferOut())
            {
                serviceDataContract = new TransferPrescriptionServiceSummaryDataContract();
                ((TransferPrescriptionServiceSummaryDataContract)serviceDataContract).CopyFrom(transferDataContract);
                serviceDataContract.CopyFrom(dataContract);
                // The history row that shares the node's unique id shows the same service, so its
                // validation flags are updated to match.
                var historyViewModel = lastService.Children
                              .Where(i => i.PrescriptionServiceUniqueId == lastService.PrescriptionServiceUniqueId)
                              .FirstOrDefault();
                if (historyViewModel != null)
                {
                    historyViewModel.IsRxEntryValidated = serviceDataContract.IsRxEntryValidated;
                    historyViewModel.IsContentContainerValidated = serviceDataContract.IsContentContainerValidated;
                }
            }

            // Note flags, DIS status, history flag and entity links are taken from the summary
            // being replaced. The deleted-service flag is worked out again from the current
            // children.
            serviceDataContract.HasPrescriptionNote = lastService.PrescriptionServiceSummary.HasPrescriptionNote;
            serviceDataContract.HasDispenseNote = lastService.PrescriptionServiceSummary.HasDispenseNote;
            serviceDataContract.HasAlertNote = lastService.PrescriptionServiceSummary.HasAlertNote;
            serviceDataContract.DisStatusCode = lastService.PrescriptionServiceSummary.DisStatusCode;
            serviceDataContract.HaveHistory = lastService.PrescriptionServiceSummary.HaveHistory;
            serviceDataContract.HaveMoreRecentDeletedService = GetHaveMoreRecentDeletedService(lastService);
            serviceDataContract.PrescriptionEntityLinks = lastService.PrescriptionServiceSummary.PrescriptionEntityLinks;

            lastService.PrescriptionServiceSummary = serviceDataContract;

            // The new summary may change the group or sort date, so the node and its history are
            // placed again.
            UpdateLastServicePosition(lastService);
        }
        #endregion
    }
}
