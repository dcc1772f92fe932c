/*
 * Keeps the DIS summary's loading state, pagination and quick Rx selection in step with the
 * prescription tree, and attaches DIS profile data to local prescriptions as they are added.
 * Setting LoadingPageDisSummary refreshes every dependent visibility, count and pagination
 * property and publishes the new state. DoPaginationLoadNext copies the current
 * DisQueryContinuation into a continuation request and stores it in the active workflow context.
 * Assigning a non-null SelectedQuickRxSelectionShortcut runs the preselection logic, which ticks
 * or unticks each LastServiceTreeItemViewModel in AllPrescriptions by that shortcut's rule and
 * then may move the current selection to the first ticked item.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Controls.Primitives;
using System.Xml.XPath;
using EO.Base.Collections.Specialized;
using EO.Internal;
using EO.WebBrowser;
using EO.WebEngine;
using Infrastructure.Common;
using Infrastructure.DataContract;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ExternalSystem.Enum;
using Infrastructure.WPF.KeyTips;
using Infrastructure.WPF.ViewModelService.Event;
using Microsoft.Practices.ObjectBuilder2;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Message;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Event;
using Pharmacy.Presentation.Container.Event.Prescription;
using Pharmacy.Presentation.Container.Event.Prescription.Argument;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.Commands;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Prescription.Interface.RxList;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels.RxList
{
    /// <summary>
    /// Prescription Service Tree View View Model
    /// </summary>
    public partial class PrescriptionServiceTreeViewViewModel : ContainerViewModel, IPrescriptionServiceTreeViewViewModel
    {
        /// <summary>
        /// The setter has no equality check, so every assignment re-raises all dependent
        /// notifications and publishes the event, even when the value is unchanged.
        /// </summary>
        public bool LoadingPageDisSummary
        {
            get
            {
                return _loadingPageDisSummary;
            }
            set
            {
                _loadingPageDisSummary = value;
                RaisePropertyChanged(() => LoadingPageDisSummary);
                RaisePropertyChanged(() => DisSummaryLoaded);
                RaisePropertyChanged(() => PrescriptionDisListVisible);
                RaisePropertyChanged(() => PrescriptionElectronicRxDomainListVisible);
                RaisePropertyChanged(() => ElectronicRxDomainListHeaderCount);
                RaisePropertyChanged(() => PrescriptionsPaginatedWarningMessageVisible);
                RaisePropertyChanged(() => PrescriptionDisList);
                RaisePropertyChanged(() => PrescriptionDisListHeaderCount);
                RaisePropertyChanged(() => IsPaginationVisible);
                RaisePropertyChanged(() => PaginationLoadedQuantity);
                // Makes bound controls re-query whether the next page may be loaded, because that
                // answer depends on the loading state.
                PaginationLoadNextCommand.RaiseCanExecuteChanged();

                // Published for both true and false, so subscribers follow every transition of the
                // loading state.
                EventManager.Publish(new DisLoadingPageDisSummaryEvent
                                         {
                                             IsLoadingPageDisSummary = value
                                         });
            }

        }

        /// <summary>
        /// # Indicate whether the DIS summary has loaded
        /// </summary>
        public bool DisSummaryLoaded
        {
            // Has no backing field of its own; its change notifications come from the
            // LoadingPageDisSummary setter.
            get { return !LoadingPageDisSummary; }
        }

        #region Next Prescriptions Pagination
        /// <summary>
        /// Returns silently when the DIS system is configured offline or the can-execute check
        /// fails. Otherwise it sets the loading flag to true, which this method never clears, and
        /// builds a new continuation request.
        /// </summary>
        protected virtual void DoPaginationLoadNext()
        {
            if (CheckDisSystemOffline())
            {
                return;
            }

            if (!DoPaginationLoadNextCanExecute())
            {
                return;
            }

            // Set before the request is stored, so the loading state and the disabled pagination
            // command are already in place when the request is picked up.
            LoadingPageDisSummary = true;

            // A fresh request and dictionary are built on each call, so no earlier continuation
            // entry is carried over.
            DisQueryContinuationQueryDataContract queryPaginationRequest =
                new DisQueryContinuationQueryDataContract();
            queryPaginationRequest.QueryContinuation =
                new Dictionary<Infrastructure.DataContract.ExternalSystem.Enum.ExternalSystemMessages, DisQueryPaginationInformation>();
            DisQueryPaginationInformation queryPaginationInformation = new DisQueryPaginationInformation();
            // The continuation keeps the server's QueryId and start position for the next page.
            // Only the QueryContinuationProfileSummary message entry is filled in.
            queryPaginationInformation.QueryId = DisQueryContinuation.QueryId;
            queryPaginationInformation.StartResultNumber = DisQueryContinuation.StartResultNumber;
            queryPaginationRequest.QueryContinuation.Add(Infrastructure.DataContract.ExternalSystem.Enum.ExternalSystemMessages.QueryContinuationProfileSummary, queryPaginationInformation);

            // Nothing is sent from here; the request is only handed off by storing it in the
            // active workflow context under this key.
            ViewModelFactory.ApplicationContext.ActiveWorkflowContext.SetData("ConsultPatient.DisQueryPaginationRequest", queryPaginationRequest);
        }

        /// <summary>
        /// # Indicate whether is Pagination visible
        /// </summary>
        public bool IsPaginationVisible
        {
            get
            {
                // True only when a continuation exists and results remain; for example
                // RemainingQuantity 0 hides pagination even when TotalQuantity is 50.
                return !DisQueryContinuationIsNull
                            && DisQueryContinuation.RemainingQuantity > 0;
            }
        }
        #endregion Next Prescriptions Pagination
        public bool IsDisOnLine
        {
            get
            {
                // Reads the configuration on every get and, when it differs from the cached field,
                // updates the field and raises the change from inside the getter.
                var isDisOnLine = !ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.DisSystemOffline);
                if (isDisOnLine != _isDisOnLine)
                {
                    _isDisOnLine = isDisOnLine;
                    RaisePropertyChanged(() => IsDisOnLine);
                }
                return _isDisOnLine;
            }
        }
        public bool IsDisTabSelectionned
        {
            get { return _isDisTabSelectionned; }
            set
            {
                // Assigning the current value returns early, so no change notification is raised.
                if (_isDisTabSelectionned == value)
                {
                    return;
                }
                _isDisTabSelectionned = value;
                RaisePropertyChanged(() => IsDisTabSelectionned);
            }
        }
        protected bool CheckDisSystemOffline()
        {
            // Returns the raw offline setting: true means offline. IsDisOnLine is its negation,
            // with caching added.
            return ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.DisSystemOffline);
        }
        public string PaginationLoadedQuantity
        {
            get
            {
                // Shows loaded/total, where loaded is TotalQuantity minus RemainingQuantity; with
                // a total of 50 and 20 remaining it gives "30/50". It is empty whenever pagination
                // is hidden.
                return !DisQueryContinuationIsNull && IsPaginationVisible
                           ? string.Format("{0}/{1}", DisQueryContinuation.TotalQuantity - DisQueryContinuation.RemainingQuantity, DisQueryContinuation.TotalQuantity)
                           : string.Empty;
            }
        }

        /// <summary>
        /// Reads .Value directly, so it relies on the setter calling it only for a non-null
        /// shortcut. It collects subtype and allowed-list data first, applies the shortcut's tick
        /// rule to each tree item, then adjusts the selection.
        /// </summary>
        private void ProcessPatientPrescriptionPreselectionLogic()
        {
            QuickRxSelectionShortcut selectedQuickRxSelectionShortcut = SelectedQuickRxSelectionShortcut.Value;
            Dictionary<Guid, DispensingOptionSubType> optionSubTypes = null;
            // Subtypes are fetched only for the compliance and specialized packaging variants, the
            // only cases that read optionSubTypes. Any other shortcut leaves it null.
            if (selectedQuickRxSelectionShortcut == QuickRxSelectionShortcut.CompliancePack ||
                selectedQuickRxSelectionShortcut == QuickRxSelectionShortcut.CompliancePackIncludingDeferred ||
                selectedQuickRxSelectionShortcut == QuickRxSelectionShortcut.SpecializedPackaging ||
                selectedQuickRxSelectionShortcut == QuickRxSelectionShortcut.SpecializedPackagingIncludingDeferred)
            {
                // get dispensing option subtype in currently opened workflow (this information is not stored anywhere else)
                optionSubTypes = Controller.GetPrescriptionDispensingOptionSubTypes(
                    AllPrescriptions.OfType<LastServiceTreeItemViewModel>()
                        .Select(p => p.PrescriptionServiceUniqueId)
                        .ToList());
            }

            List<LastServiceTreeItemViewModel> allowedPrescriptions = null;
            if (selectedQuickRxSelectionShortcut == QuickRxSelectionShortcut.CompliancePack ||
                selectedQuickRxSelectionShortcut == QuickRxSelectionShortcut.CompliancePackIncludingDeferred ||
                selectedQuickRxSelectionShortcut == QuickRxSelectionShortcut.SpecializedPackaging ||
                selectedQuickRxSelectionShortcut == QuickRxSelectionShortcut.SpecializedPackagingIncludingDeferred ||
                selectedQuickRxSelectionShortcut == QuickRxSelectionShortcut.InBatch ||
                selectedQuickRxSelectionShortcut == QuickRxSelectionShortcut.InBatchIncludingDeferred ||
                selectedQuickRxSelectionShortcut == QuickRxSelectionShortcut.RxOnMarChart ||
                selectedQuickRxSelectionShortcut == QuickRxSelectionShortcut.RxOnMarChartIncludingDeferred)
            {
                // The first argument is true for the four IncludingDeferred variants. The second,
                // includeReferenceRx, is true for both compliance pack and both MAR chart
                // variants, and false for in batch and specialized packaging.
                allowedPrescriptions = GetAllowedPrescriptions(
                                    selectedQuickRxSelectionShortcut == QuickRxSelectionShortcut.InBatchIncludingDeferred ||
                                    selectedQuickRxSelectionShortcut == QuickRxSelectionShortcut.SpecializedPackagingIncludingDeferred ||
                                    selectedQuickRxSelectionShortcut == QuickRxSelectionShortcut.CompliancePackIncludingDeferred ||
                                    selectedQuickRxSelectionShortcut == QuickRxSelectionShortcut.RxOnMarChartIncludingDeferred,
                                    selectedQuickRxSelectionShortcut == QuickRxSelectionShortcut.CompliancePackIncludingDeferred ||
                                    selectedQuickRxSelectionShortcut == QuickRxSelectionShortcut.CompliancePack ||
                                    selectedQuickRxSelectionShortcut == QuickRxSelectionShortcut.RxOnMarChart ||
                                    selectedQuickRxSelectionShortcut == QuickRxSelectionShortcut.RxOnMarChartIncludingDeferred);
            }

            // Decides whether the first-checked selection step runs. It is set to true in every
            // case except UnselectAll, Default and Custom.
            var isOptionSubtypeDefined = false;
            switch (selectedQuickRxSelectionShortcut)
            {
                case QuickRxSelectionShortcut.SelectAll:
                    // Calls SetIsCheckedViaAutomaticSelection with false as well, so every
                    // non-visible or DIS item is unticked. Deleted items are not excluded in this
                    // case.
                    AllPrescriptions.OfType<LastServiceTreeItemViewModel>()
                        .ForEach(
                            p =>
                            p.SetIsCheckedViaAutomaticSelection(!IsDis(p.PrescriptionServiceSummary) &&
                                                                p.IsVisible));
                    isOptionSubtypeDefined = true;
                    break;
                case QuickRxSelectionShortcut.CurrentDay:
                    // Non-deferred items compare their local ServiceDate with today, and deferred
                    // items compare their local WrittenDate. A missing ServiceDate falls back to
                    // the default DateTime, which never matches today.
                    AllPrescriptions.OfType<LastServiceTreeItemViewModel>()
                        .ForEach(
                            p =>
                            p.SetIsCheckedViaAutomaticSelection(
                                (!p.Deferred && p.PrescriptionServiceSummary.ServiceDate.GetValueOrDefault().ToLocalTime().Date == DateTime.Now.Date && p.IsVisible) ||
                                (p.Deferred && p.PrescriptionServiceSummary.WrittenDate.ToLocalTime().Date == DateTime.Now.Date && p.IsVisible)));
                    isOptionSubtypeDefined = true;
                    break;
                case QuickRxSelectionShortcut.CurrentDayDeferredRx:
                    // Ticks only deferred items written today (local date). Every non-deferred
                    // item is unticked.
                    AllPrescriptions.OfType<LastServiceTreeItemViewModel>()
                        .ForEach(
                            p =>
                            p.SetIsCheckedViaAutomaticSelection(p.Deferred &&
                                                                p.PrescriptionServiceSummary.WrittenDate.ToLocalTime().Date == DateTime.Now.Date &&
                                                                p.IsVisible));
                    isOptionSubtypeDefined = true;
                    break;
                case QuickRxSelectionShortcut.CompliancePack:
                case QuickRxSelectionShortcut.CompliancePackIncludingDeferred:
                    AllPrescriptions.OfType<LastServiceTreeItemViewModel>()
                        .ForEach(p =>
                        {
                            // Starts from the stored IncludeInCompliancePack flag. When the open
                            // workflow has a subtype for the item, that subtype overrides the
                            // flag, and the item qualifies only when the subtype equals
                            // SpecializedPackaging.
                            var frozen = p.PrescriptionServiceSummary.IncludeInCompliancePack;
                            if (optionSubTypes != null && optionSubTypes.ContainsKey(p.PrescriptionServiceUniqueId))
                            {
                                frozen = optionSubTypes[p.PrescriptionServiceUniqueId] == DispensingOptionSubType.SpecializedPackaging;
                            }
                            // When GetAllowedPrescriptions returned null, the null check makes the
                            // whole expression false, so every item is unticked.
                            p.SetIsCheckedViaAutomaticSelection(
                                frozen && !IsDis(p.PrescriptionServiceSummary) && allowedPrescriptions != null &&
                                allowedPrescriptions.Contains(p) && !p.IsDeleted && p.IsVisible);
                        });
                    isOptionSubtypeDefined = true;
                    break;
                case QuickRxSelectionShortcut.SpecializedPackaging:
                case QuickRxSelectionShortcut.SpecializedPackagingIncludingDeferred:
                    AllPrescriptions.OfType<LastServiceTreeItemViewModel>()
                        .ForEach(p =>
                        {
                            // Starts from false, so only items whose workflow subtype is
                            // SpecializedPackaging can qualify. Items missing from the dictionary
                            // are always unticked.
                            var frozen = false;
                            if (optionSubTypes != null && optionSubTypes.ContainsKey(p.PrescriptionServiceUniqueId))
                            {
                                frozen = optionSubTypes[p.PrescriptionServiceUniqueId] == DispensingOptionSubType.SpecializedPackaging;
                            }
                            p.SetIsCheckedViaAutomaticSelection(
                                frozen && !IsDis(p.PrescriptionServiceSummary) &&
                                allowedPrescriptions != null &&
                                allowedPrescriptions.Contains(p) && !p.IsDeleted && p.IsVisible);
                        });
                    isOptionSubtypeDefined = true;
                    break;
                case QuickRxSelectionShortcut.InBatch:
                case QuickRxSelectionShortcut.InBatchIncludingDeferred:
                    // Same filters as the packaging cases, but driven by the item's IsInBatch flag
                    // instead of a subtype.
                    AllPrescriptions.OfType<LastServiceTreeItemViewModel>()
                        .ForEach(p => p.SetIsCheckedViaAutomaticSelection(
                            p.IsInBatch && !IsDis(p.PrescriptionServiceSummary) && allowedPrescriptions != null &&
                            allowedPrescriptions.Contains(p) && !p.IsDeleted && p.IsVisible));
                    isOptionSubtypeDefined = true;
                    break;
                case QuickRxSelectionShortcut.PatientPortal:
                    // The portal, refill and renewal cases skip both the DIS check and the allowed
                    // list; only the request flag, deletion and visibility count.
                    AllPrescriptions.OfType<LastServiceTreeItemViewModel>()
                        .ForEach(p => p.SetIsCheckedViaAutomaticSelection(p.HasPatientPortalRequest && !p.IsDeleted && p.IsVisible));
                    isOptionSubtypeDefined = true;
                    break;
                case QuickRxSelectionShortcut.OrderRefill:
                    AllPrescriptions.OfType<LastServiceTreeItemViewModel>()
                        .ForEach(p => p.SetIsCheckedViaAutomaticSelection(p.HasOrderRefillRequest && !p.IsDeleted && p.IsVisible));
                    isOptionSubtypeDefined = true;
                    break;
                case QuickRxSelectionShortcut.OrderRenewal:
                    AllPrescriptions.OfType<LastServiceTreeItemViewModel>()
                        .ForEach(p => p.SetIsCheckedViaAutomaticSelection(p.HasOrderRenewalRequest && !p.IsDeleted && p.IsVisible));
                    isOptionSubtypeDefined = true;
                    break;
                case QuickRxSelectionShortcut.UnselectAll:
                    AllPrescriptions.OfType<LastServiceTreeItemViewModel>()
                        .ForEach(p => { if (p.IsChecked.GetValueOrDefault()) p.SetIsCheckedViaAutomaticSelection(false); });
                    break;
                case QuickRxSelectionShortcut.RxOnMarChart:
                case QuickRxSelectionShortcut.RxOnMarChartIncludingDeferred:
                    // Uses the summary's IncludeInMar flag with the same DIS, allowed-list,
                    // deletion and visibility filters as the batch case.
                    AllPrescriptions.OfType<LastServiceTreeItemViewModel>()
                       .ForEach(p => p.SetIsCheckedViaAutomaticSelection(
                                         p.PrescriptionServiceSummary.IncludeInMar && !IsDis(p.PrescriptionServiceSummary) &&
                                         allowedPrescriptions != null &&
                                         allowedPrescriptions.Contains(p) && !p.IsDeleted && p.IsVisible));
                    isOptionSubtypeDefined = true;
                    break;
                // Default and Custom leave the current ticks untouched. They also do not move
                // the selection, because isOptionSubtypeDefined stays false.
                case QuickRxSelectionShortcut.Default:
                case QuickRxSelectionShortcut.Custom:
                    break;
                default:
                    // Any shortcut value not listed here throws, so a new shortcut value must get
                    // its own case.
                    throw new ArgumentOutOfRangeException();
            }
            if (isOptionSubtypeDefined)
            {
                //select first checked item
                if (SelectedPrescription is null || SelectedPrescription.IsChecked == null || !SelectedPrescription.IsChecked.Value)
                {
                    // Takes the first ticked item in AllPrescriptions order. When nothing is
                    // ticked, the selection is left unchanged.
                    var firstChecked = AllPrescriptions.OfType<LastServiceTreeItemViewModel>().FirstOrDefault(i => i.IsChecked.HasValue && i.IsChecked.Value);
                    if (firstChecked != null)
                    {
                        var argument = new PrescriptionSelectionArgument(firstChecked.GetSelectedItem());
                        // Siblings are deselected before the event is raised, so listeners see
                        // only the new prescription as selected.
                        DeselectSiblingPrescriptions(argument.PrescriptionSummarySelected);
                        Raise(new PrescriptionServiceTreeViewViewModelEvent.SelectedPrescription(this, argument));
                    }
                }

            }
        }

        /// <summary>
        /// Projects the items to summaries, filters them with ExcludeIrrelevant (drug change Rx are
        /// always excluded), then maps the survivors back to tree items by
        /// PrescriptionServiceUniqueId. It returns null, not an empty list, when no summary
        /// survives, and callers treat that as nothing allowed.
        /// </summary>
        private List<LastServiceTreeItemViewModel> GetAllowedPrescriptions(bool includingDeferred, bool includeReferenceRx)
        {
            var allowedPrescriptionSummary = AllPrescriptions.OfType<LastServiceTreeItemViewModel>()
                                                    .Select(p => p.PrescriptionServiceSummary)
                                                    .AsQueryable()
                                                    .ExcludeIrrelevant(includingDeferred, includeDrugChangeRx: false, includeReferenceRx: includeReferenceRx)
                                                    .ToList();

            return allowedPrescriptionSummary.Any()
                    ? AllPrescriptions.OfType<LastServiceTreeItemViewModel>()
                                      .Where(p => allowedPrescriptionSummary.Exists(pss => pss.PrescriptionServiceUniqueId == p.PrescriptionServiceUniqueId))
                                      .ToList()
                    : null;
        }

        /// <summary>
        /// # Check if prescription is a DIS one
        /// </summary>
        /// <param name="prescriptionServiceSummary">prescription service</param>
        /// <returns> yes if it IS a DIS prescription </returns>
        private static bool IsDis(PrescriptionServiceSummaryDataContract prescriptionServiceSummary)
        {
            // A pure type test, so a null summary gives false.
            return prescriptionServiceSummary is DisPrescriptionServiceSummaryDataContract;
        }

        /// <summary>
        /// # Check for DIS state changed events
        /// </summary>
        /// <param name="disStatusInformation">DIS Rx Search Information</param>
        private void OnDisStatusChanged(DisStatusInformationEvent disStatusInformation)
        {
            // Copies only the Rx loading flag from the status information; other status fields are
            // ignored here.
            LoadingDataDis = disStatusInformation.DisStatusInfoDataContract.IsLoadingRx;
        }

        #region PrescriptionDisList

        #region Load Prescriptions

        /// <summary>
        /// # Add prescriptions into out local Prescription tree view context
        /// </summary>
        /// <param name="parameters">Parameters for prescription tree view</param>
        public void AddNewPrescriptionCollection(RxListLoadParameters parameters)
        {
            // The profile is fetched once for the active patient, before the loop, and is shared
            // by every summary in the batch.
            DisProfileDataContract disProfileDataContract =
                DisDataHandler.GetPatientProfile(ViewModelFactory.ApplicationContext.ActivePatient);

            foreach (PrescriptionServiceSummaryDataContract localPrescriptionSummary in parameters.PrescriptionServiceSummaryCollection)
            {
                ServiceTreeItemViewModel prescriptionItemTreeViewModel = AddToCollection(localPrescriptionSummary);

                // A summary with no profile or no created item is still passed to AddToCollection;
                // only the DIS matching is skipped.
                if (disProfileDataContract == null ||
                    prescriptionItemTreeViewModel == null)
                {
                    continue;
                }

                // Continuous prescriptions are matched by TxDisNumber and all others by
                // RxDisNumber. A summary with no match keeps its item without DIS state.
                DisPrescriptionServiceSummaryDataContract matchingDisPrescriptionSummary =
                    localPrescriptionSummary.Attribute == PrescriptionAttribute.Continuous
                        ? disProfileDataContract.FindPrescriptionSummaryByTxDisNumber(localPrescriptionSummary.TxDisNumber)
                        : disProfileDataContract.FindPrescriptionSummaryByRxDisNumber(localPrescriptionSummary.RxDisNumber);

                if (matchingDisPrescriptionSummary == null)
                {
                    continue;
                }

                prescriptionItemTreeViewModel.UpdateDisDispenseState(
                    matchingDisPrescriptionSummary.DisStatusCode);
                // The dispense state is updated on any item type, but the matched DIS summary is
                // stored only on LastServiceTreeItemViewModel items.
                var prescriptionItem = prescriptionItemTreeViewModel as LastServiceTreeItemViewModel;
                if (prescriptionItem != null)
                {
                    prescriptionItem.DisPrescriptionServiceSummary = matchingDisPrescriptionSummary;
                }
            }
        }

        #endregion Load Prescriptions

        /// <summary>
        /// # Refresh DIS prescriptions following a refresh of the prescription's DIS status
        /// </summary>
        /// <param name="argument">Needed information for refresh the prescription</param>
        public void OnRefreshDisPrescriptionInProfileEvent(RefreshDisPrescriptionInProfileArgument argument)
        {
           //get the last one matching the RxDisNumber...  This is the one that should have been refreshed
            ServiceTreeItemViewModel prescription = AllPrescriptions.LastOrDefault(p => p.RxDisNumber == argument.RxDisNumber);

            // When no item has this RxDisNumber, the null-conditional call makes the event a
            // no-op.
            prescription?.UpdateDisDispenseState(argument.NewDisStatus);
        }
        #endregion PrescriptionDisList
        #region QuickRxSelectionShortcut

        public EnumCanadaProvince Province
        {
            get { return _province; }
            set
            {
                // Assigning the current province returns early, so no change notification is
                // raised.
                if (value == _province) return;
                _province = value;
                RaisePropertyChanged(() => Province);
            }
        }
        public ObservableConcurrentCollection<QuickRxSelectionShortcutModel> QuickRxSelectionShortcutEnums { get; set; }
        public QuickRxSelectionShortcutModel SelectedQuickRxSelectionShortcut
        {
            get { return _selectedQuickRxSelectionShortcut; }
            set
            {
                // Assigning the current shortcut returns before any work. Assigning null stores it
                // and raises the change without running the preselection.
                if (value == _selectedQuickRxSelectionShortcut)
                {
                    return;
                }
                _selectedQuickRxSelectionShortcut = value;
                if (_selectedQuickRxSelectionShortcut != null)
                {
                    // The flag is false exactly while the automatic ticks are applied and is set
                    // back to true afterwards. The property change is raised only after
                    // preselection has finished.
                    MustUpdateQuickRxSelectionShortcut = false;
                    ProcessPatientPrescriptionPreselectionLogic();
                    MustUpdateQuickRxSelectionShortcut = true;
                }
                RaisePropertyChanged(() => SelectedQuickRxSelectionShortcut);
            }
        }

        public KeyTip QuickRxSelectionShortcutKeyTip
        {
            get
            {
                // A new KeyTip is built on each read: key "Q", with its tooltip placed to the left
                // and offset 23 across and -23 down.
                return new KeyTip
                {
                    KeySequence = "Q",
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = 23,
                    ToolTipVerticalOffset =  -23
                };
            }
        }

        #endregion QuickRxSelectionShortcut

        /// <summary>
        /// # Dispose all managed resources, and unregister Commands
        /// </summary>
        /// <param name="disposing">true if we should dispose managed resources</param>
        protected override void Dispose(bool disposing)
        {
            // The Disposed guard makes repeated calls harmless. The command is unregistered only
            // when disposing is true, but Disposed is set in both cases.
            if (!Disposed)
            {
                if (disposing)
                {
                    // Remove shortcuts to Prescription commands
                    PrescriptionCommands.GatherCheckedLocalPrescriptionServicesCompositeCommand.UnregisterCommand(
                        GatherCheckedLocalPrescriptionServicesCompositeCommand);
                }
                Disposed = true;
            }
        }

        #region Private Properties
        /// <summary>
        /// # Indicate whether to select the first prescription service when the query is complete or when the portal request has finished loading
        /// </summary>
        private bool SelectFirstPrescriptionService { get; set; }

        /// <summary>
        /// # The rx number
        /// </summary>
        private RxNumber RxNumber { get; set; }

        /// <summary>
        /// # The tx number
        /// </summary>
        private TxNumber TxNumber { get; set; }

        /// <summary>
        /// # The prescription service unique id
        /// </summary>
        protected Guid PrescriptionServiceUniqueId { get; set; }
        #endregion 

    }
}
