/*
 * Handles events raised by individual prescription tree items and forwards them as events of this
 * tree view, together with the extra work each one needs. Selection events first clear the
 * selection of other items in the same collection, and checking events also announce that the
 * checked counts changed. History children added to or removed from a last-service item are copied
 * into or taken out of that item's group collection. Quick-selection shortcuts are shown or hidden
 * from configuration flags and the requests found on last-service items. A field carries a pending
 * auto-select request from one call of UpdatePatientPortalQuickRxSelection to a later one.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Patient;
using Infrastructure.DataContract.Prescription;
using Infrastructure.WPF.Helpers;
using Infrastructure.WPF.ViewModelService;
using Infrastructure.WPF.ViewModelService.Event;
using Microsoft.Practices.ObjectBuilder2;
using Unity;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Event.Prescription;
using Pharmacy.Presentation.Converter;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.Interface.RxList;
using Pharmacy.Presentation.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels.RxList
{
    public partial class PrescriptionServiceTreeViewViewModel : ContainerViewModel, IPrescriptionServiceTreeViewViewModel
    {
        private void UpdateQuickRxSelectionShortcut()
        {
            // Single throws if the shortcut list holds no entry, or more than one, for the Custom or
            // UnselectAll value, so the list must contain exactly one of each.
            SelectedQuickRxSelectionShortcut = CheckedPrescriptions > 0 ?
                QuickRxSelectionShortcutEnums.Single(q => q.Value == QuickRxSelectionShortcut.Custom) :
                QuickRxSelectionShortcutEnums.Single(q => q.Value == QuickRxSelectionShortcut.UnselectAll);
        }

        #region Delegates

        /// <summary>
        /// A true argument is stored in nextNullUpdatePatientPortalQuickRxSelectionValue, and a
        /// later call with null uses and clears it. For example, call(true) while no item has a
        /// portal request only sets the flag; a later call(null), once a request exists, selects
        /// the shortcut and resets the flag. An explicit true does not clear the flag, so the next
        /// null call with a visible shortcut selects it again. False never selects and leaves the
        /// flag unchanged.
        /// </summary>
        public void UpdatePatientPortalQuickRxSelection(bool? autoSelectPatientPortalQuickRxSelection = null)
        {
            // OfType keeps only last-service items, so history rows and other item types play no
            // part in showing or hiding any shortcut.
            var prescriptionList = GetCopyPrescriptionServiceRxList().OfType<LastServiceTreeItemViewModel>().ToList();
            if (ViewModelFactory.ApplicationContext.GetConfiguration<QuickSelectionOptionsActivation>(ConfigurationProperty.QuickSelectionOptionsActivation).HasFlag(QuickSelectionOptionsActivation.PatientPortalOrOrderRefill))
            {
                if (ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(OnDemandService.TorsaTro))
                {
                    // Each item's portal-request flag is refreshed before the Any check below, so
                    // the shortcut's visibility is based on current values.
                    prescriptionList.ForEach(i => i.RefreshHasPatientPortalRequest());
                    var patientPortalQuickRxSelection = QuickRxSelectionShortcutEnums.Single(q => q.Value == QuickRxSelectionShortcut.PatientPortal);
                    patientPortalQuickRxSelection.IsHiddenItem = !prescriptionList.Any(p => p.HasPatientPortalRequest);
                    if (autoSelectPatientPortalQuickRxSelection.HasValue && autoSelectPatientPortalQuickRxSelection.Value)
                    {
                        nextNullUpdatePatientPortalQuickRxSelectionValue = true;
                    }

                    if (!patientPortalQuickRxSelection.IsHiddenItem)
                    {
                        if (!autoSelectPatientPortalQuickRxSelection.HasValue)
                        {
                            autoSelectPatientPortalQuickRxSelection = nextNullUpdatePatientPortalQuickRxSelectionValue;
                            nextNullUpdatePatientPortalQuickRxSelectionValue = false;
                        }

                        // Value is safe to read here: either the argument had a value or it was
                        // just assigned from the bool field.
                        if (autoSelectPatientPortalQuickRxSelection.Value)
                        {
                            SelectedQuickRxSelectionShortcut = patientPortalQuickRxSelection;
                        }
                    }
                }
                else
                {
                    // When the on-demand service is inactive, the order-refill shortcut is used
                    // instead, and the auto-select argument and pending flag are not read or
                    // changed.
                    var patientPortalQuickRxSelection = QuickRxSelectionShortcutEnums.Single(q => q.Value == QuickRxSelectionShortcut.OrderRefill);
                    patientPortalQuickRxSelection.IsHiddenItem = !prescriptionList.Any(p => p.HasOrderRefillRequest);
                }
            }

            // This check does not depend on the one above, so with both flags set the renewal
            // shortcut is updated as well as the portal or refill shortcut.
            if (ViewModelFactory.ApplicationContext.GetConfiguration<QuickSelectionOptionsActivation>(ConfigurationProperty.QuickSelectionOptionsActivation)
                .HasFlag(QuickSelectionOptionsActivation.OrderRenewal))
            {
                var patientPortalQuickRxSelection = QuickRxSelectionShortcutEnums.Single(q => q.Value == QuickRxSelectionShortcut.OrderRenewal);
                patientPortalQuickRxSelection.IsHiddenItem = !prescriptionList.Any(p => p.HasOrderRenewalRequest);
            }
        }

        #endregion

        #region EventAggregator callbacks

        /// <summary>
        /// Other items are deselected before the event is forwarded, and the forwarded event keeps
        /// the original item as its source.
        /// </summary>
        protected void PrescritionServiceSelected(ServiceTreeItemViewModelEvent.SelectedPrescription selectedPrescription)
        {
            DeselectSiblingPrescriptions(selectedPrescription.Argument.PrescriptionSummarySelected);
            Raise(new PrescriptionServiceTreeViewViewModelEvent.SelectedPrescription(selectedPrescription.EventSourceIdentifier, selectedPrescription.Argument));
        }

        protected void StartConsultationPatientFile(ServiceTreeItemViewModelEvent.StartConsultationPatientFile startConsultationPatientFile)
        {
            // Unlike the selection events, this one is raised with the tree view itself as source.
            Raise(new PrescriptionServiceTreeViewViewModelEvent.StartConsultationPatientFile(this, startConsultationPatientFile.Argument));
        }

        private void OnRefreshItemEvent(ServiceTreeItemViewModelEvent.RefreshItemEvent refreshItemEvent)
        {
            RefreshListsView();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Finds the chosen item with up to three searches, each tried only while nothing has been
        /// found: by service id, then by Rx DIS number, then by Tx DIS number. It then clears
        /// IsSelected on every other item in the collection where the match was found. For example,
        /// a summary with an empty id and RxDisNumber set skips the id search and is matched by DIS
        /// number.
        /// </summary>
        private void DeselectSiblingPrescriptions(PrescriptionServiceSummaryDataContract prescriptionServiceSummaryDataContract)
        {
            ObservableConcurrentCollection<ServiceTreeItemViewModel> receiverCollection = null;
            ServiceTreeItemViewModel selectedItem = null;

            if (prescriptionServiceSummaryDataContract.PrescriptionServiceUniqueId != Guid.Empty)
            {
                var transfertId = prescriptionServiceSummaryDataContract.TryGetTransferUniqueId();
                // Without a transfer id, only items that are not transferred (empty
                // TransferredUniqueId) with the same service id match.
                Func<ServiceTreeItemViewModel, bool, bool> searchPredicate = (s, disOnly) => s.TransferredUniqueId.Equals(Guid.Empty) && s.PrescriptionServiceUniqueId.Equals(prescriptionServiceSummaryDataContract.PrescriptionServiceUniqueId);
                if (transfertId.HasValue)
                {
                    // With a transfer id, both the transfer id and the service id must match, so
                    // several transferred copies of one service are told apart.
                    searchPredicate = (s, disOnly) => s.TransferredUniqueId.Equals(transfertId) && s.PrescriptionServiceUniqueId.Equals(prescriptionServiceSummaryDataContract.PrescriptionServiceUniqueId);
                }

                selectedItem = FindServiceTreeItemViewModelInCollections(searchPredicate, out receiverCollection);
            }

            if (selectedItem == null && !string.IsNullOrEmpty(prescriptionServiceSummaryDataContract.RxDisNumber))
            {
                selectedItem = FindServiceTreeItemViewModelInCollections((p, disOnly) =>
                 { return p.RxDisNumber == prescriptionServiceSummaryDataContract.RxDisNumber; }, out receiverCollection);
            }

            if (selectedItem == null && !string.IsNullOrEmpty(prescriptionServiceSummaryDataContract.TxDisNumber))
            {
                // The attribute test reads the summary, not the item, so this search finds nothing
                // unless the selected summary is a TxRx capsule.
                selectedItem = FindServiceTreeItemViewModelInCollections((t, disOnly) =>
                { return t.RxDisNumber == prescriptionServiceSummaryDataContract.TxDisNumber && prescriptionServiceSummaryDataContract.Attribute == PrescriptionAttribute.TxRxCapsule; },
                    out receiverCollection);
            }

            // receiverCollection is set only by the search that found the item, so selected items
            // in other collections keep their selection.
            if (selectedItem != null && receiverCollection != null && receiverCollection.Any())
            {
                receiverCollection
                .Where(p => !p.Equals(selectedItem) && p.IsSelected)
                .ForEach(p => p.IsSelected = false);
            }
        }

        /// <summary>
        /// Each new last-service item is subscribed to seven of its events before its totals are
        /// inserted. When compliance assessment is active, it starts with an empty compliance list.
        /// </summary>
        internal LastServiceTreeItemViewModel CreateLastServiceTreeItemViewModel(PrescriptionServiceSummaryDataContract prescriptionServiceSummary)
        {
            var viewModel = CreateServiceItemViewModel<LastServiceTreeItemViewModel>(prescriptionServiceSummary);

            Subscribe<LastServiceTreeItemViewModelEvent.SelectedPrescription>(viewModel, OnSelectedPrescription);
            Subscribe<LastServiceTreeItemViewModelEvent.CheckedPrescription>(viewModel, OnCheckedPrescription);
            Subscribe<LastServiceTreeItemViewModelEvent.HistoryPrescription>(viewModel, OnHistoryPrescription);
            Subscribe<LastServiceTreeItemViewModelEvent.MouseOverPrescriptionEvent>(viewModel, OnMouseOverPrescriptionLastService);
            Subscribe<LastServiceTreeItemViewModelEvent.MouseOverHoaEvent>(viewModel, OnMouseOverHoaLastService);
            Subscribe<LastServiceTreeItemViewModelEvent.ChildrenCollectionChanged>(viewModel, OnChildrenCollectionChanged);
            Subscribe<LastServiceTreeItemViewModelEvent.StartConsultationPatientFile>(viewModel,OnStartConsultationPatientFileLastService);
            InsertPrescriptionTotalCounts(viewModel);

            if (RxAssessComplianceActive)
                viewModel.SetTherapeuticComplianceData(new List<TherapeuticComplianceItemDataContract>());
            return viewModel;
        }

        /// <summary>
        /// The group collection shows a last-service item's history children as rows of their own.
        /// This handler keeps them matching the item's child collection. Reset removes every
        /// history row belonging to the source item, Add inserts the new rows at the reported start
        /// index, and Remove deletes the rows that left. Other actions are ignored.
        /// </summary>
        private void OnChildrenCollectionChanged(LastServiceTreeItemViewModelEvent.ChildrenCollectionChanged obj)
        {
            NotifyCollectionChangedEventArgs changedArgument = obj.Argument;

            // A null argument is ignored, so no group collection is changed.
            if (changedArgument == null)
                return;

            if (changedArgument.Action.Equals(NotifyCollectionChangedAction.Reset))
            {
                LastServiceTreeItemViewModel parent = obj.EventSourceIdentifier as LastServiceTreeItemViewModel;
                var historyItemToRemove = GetCollectionBasedOnGroup(parent).OfType<HistoryServiceTreeItemViewModel>();
                RemoveHistoryForPrescriptionList(GetCollectionBasedOnGroup(parent), historyItemToRemove.Where(item => item.Parent.Equals(parent)));
            }
            if (changedArgument.Action.Equals(NotifyCollectionChangedAction.Add))
            {
                List<HistoryServiceTreeItemViewModel> historyCollection = new List<HistoryServiceTreeItemViewModel>();

                LastServiceTreeItemViewModel parent = null;

                foreach (var item in changedArgument.NewItems)
                {
                    var historyServiceTreeItemViewModel = item as HistoryServiceTreeItemViewModel;

                    if (historyServiceTreeItemViewModel == null)
                        continue;
                    if (parent == null)
                    {
                        parent = historyServiceTreeItemViewModel.Parent; //there will be only one parent for one add
                    }
                    // New history rows start collapsed when their parent is collapsed, so they
                    // stay hidden until it is expanded.
                    historyServiceTreeItemViewModel.Collapsed = !parent.IsExpanded;
                    historyCollection.Add(historyServiceTreeItemViewModel);
                }

                // Parent stays null when none of the new items is a history item, and then nothing
                // is inserted.
                if (parent != null)
                    AddHistoryForPrescriptionList(GetCollectionBasedOnGroup(parent), historyCollection, parent, changedArgument.NewStartingIndex);
            }
            if (changedArgument.Action.Equals(NotifyCollectionChangedAction.Remove))
            {
                LastServiceTreeItemViewModel parent = obj.EventSourceIdentifier as LastServiceTreeItemViewModel;
                // Only history items among the removed ones are taken out, and only those whose
                // parent is the source item.
                List<HistoryServiceTreeItemViewModel> historyItemsRemoved = changedArgument.OldItems.OfType<HistoryServiceTreeItemViewModel>().ToList();
                RemoveHistoryForPrescriptionList(GetCollectionBasedOnGroup(parent), historyItemsRemoved.Where(item => item.Parent.Equals(parent)));
            }
        }

        protected void OnMouseOverPrescriptionService(ServiceTreeItemViewModelEvent.MouseOverPrescriptionEvent mouseOverPrescription)
        {
            // Mouse-over events from plain items and from last-service items are both raised with
            // the tree view as source.
            Raise(new PrescriptionServiceTreeViewViewModelEvent.MouseOverPrescriptionEvent(this, mouseOverPrescription.Argument));
        }

        protected void OnMouseOverHoa(ServiceTreeItemViewModelEvent.MouseOverHoaEvent mouseOverHoa)
        {
            Raise(new PrescriptionServiceTreeViewViewModelEvent.MouseOverHoaEvent(this, mouseOverHoa.Argument));
        }

        private void OnMouseOverPrescriptionLastService(LastServiceTreeItemViewModelEvent.MouseOverPrescriptionEvent mouseOverPrescription)
        {
            Raise(new PrescriptionServiceTreeViewViewModelEvent.MouseOverPrescriptionEvent(this, mouseOverPrescription.Argument));
        }

        private void OnMouseOverHoaLastService(LastServiceTreeItemViewModelEvent.MouseOverHoaEvent mouseOverHoa)
        {
            Raise(new PrescriptionServiceTreeViewViewModelEvent.MouseOverHoaEvent(this, mouseOverHoa.Argument));
        }

        private void OnHistoryPrescription(LastServiceTreeItemViewModelEvent.HistoryPrescription obj)
        {
            Raise(new PrescriptionServiceTreeViewViewModelEvent.HistoryPrescription(obj.EventSourceIdentifier, obj.Argument));
        }
        private void OnStartConsultationPatientFileLastService(LastServiceTreeItemViewModelEvent.StartConsultationPatientFile obj)
        {
            Raise(new PrescriptionServiceTreeViewViewModelEvent.StartConsultationPatientFile(obj.EventSourceIdentifier, obj.Argument));
        }

        private void OnCheckedPrescription(LastServiceTreeItemViewModelEvent.CheckedPrescription obj)
        {
            Raise(new PrescriptionServiceTreeViewViewModelEvent.CheckedPrescription(obj.EventSourceIdentifier, obj.Argument));
            // Runs after the forwarded event so the count notification follows the check itself.
            RaiseCheckedPrescriptionCountsChanged();
        }

        private void OnSelectedPrescription(LastServiceTreeItemViewModelEvent.SelectedPrescription selectedPrescription)
        {
            DeselectSiblingPrescriptions(selectedPrescription.Argument.PrescriptionSummarySelected);
            Raise(new PrescriptionServiceTreeViewViewModelEvent.SelectedPrescription(selectedPrescription.EventSourceIdentifier, selectedPrescription.Argument));
        }

        internal DisPrescriptionServiceTreeItemViewModel CreateDisPrescriptionServiceTreeItemViewModel(Pharmacy.DataContract.DIS.DisPrescriptionServiceSummaryDataContract prescriptionServiceSummary)
        {
            // The as cast gives null instead of throwing if the created item is not a DIS
            // prescription item.
            return CreateServiceItemViewModel<DisPrescriptionServiceTreeItemViewModel>(prescriptionServiceSummary) as DisPrescriptionServiceTreeItemViewModel;
        }

        /// <summary>
        /// Deselects the current item and selects the chosen search result, by unique and transfer
        /// ids when an id is present or else by number. The result is checked and passed to the
        /// view delegate. If the choice is not a PrescriptionNumberDataContract, or has an empty id
        /// and an empty number, item still refers to the previously selected item, which is then
        /// checked and passed on.
        /// </summary>
        private void PrescriptionNumberSearchResultChosenEvent(object sender, SearchResultChosenEventArgs e)
        {
            ServiceTreeItemViewModel item = GetSelectedItem();

            if (item != null)
            {
                item.IsSelected = false;
            }

            PrescriptionNumberDataContract choice = e.Choice.Value as PrescriptionNumberDataContract;

            if (choice != null)
            {
                if (choice.UniqueId != Guid.Empty)
                {
                    item = SetSelectedItem(choice.UniqueId, choice.TransferredUniqueId, true);

                    if (!item.IsVisible)
                    {
                        // A result hidden by the current filter is marked as excluded from
                        // filtering and made visible before the lists are refreshed, so the chosen
                        // prescription can be shown.
                        item.PrescriptionServiceSummary.IsExcludedFromFilter = true;
                        item.IsVisible = true;
                        RefreshListsView();
                    }
                }
                else
                {
                    if (choice.Number != String.Empty)
                    {
                        item = SetSelectedItem(choice.Number, true);
                    }
                }
            }

            if (item != null)
            {
                item.IsChecked = true;
            }

            // The delegate is optional and may receive null when nothing was selected.
            if (SetTreeviewSelectedItem != null)
                SetTreeviewSelectedItem(item);
        }

        public bool IsCreatePrescriptionWorkflowSelected
        {
            get
            {
                // True only when there is an active service whose prescription part has an empty
                // UniqueId; a missing service or part gives false.
                return ViewModelFactory.ApplicationContext.ActivePrescriptionService != null
                   && ViewModelFactory.ApplicationContext.ActivePrescriptionService.PrescriptionSpecific != null
                   && ViewModelFactory.ApplicationContext.ActivePrescriptionService.PrescriptionSpecific.UniqueId == Guid.Empty;
            }
        }
        /// <summary>
        /// Acts only when the load appends DIS data and SelectedTabIndex is 5; every other
        /// combination does nothing.
        /// </summary>
        public void ValidateToSelectPrescription(RxListLoadParameters loadingParameters)
        {
            // If Select Dis and DIS is selected
            if (loadingParameters.LoadingMode == RxListLoadParameters.LoadType.AppendDis && 5 == SelectedTabIndex)
            {
                // Select the DIS
                SetTabSelectedItem(true);
            }
        }

        #endregion
    }
}
