/*
 * Represents the most recent service of a prescription as a tree node that owns a lazily filled
 * list of history child nodes. The children live in an observable collection and are shown through
 * a sorted collection view, and every change to them is re-raised as an event. Expanding the node
 * raises a request for history when it holds children but has not loaded them yet. ReloadCallback
 * and LoadCallback then take the history list, build and subscribe a child per entry and recompute
 * the summary's history flags. The node's check state is derived from its children under a
 * re-entrancy flag, and the children's events are re-raised as this node's own events.
 */
using Infrastructure.Common.Exception;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF.ViewModelService;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using Unity;
using Pharmacy.DataContract;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.Presentation.Container.Event.Prescription;
using Pharmacy.Presentation.Container.Event.Prescription.Argument;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Log;
using Pharmacy.Presentation.Log.OperationLogger;
using Pharmacy.Presentation.Module.Prescription;
using Pharmacy.Presentation.Module.Prescription.Converter;
using Pharmacy.Presentation.Module.Prescription.HoaGridControl;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.Presentation.Module.Prescription.Resources;
using Pharmacy.Presentation.Module.Prescription.Views;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Event;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using Pharmacy.DataContract.TorsaTro;
using Infrastructure.DataContract.Patient;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels.RxList
{
    /// <summary>
    /// A tree node for the latest service of one prescription, with history services as children
    /// and extra display properties taken from a DIS summary.
    /// </summary>
    public class LastServiceTreeItemViewModel : ServiceTreeItemViewModel, ILastServiceTreeItemViewModel
    {
        /// <summary>
        /// Backing store for the history children; every add, insert and clear goes through this
        /// field, while the UI reads the sorted Children view.
        /// </summary>
        private readonly ObservableCollection<HistoryServiceTreeItemViewModel> _children;
        /// <summary>
        /// Sorted wrapper over _children; display order comes from CustomSort, not from the order
        /// of items in _children.
        /// </summary>
        private readonly ServiceTreeItemViewModelListCollectionView<HistoryServiceTreeItemViewModel> _childrenCollectionView;

        /// <summary>
        /// Set by LoadCallback, and by SetLastServiceTreeItemDataContract when several identified
        /// children already exist; while false, OnExpand asks for the history again.
        /// </summary>
        public bool AreChildrenLoaded { get; set; }

        /// <summary>
        /// Re-entrancy guard: CheckState sets IsChecked itself, and this flag stops OnChecked from
        /// calling CheckState again while that assignment runs.
        /// </summary>
        private bool _isSettingIsChecked;

        private EnumCanadaProvince _province;
        private DisPrescriptionServiceSummaryDataContract _disPrescriptionServiceSummary;
        private IHoaGridManager _summaryHoaGridManager;

        /// <summary>
        /// Uses the class name as the view model name and passes it to the protected constructor.
        /// </summary>
        public LastServiceTreeItemViewModel(ICdmDataHandler cdmDataHandler) : this(typeof(LastServiceTreeItemViewModel).Name, cdmDataHandler)
        {
        }

        protected LastServiceTreeItemViewModel(String viewModelName, ICdmDataHandler cdmDataHandler) : base(viewModelName, cdmDataHandler)
        {
            this._children = new ObservableCollection<HistoryServiceTreeItemViewModel>();
            this._childrenCollectionView = new ServiceTreeItemViewModelListCollectionView<HistoryServiceTreeItemViewModel>(this._children)
            {
                CustomSort = new ServiceTreeItemViewModelComparer(new Pharmacy.DataContract.Prescription.Comparer.PrescriptionServiceSummaryHistoryComparer())
            };
            // Hooked up before any child is added, so each later change to the collection is
            // re-raised.
            this._children.CollectionChanged += this.Children_CollectionChanged;
            this.ExpandItemCommand = new DelegateCommand<bool?>(this.OnExpandItem);
        }

        /// <summary>
        /// Children collection changed event handler.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Children_CollectionChanged(
            Object sender,
            System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Passes on the original change arguments, so listeners see exactly which children
            // were added or removed.
            this.Raise(new Container.Event.Prescription.LastServiceTreeItemViewModelEvent.ChildrenCollectionChanged(this, e));
        }

        public ServiceTreeItemViewModelListCollectionView<HistoryServiceTreeItemViewModel> Children
        {
            get { return this._childrenCollectionView; }
        }

        protected override void OnExpand()
        {
            // Requests history only when it is not loaded yet and at least one child exists, such
            // as the single child SetLastServiceTreeItemDataContract adds; with no children
            // nothing is requested.
            if (!AreChildrenLoaded && _children.Any())
            {
                // Started here and completed in ReloadCallback.
                MetricsLogger.StartMetricsLog(MetricsType.LoadServicesHistory);
                PrescriptionSelectionArgument presSelectionArgument = new PrescriptionSelectionArgument(PrescriptionServiceSummary);
                Raise(new LastServiceTreeItemViewModelEvent.HistoryPrescription(this, presSelectionArgument));
            }
            // Raised on every expand, whether or not history was requested.
            Raise(new LastServiceTreeItemViewModelEvent.CollapseHistoryPrescription(this, false));
        }

        protected override void OnHide()
        {
            Raise(new LastServiceTreeItemViewModelEvent.CollapseHistoryPrescription(this, true));
        }

        public void ReloadCallback(List<PrescriptionServiceSummaryDataContract> historyList)
        {
            // Clearing first means LoadCallback's duplicate filter compares against an empty list,
            // so every entry in historyList is added.
            this._children.Clear();

            LoadCallback(historyList);
            MetricsLogger.CompleteMetricsLog(MetricsType.LoadServicesHistory);
        }

        public void LoadCallback(List<PrescriptionServiceSummaryDataContract> historyList)
        {
            // Keeps an entry unless a child with the same UniqueId exists, but a transfer-out
            // entry is kept even then. Example: with children {A}, an incoming list {A, B} adds
            // only B; if that A is a transfer-out it is added as well.
            List<PrescriptionServiceSummaryDataContract> historiesToAdd = historyList
                .Where(h =>
                    this._children.All(ch =>
                        ch.PrescriptionServiceUniqueId != h.UniqueId ||
                        (ch.PrescriptionServiceUniqueId == h.UniqueId && h.IsTransferOut())))
                .ToList();

            if (historiesToAdd.Count > 0)
            {
                this._children.AddRange(historiesToAdd.Select(history => this.LoadHistoryTreeItemViewModel(history)));
            }

            // The flags below are recomputed on every load, even when nothing was added.
            if (PrescriptionServiceSummary != null)
            {
                // Reflects whether the node has any children at all after the merge.
                PrescriptionServiceSummary.HaveHistory = _children.Any();
                // True when any deleted child was serviced later than this service, comparing
                // dates only, with TxNumber breaking ties on the same day. Example: this service
                // on the 5th with TxNumber 100 and a deleted child on the 5th with 120 gives true;
                // a deleted child on the 4th gives false; a missing date on either side gives
                // false.
                PrescriptionServiceSummary.HaveMoreRecentDeletedService = this._children.Any(p =>
                {
                    if (p.IsDeleted)
                    {
                        if (this.PrescriptionServiceSummary.ServiceDate.HasValue)
                        {
                            if (p.ServiceDate.HasValue)
                            {
                                return (this.PrescriptionServiceSummary.ServiceDate.Value.Date < p.ServiceDate.Value.Date ||
                                     (this.PrescriptionServiceSummary.ServiceDate.Value.Date == p.ServiceDate.Value.Date &&
                                      this.PrescriptionServiceSummary.TxNumber < p.TxNumber));
                            }
                        }
                    }
                    return false;
                });
            }

            // Set even when the list was empty, so a later expand does not request the history
            // again.
            AreChildrenLoaded = true;
        }

        protected override void OnChecked(bool automaticSelection)
        {
            base.OnChecked(automaticSelection);
            // Skips the recalculation when the check came from CheckState's own assignment.
            if (!this._isSettingIsChecked)
            {
                this.CheckState(this);

            }
        }

        /// <summary>
        /// Leaves the node alone when it is already checked or a recalculation is under way. When
        /// the node itself is the sender and has no previous check state it becomes checked.
        /// Otherwise it becomes indeterminate (null) if any child is checked, or false if none is.
        /// </summary>
        public void CheckState(TreeItemViewModel sender)
        {
            if (this._isSettingIsChecked || this.IsChecked == true)
                return;

            // A history child as sender never takes this branch, so child events always lead to
            // the child-based state below.
            if (sender is LastServiceTreeItemViewModel && this.PreviousCheckState == null)
            {
                this._isSettingIsChecked = true;
                this.IsChecked = true;
                this._isSettingIsChecked = false;
            }
            else
            {
                this._isSettingIsChecked = true;
                // Example: two children, one checked, gives null (partially checked); no checked
                // children gives false.
                this.IsChecked = _children.Any(c => c.IsChecked.GetValueOrDefault()) ? null : (bool?)false;
                this._isSettingIsChecked = false;
            }
        }

        /// <summary>
        /// Event handler for the HistoryItemViewModelChecked event from one of the history items
        /// </summary>
        /// <param name="itemCheckedEvent"></param>
        private void HistoryItemViewModelChecked(Container.Event.Prescription.HistoryServiceTreeItemViewModelEvent.ItemCheckedEvent itemCheckedEvent)
        {
            // The cast holds because this handler is only subscribed against history children in
            // SubscribeHistoryViewModel.
            this.CheckState((HistoryServiceTreeItemViewModel)itemCheckedEvent.EventSourceIdentifier);
        }

        private void PrescritionServiceChecked(Container.Event.Prescription.ServiceTreeItemViewModelEvent.CheckedPrescription obj)
        {
            // Unlike the other forwarders, this one keeps the child as the event source instead of
            // putting this node in its place.
            base.Raise(new LastServiceTreeItemViewModelEvent.CheckedPrescription(obj.EventSourceIdentifier, obj.Argument));
        }

        private void PrescritionServiceSelected(Container.Event.Prescription.ServiceTreeItemViewModelEvent.SelectedPrescription selectedPrescription)
        {
            // The child's argument is kept, but the source becomes this node, so listeners see the
            // last-service node.
            base.Raise(new LastServiceTreeItemViewModelEvent.SelectedPrescription(this, selectedPrescription.Argument));
        }

        private void MouseOverPrescription(Container.Event.Prescription.ServiceTreeItemViewModelEvent.MouseOverPrescriptionEvent mouseOverPrescription)
        {
            base.Raise(new LastServiceTreeItemViewModelEvent.MouseOverPrescriptionEvent(this, mouseOverPrescription.Argument));
        }

        private void MouseOverHoa(Container.Event.Prescription.ServiceTreeItemViewModelEvent.MouseOverHoaEvent mouseOverHoa)
        {
            base.Raise(new LastServiceTreeItemViewModelEvent.MouseOverHoaEvent(this, mouseOverHoa.Argument));
        }

        private void StartConsultationPatientFile(Container.Event.Prescription.ServiceTreeItemViewModelEvent.StartConsultationPatientFile startConsultationPatientFile)
        {
            base.Raise(new LastServiceTreeItemViewModelEvent.StartConsultationPatientFile(this, startConsultationPatientFile.Argument));
        }

        /// <summary>
        /// Assigning raises change notifications for every property derived from the DIS summary,
        /// including the virtual dispense flags, so overrides in subclasses refresh too; no check
        /// for an equal value is made.
        /// </summary>
        public DisPrescriptionServiceSummaryDataContract DisPrescriptionServiceSummary
        {
            get { return _disPrescriptionServiceSummary; }
            set
            {
                _disPrescriptionServiceSummary = value;

                RaisePropertyChanged(() => RxStatus);
                RaisePropertyChanged(() => DisDurStatus);
                RaisePropertyChanged(() => PrescribedQty);
                RaisePropertyChanged(() => PrescriptionSecondLevelGroup);
                RaisePropertyChanged(() => DisPrescriptionType);
                RaisePropertyChanged(() => IsCancerCentreDispense);
                RaisePropertyChanged(() => IsBlueCrossDispense);
                RaisePropertyChanged(() => IsPharmacyBatchDispense);
            }
        }

        public string DisPrescriptionType
        {
            get
            {
                // Without a DIS summary the type shows as empty text.
                if (DisPrescriptionServiceSummary == null)
                {
                    return string.Empty;
                }

                return PrescriptionTypeConverter.GetLocalizeText(DisPrescriptionServiceSummary.PrescriptionType);
            }
        }

        public string DisDurStatus
        {
            get
            {
                if (DisPrescriptionServiceSummary == null)
                {
                    return string.Empty;
                }

                // The three DIS issue fields are turned into one label by FormatDisIssueStatus.
                return FormatDisIssueStatus(DisPrescriptionServiceSummary.DurIssues, DisPrescriptionServiceSummary.DurIssuesManaged, DisPrescriptionServiceSummary.IssueIndicator);
            }
        }

        public string PrescribedQty
        {
            get
            {
                // Joins the quantity and unit with one space only when both are present. Example:
                // 30 and "tablets" give "30 tablets"; with no quantity the result is just
                // "tablets"; with neither it is empty.
                string result = string.Empty;

                if (DisPrescriptionServiceSummary != null)
                {
                    if (DisPrescriptionServiceSummary.QtyTotalPrescribed.HasValue)
                    {
                        result += DisPrescriptionServiceSummary.QtyTotalPrescribed.Value.ToStringNoScientificNotation();
                    }
                }

                if (DisPrescriptionServiceSummary != null && !String.IsNullOrEmpty(DisPrescriptionServiceSummary.QtyTotalPrescribedUnitString))
                {
                    if (!String.IsNullOrEmpty(result))
                    {
                        result += " ";
                    }
                    result += DisPrescriptionServiceSummary.QtyTotalPrescribedUnitString;
                }

                return result;
            }
        }

        /// <summary>
        /// When user selects a DIS Prescription and Sync is required also shows a warning.
        /// </summary>
        public bool IsRxNotSync
        {
            get
            {
                // All three conditions must hold: DIS is active, the internal summary has a DIS
                // number, and that summary is flagged as needing sync.
                return this.ViewModelFactory.ApplicationContext.IsDisActivated() 
                        && !string.IsNullOrEmpty(InternalPrescriptionServiceSummary.RxDisNumber) 
                        && InternalPrescriptionServiceSummary.DisPrescriptionRequireSync;
            }
        }

        public EnumCanadaProvince Province
        {
            get { return _province; }
            set
            {
                // An unchanged value raises no notification. DisPrescriptionText reads this value.
                if (value == _province)
                {
                    return;
                }
                _province = value;
                RaisePropertyChanged(() => Province);

            }
        }

        /// <summary>
        /// The issue count takes priority: zero issues with the indicator set gives DisDurIssues2,
        /// a non-zero count gives a count line such as "3 &lt;issues&gt;/ 1 &lt;managed&gt;", and
        /// zero issues without the indicator gives DisDurNoIssue.
        /// </summary>
        private static string FormatDisIssueStatus(int disNoIssue, int disNoIssueManaged, bool disIssueIndicator)
        {
            if (disNoIssue == 0 && disIssueIndicator)
            {
                return Global.DisDurIssues2;
            }
            else if (disNoIssue != 0)
            {
                return string.Format("{0} {1}/ {2} {3}", disNoIssue, Global.DisDurIssues, disNoIssueManaged, Global.DisIssueManaged);
            }
            else
            {
                return Global.DisDurNoIssue;
            }
        }


        /// <summary>
        /// Cleanup up all subscriptions that this viewmodel has made to other eventaggregators
        /// </summary>
        public void CleanUpSubscriptions()
        {
            if (_children != null)
            {
                // Each child was subscribed in SubscribeHistoryViewModel, so children are released
                // first and then this node's own subscriptions.
                Unsubscribe(_children.Cast<IViewModel>().ToArray());
            }

            this.Unsubscribe(this);
        }

        /// <summary>
        /// Load TreeItemViewModels for the history prescriptions
        /// </summary>
        /// <param name="prescriptionServiceSummaryDataContract"></param>
        /// <param name="healthProfessionalDataContract"></param>
        /// <returns></returns>
        private HistoryServiceTreeItemViewModel LoadHistoryTreeItemViewModel(PrescriptionServiceSummaryDataContract prescriptionServiceSummaryDataContract, HealthProfessionalDataContract healthProfessionalDataContract = null)
        {
            // Each child gets this node as its parent along with the shared CDM data handler.
            var historyTreeItemViewModel = new HistoryServiceTreeItemViewModel(this, CDMDataHandler);
            historyTreeItemViewModel.SetPrescriptionSummaryData(prescriptionServiceSummaryDataContract, true, false);

            // Without this subscription the child's check, selection, hover and consultation
            // events would not reach this node.
            this.SubscribeHistoryViewModel(historyTreeItemViewModel);

            return historyTreeItemViewModel;
        }

        /// <summary>
        /// Subscribes events for the HistoryViewModel
        /// </summary>
        /// <param name="historyTreeItemViewModel"></param>
        public void SubscribeHistoryViewModel(HistoryServiceTreeItemViewModel historyTreeItemViewModel)
        {
            // Six events are wired: checking a history item updates this node's check state, and
            // the other five are re-raised under this node's event types.
            Subscribe<Container.Event.Prescription.HistoryServiceTreeItemViewModelEvent.ItemCheckedEvent>(historyTreeItemViewModel, this.HistoryItemViewModelChecked);
            Subscribe<Container.Event.Prescription.ServiceTreeItemViewModelEvent.SelectedPrescription>(historyTreeItemViewModel, this.PrescritionServiceSelected);
            Subscribe<Container.Event.Prescription.ServiceTreeItemViewModelEvent.CheckedPrescription>(historyTreeItemViewModel, this.PrescritionServiceChecked);
            Subscribe<Container.Event.Prescription.ServiceTreeItemViewModelEvent.MouseOverPrescriptionEvent>(historyTreeItemViewModel, this.MouseOverPrescription);
            Subscribe<Container.Event.Prescription.ServiceTreeItemViewModelEvent.MouseOverHoaEvent>(historyTreeItemViewModel, this.MouseOverHoa);
            Subscribe<Container.Event.Prescription.ServiceTreeItemViewModelEvent.StartConsultationPatientFile>(historyTreeItemViewModel, this.StartConsultationPatientFile);
        }

        public virtual void SetLastServiceTreeItemDataContract(PrescriptionServiceSummaryDataContract prescriptionDataContract)
        {
            // Active stays false and Loading true while the contract is applied, and both are
            // restored at the end.
            Active = false;
            Loading = true;
            this.ClearDirtyFlags();
            PrescriptionServiceSummary = prescriptionDataContract;
            UpdatePrescriptionService = true;

            // Reads from the new contract, so passing null throws here.
            if (PrescriptionServiceSummary.HaveHistory)
            {
                // More than one child, each with a non-empty service id, counts as history already
                // loaded.
                if (this._children.Count > 1 && _children.All(c => c.PrescriptionServiceUniqueId != Guid.Empty))
                {
                    this.AreChildrenLoaded = true;
                }
                else if (this._children.Count == 0)  //only load the history items when we don't have any yet
                {

                    // The placeholder child is built from the last service itself; it makes
                    // _children non-empty, so the next expand requests the full history. With
                    // exactly one child nothing changes.
                    HistoryServiceTreeItemViewModel historyTreeItemViewModel = LoadHistoryTreeItemViewModel(prescriptionDataContract);
                    this._children.Add(historyTreeItemViewModel);
                }

            }
            Active = true;
            Loading = false;
        }

        public HistoryServiceTreeItemViewModel RefreshServiceTreeItem(PrescriptionServiceSummaryDataContract prescriptionDataContract, HealthProfessionalDataContract healthProfessional, int prescriptionIndex)
        {
            var historyTreeItemViewModel = LoadHistoryTreeItemViewModel(prescriptionDataContract, healthProfessional);

            // The index only positions the child within _children, and an index past Count throws;
            // the view's comparer still decides the displayed order.
            this._children.Insert(prescriptionIndex, historyTreeItemViewModel);

            return historyTreeItemViewModel;
        }

        private void OnExpandItem(bool? expand)
        {
            // A null command parameter leaves IsExpanded unchanged.
            if (expand.HasValue)
            {
                this.IsExpanded = expand.Value;
            }
        }

        public IHoaGridManager SummaryHoaGridManager
        {
            get { return _summaryHoaGridManager; }
        }

        protected override void BuildHoaGridManager(HoaCalendarDataContract hoaCalendar)
        {
            // A new manager is resolved from the container on each call, replacing the previous
            // one.
            _summaryHoaGridManager = this.ViewModelFactory.ViewModelContainer.Resolve<IHoaGridManager>();

            // If resolution gives null, the property stays null and no change is raised, but the
            // tooltip is still enabled below.
            if (_summaryHoaGridManager != null)
            {
                _summaryHoaGridManager.LoadFromHoaCalendarDataContract(hoaCalendar);
                RaisePropertyChanged(() => SummaryHoaGridManager);
            }
            this.IsHoaTooltipEnabled = true;
        }

        public override PrescriptionSecondLevelGroup PrescriptionSecondLevelGroup
        {
            get
            {
                // Only DIS prescriptions in Quebec with DIS active are split by registry source;
                // an unknown or missing source falls through to the base grouping.
                if (this.Group == PrescriptionGroup.DIS &&
                    this.ViewModelFactory.ApplicationContext.ActiveProvince == EnumCanadaProvince.Quebec &&
                    this.ViewModelFactory.ApplicationContext.IsDisActivated())
                {
                    switch (this.DisPrescriptionServiceSummary?.DisRegistrySource ?? String.Empty)
                    {
                        case "MedicationDomain": return PrescriptionSecondLevelGroup.MedicationDomain;
                        case "ElectronicRxDomain": return PrescriptionSecondLevelGroup.ElectronicRxDomain;
                    }
                }
                return base.PrescriptionSecondLevelGroup;
            }
        }

        public void SetPatientPortalRequest(TorsaTroNewRequestRefillDataContract torsaTroRequest)
        {
            // Notifies the request itself and the flags derived from it, so bound icons update
            // together.
            this.TorsaTroRequest = torsaTroRequest;
            this.RaisePropertyChanged(() => this.TorsaTroRequest);
            this.RaisePropertyChanged(() => this.HasPatientPortalRequest);
            this.RaisePropertyChanged(() => this.HasOrderRequest);
            this.RaisePropertyChanged(() => this.HasOrderRequestIconVisible);
        }

        /// <summary>
        /// Refreshes the derived request flags without replacing the request, including the
        /// processed-order flag.
        /// </summary>
        public void RefreshHasPatientPortalRequest()
        {
            this.RaisePropertyChanged(() => this.HasPatientPortalRequest);
            this.RaisePropertyChanged(() => this.HasOrderProcessedRequest);
            this.RaisePropertyChanged(() => this.HasOrderRequest);
            this.RaisePropertyChanged(() => this.HasOrderRequestIconVisible);
        }

        public void SetPreAuthorizedRefill(PatientPreAuthorizedRefillsDataContract preAuthorizedRefills)
        {
            // The tooltip is invalidated before the new refill data is stored, so it is rebuilt
            // from the new value.
            this.PreAuthorizedRefillTooltipViewModel.Invalidate();
            this.PreAuthorizedRefill = preAuthorizedRefills;
            this.RaisePropertyChanged(() => this.PreAuthorizedRefill);
            this.RaisePropertyChanged(() => this.HasPreAuthorizedRefill);
        }

        public override String DisPrescriptionText
        {
            get
            {
                // Text appears only for Quebec and a non-blank DIS number; in every other case
                // null is returned.
                if (Province != EnumCanadaProvince.Quebec || String.IsNullOrWhiteSpace(RxDisNumber)) 
                {
                    return null; 
                }

                return String.Format(Pharmacy.Presentation.ViewModel.Resources.ServiceTreeItemViewModel.RxText, RxDisNumber);
            }
        }

        /// <summary>
        /// Defaults to false; subclasses may override it, and the DisPrescriptionServiceSummary
        /// setter raises its change notification.
        /// </summary>
        public virtual bool IsCancerCentreDispense
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Defaults to false and is refreshed the same way as IsCancerCentreDispense.
        /// </summary>
        public virtual bool IsBlueCrossDispense
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Defaults to false and is refreshed the same way as IsCancerCentreDispense.
        /// </summary>
        public virtual bool IsPharmacyBatchDispense
        {
            get
            {
                return false;
            }
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Navigation to this view model is not supported: both navigation hooks throw with the
            // type and the request type.
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }
    }
}
