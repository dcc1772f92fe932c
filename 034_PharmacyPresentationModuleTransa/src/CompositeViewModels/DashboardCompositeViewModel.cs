/*
 * Backs a dashboard of five tile swimlanes: patient validation, Rx data entry, work order
 * validation, payment, and packaging/delivery. OnLoad, or a tiles-count event while the view is
 * visible, asks the transaction controller for tiles. The callback clears and refills every lane,
 * recounts blocked work orders and refreshes responsible lock statuses. Filter text is debounced
 * by a one-second timer. RefreshBindings re-raises each lane's collection view, and each view's
 * getter re-applies the filter, grouping and sorting. Workflow events re-run the lock-status
 * update, and provider status events toggle the offline flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using CommonServiceLocator;
using Pharmacy.DataContract.Transaction;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Transaction.CompositeViewModels.Resources;
using Pharmacy.Presentation.Module.Transaction.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Transaction.ViewModels;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Workflow;
using System.Windows;
using System.Windows.Data;
using Pharmacy.Presentation.ViewModelService;
using Infrastructure.DataContract.Common;
using System.Windows.Threading;
using Microsoft.Practices.ObjectBuilder2;
using Unity;
using Unity.Resolution;

namespace Pharmacy.Presentation.Module.Transaction.CompositeViewModels
{
    public class DashboardCompositeViewModel : CompositeViewModel, IDashboardEventProvider
    {
        #region fields / Constructor

        /// <summary>
        /// Debounce timer for the filter text. It is restarted on every Criteria change and stopped
        /// by ApplyFilter, so it ticks once, one second after the last keystroke.
        /// </summary>
        private readonly DispatcherTimer _filterTimer;

        /// <summary>
        /// Deferred so the factory runs only on first use of TransactionController, which happens
        /// in LoadDashboardTiles.
        /// </summary>
        private readonly Lazy<ITransactionController> _transactionController;

        private ITransactionController TransactionController
        {
            get { return _transactionController.Value; }
        }

        /// <summary>
        /// Unlike the transaction controller, this one is created during construction, because the
        /// constructor calls SubscribeDashboard through the property.
        /// </summary>
        private readonly Lazy<IWorkflowClientController> _workflowClientController;

        private IWorkflowClientController WorkflowClientController
        {
            get { return _workflowClientController.Value; }
        }

        /// <summary>
        /// Wires the debounce timer, the commands and the event subscriptions. Because the
        /// constructor calls SubscribeDashboard, the workflow controller factory runs here and not
        /// lazily.
        /// </summary>
        public DashboardCompositeViewModel(Func<ITransactionController> transactionControllerFactory,
                                            Func<IWorkflowClientController> workflowClientControllerFactory)
            : base(typeof(DashboardCompositeViewModel).Name)
        {

            _transactionController = new Lazy<ITransactionController>(transactionControllerFactory);
            _workflowClientController = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);

            // The DispatcherTimer binds to the dispatcher of the constructing thread, so the
            // instance must be built on the UI thread for Tick to run there.
            _filterTimer = new DispatcherTimer(DispatcherPriority.Normal);
            _filterTimer.Tick += OnFilterTimerTriggered;
            // One-second interval: typing "abc" at intervals under a second restarts the timer at
            // each key, so filtering runs once, about one second after the "c".
            _filterTimer.Interval = new TimeSpan(0, 0, 0, 1);

            ToggleBlockedFilterCommand = new DelegateCommand(ToggleBlockedFilterCommandExecute);
            ApplyFilterCommand = new DelegateCommand(ApplyFilterCommandExecute);
            ResetFilterCommand = new DelegateCommand(ResetFilterCommandExecute);
            
            ManageDashboardDisplayCommand = new DelegateCommand(ManageDashboardDisplayCommandExecute);

            // The tiles-count event triggers a reload, and the provider status event updates
            // IsPharmacyLinkOffline. Passing this to SubscribeDashboard makes the workflow
            // callbacks below reach this instance.
            EventManager.Subscribe<DashboardTilesTotalCountEvent>(DashboardTilesTotalCountEventRaised);
            EventManager.Subscribe<ProviderStatusRefreshEvent>(this.OnProviderStatusRefreshEvent);
            WorkflowClientController.SubscribeDashboard(this);
        }
        #endregion
        /// <summary>
        /// Raises a change on every set, even for the same value. SetFocus relies on this to
        /// re-focus the filter box after each reload.
        /// </summary>
        public bool IsFilterTextBoxFocused
        {
            get { return _isFilterTextBoxFocused; }
            set
            {
                _isFilterTextBoxFocused = value;
                RaisePropertyChanged(() => IsFilterTextBoxFocused);
            }
        }

        /// <summary>
        /// The equality check stops a rebind with the same text from restarting the debounce timer.
        /// ClearFilter writes the field directly to skip that timer.
        /// </summary>
        public string Criteria
        {
            get { return _criteria; }
            set
            {
                if (_criteria == value) return;
                _criteria = value;
                RaisePropertyChanged(() => Criteria);
                OnCriteriaChanged();
            }
        }

        public bool IsPharmacyLinkOffline
        {
            get { return _isPharmacyLinkOffline; }
            set
            {
                _isPharmacyLinkOffline = value;
                RaisePropertyChanged(() => IsPharmacyLinkOffline);
            }
        }

        /// <summary>
        /// Applied at once through RefreshBindings, without the debounce used for Criteria, because
        /// SearchFilter reads this flag for every tile.
        /// </summary>
        public bool ShowOnlyBlockedWorkOrders
        {
            get { return _showOnlyBlockedWorkOrders; }
            set
            {
                _showOnlyBlockedWorkOrders = value;
                RaisePropertyChanged(() => ShowOnlyBlockedWorkOrders);
                RefreshBindings();
            }
        }

        /// <summary>
        /// HasBlockedWorkOrders, the indicator and the tooltip are all computed from this count, so
        /// their changes are raised here too. The callback adds to it several times, and each
        /// addition raises all four.
        /// </summary>
        public int BlockedWorkOrdersCount
        {
            get { return _blockedWorkOrdersCount; }
            set
            {
                _blockedWorkOrdersCount = value;
                RaisePropertyChanged(() => BlockedWorkOrdersCount);
                RaisePropertyChanged(() => HasBlockedWorkOrders);
                RaisePropertyChanged(() => BlockedWorkOrdersIndicator);
                RaisePropertyChanged(() => BlockedWorkOrdersToolTip);
            }
        }

        public Boolean HasBlockedWorkOrders
        {
            get { return BlockedWorkOrdersCount > 0; }
        }

        public string BlockedWorkOrdersIndicator
        {
            get { return string.Format(Resources.DashboardCompositeViewModel.BlockedWorkOrdersIndicator, BlockedWorkOrdersCount); }
        }

        /// <summary>
        /// Picks a resource by count: 0 and 1 have fixed texts, and any other count, such as 4, is
        /// formatted into the plural text.
        /// </summary>
        public string BlockedWorkOrdersToolTip
        {
            get
            {
                switch (BlockedWorkOrdersCount)
                {
                    case 0:
                        return Resources.DashboardCompositeViewModel.NoBlockedWorkOrderToolTip;

                    case 1:
                        return Resources.DashboardCompositeViewModel.OneBlockedWorkOrderToolTip;

                    default:
                        return string.Format(Resources.DashboardCompositeViewModel.ManyBlockedWorkOrdersToolTip,
                                             BlockedWorkOrdersCount);
                }
            }
        }

        /// <summary>
        /// Created on first access and never reset, so this and the other four lane collections are
        /// never null once read. Reloads clear them in place, and the views built over them stay
        /// valid.
        /// </summary>
        public ObservableConcurrentCollection<PatientValidationDashboardTileBaseViewModel> PatientValidationTiles
        {
            get { return _patientValidationTiles ?? (_patientValidationTiles = new ObservableConcurrentCollection<PatientValidationDashboardTileBaseViewModel>()); }
        }

        public ObservableConcurrentCollection<RxDataEntryDashboardTileBaseViewModel> RxDataEntryTiles
        {
            get { return _rxDataEntryTiles ?? (_rxDataEntryTiles = new ObservableConcurrentCollection<RxDataEntryDashboardTileBaseViewModel>()); }
        }

        public ObservableConcurrentCollection<WorkOrderDashboardTileViewModel> WorkOrderValidationTiles
        {
            get { return _workOrderValidationTiles ?? (_workOrderValidationTiles = new ObservableConcurrentCollection<WorkOrderDashboardTileViewModel>()); }
        }

        public ObservableConcurrentCollection<WorkOrderDashboardTileViewModel> WorkOrderPaymentTiles
        {
            get { return _workOrderPaymentTiles ?? (_workOrderPaymentTiles = new ObservableConcurrentCollection<WorkOrderDashboardTileViewModel>()); }
        }

        public ObservableConcurrentCollection<WorkOrderDashboardTileViewModel> WorkOrderPackagingDeliveryTiles
        {
            get { return _workOrderPackagingDeliveryTiles ?? (_workOrderPackagingDeliveryTiles = new ObservableConcurrentCollection<WorkOrderDashboardTileViewModel>()); }
        }

        /// <summary>
        /// The view is created once, but every read reassigns Filter and rebuilds grouping and
        /// sorting. Either of these makes a WPF collection view re-evaluate, which is how
        /// RefreshBindings refilters. Tiles group by GroupIndex. Within the lane, IsImportant sorts
        /// descending so true comes first, then oldest CreationDate first. The header getter reads
        /// this property as well, so each header read re-applies these settings.
        /// </summary>
        public ListCollectionView PatientValidationTilesCollectionView
        {
            get
            {
                if (_patientValidationTilesCollectionView == null) _patientValidationTilesCollectionView = new ListCollectionView(PatientValidationTiles);
                _patientValidationTilesCollectionView.Filter = SearchFilter;

                _patientValidationTilesCollectionView.GroupDescriptions.Clear();
                _patientValidationTilesCollectionView.GroupDescriptions.Add(new PropertyGroupDescription("GroupIndex"));
                _patientValidationTilesCollectionView.SortDescriptions.Clear();
                _patientValidationTilesCollectionView.SortDescriptions.Add(new SortDescription("IsImportant", ListSortDirection.Descending));
                _patientValidationTilesCollectionView.SortDescriptions.Add(new SortDescription("CreationDate", ListSortDirection.Ascending));

                return _patientValidationTilesCollectionView;
            }
        }

        /// <summary>
        /// Groups Rx tiles by responsible. IsAllWorkOrderBlocked sorts ascending, so false comes
        /// before true and tiles whose work orders are all blocked sink to the bottom. Ties break
        /// on due date, then on the work order number list.
        /// </summary>
        public ListCollectionView RxDataEntryTilesCollectionView
        {
            get
            {
                if (_rxDataEntryTilesCollectionView == null) _rxDataEntryTilesCollectionView = new ListCollectionView(RxDataEntryTiles);
                _rxDataEntryTilesCollectionView.Filter = SearchFilter;

                _rxDataEntryTilesCollectionView.GroupDescriptions.Clear();
                _rxDataEntryTilesCollectionView.GroupDescriptions.Add(new PropertyGroupDescription("ResponsibleUniqueId"));
                _rxDataEntryTilesCollectionView.SortDescriptions.Clear();
                _rxDataEntryTilesCollectionView.SortDescriptions.Add(new SortDescription("IsAllWorkOrderBlocked", ListSortDirection.Ascending));
                _rxDataEntryTilesCollectionView.SortDescriptions.Add(new SortDescription("DueDate", ListSortDirection.Ascending));
                _rxDataEntryTilesCollectionView.SortDescriptions.Add(new SortDescription("WorkOrderNumberList", ListSortDirection.Ascending));

                return _rxDataEntryTilesCollectionView;
            }
        }

        /// <summary>
        /// Same scheme as the payment and packaging/delivery lanes. Tiles group by responsible,
        /// unblocked tiles come before blocked ones, and ties break on earliest due date, then work
        /// order number.
        /// </summary>
        public ListCollectionView WorkOrderValidationTilesCollectionView
        {
            get
            {
                if (_workOrderValidationTilesCollectionView == null) _workOrderValidationTilesCollectionView = new ListCollectionView(WorkOrderValidationTiles);
                _workOrderValidationTilesCollectionView.Filter = SearchFilter;

                _workOrderValidationTilesCollectionView.GroupDescriptions.Clear();
                _workOrderValidationTilesCollectionView.GroupDescriptions.Add(new PropertyGroupDescription("ResponsibleUniqueId"));
                _workOrderValidationTilesCollectionView.SortDescriptions.Clear();
                _workOrderValidationTilesCollectionView.SortDescriptions.Add(new SortDescription("IsBlocked", ListSortDirection.Ascending));
                _workOrderValidationTilesCollectionView.SortDescriptions.Add(new SortDescription("DueDate", ListSortDirection.Ascending));
                _workOrderValidationTilesCollectionView.SortDescriptions.Add(new SortDescription("WorkOrderNumber", ListSortDirection.Ascending));

                return _workOrderValidationTilesCollectionView;
            }
        }
        public ListCollectionView WorkOrderPaymentTilesCollectionView
        {
            get
            {
                if (_workOrderPaymentTilesCollectionView == null) _workOrderPaymentTilesCollectionView = new ListCollectionView(WorkOrderPaymentTiles);
                _workOrderPaymentTilesCollectionView.Filter = SearchFilter;

                _workOrderPaymentTilesCollectionView.GroupDescriptions.Clear();
                _workOrderPaymentTilesCollectionView.GroupDescriptions.Add(new PropertyGroupDescription("ResponsibleUniqueId"));
                _workOrderPaymentTilesCollectionView.SortDescriptions.Clear();
                _workOrderPaymentTilesCollectionView.SortDescriptions.Add(new SortDescription("IsBlocked", ListSortDirection.Ascending));
                _workOrderPaymentTilesCollectionView.SortDescriptions.Add(new SortDescription("DueDate", ListSortDirection.Ascending));
                _workOrderPaymentTilesCollectionView.SortDescriptions.Add(new SortDescription("WorkOrderNumber", ListSortDirection.Ascending));

                return _workOrderPaymentTilesCollectionView;
            }
        }
       
        public ListCollectionView WorkOrderPackagingDeliveryTilesCollectionView
        {
            get
            {
                if (_workOrderPackagingDeliveryTilesCollectionView == null) _workOrderPackagingDeliveryTilesCollectionView = new ListCollectionView(WorkOrderPackagingDeliveryTiles);
                _workOrderPackagingDeliveryTilesCollectionView.Filter = SearchFilter;

                _workOrderPackagingDeliveryTilesCollectionView.GroupDescriptions.Clear();
                _workOrderPackagingDeliveryTilesCollectionView.GroupDescriptions.Add(new PropertyGroupDescription("ResponsibleUniqueId"));
                _workOrderPackagingDeliveryTilesCollectionView.SortDescriptions.Clear();
                _workOrderPackagingDeliveryTilesCollectionView.SortDescriptions.Add(new SortDescription("IsBlocked", ListSortDirection.Ascending));

                _workOrderPackagingDeliveryTilesCollectionView.SortDescriptions.Add(new SortDescription("DueDate", ListSortDirection.Ascending));
                _workOrderPackagingDeliveryTilesCollectionView.SortDescriptions.Add(new SortDescription("WorkOrderNumber", ListSortDirection.Ascending));

                return _workOrderPackagingDeliveryTilesCollectionView;
            }           
        }
        
        /// <summary>
        /// Counts the view, not the raw collection, so the header shows filtered tiles only. With
        /// 10 tiles of which 3 match the criteria, 3 is formatted into the header.
        /// </summary>
        public string PatientValidationSwimlaneHeader
        {
            get
            {
                Int32 count = PatientValidationTilesCollectionView != null ? PatientValidationTilesCollectionView.Count : 0;
                return string.Format(Resources.DashboardCompositeViewModel.PatientValidationSwimlaneHeader, count);
            }
        }

        public string RxDataEntrySwimlaneHeader
        {
            get
            {
                Int32 count = RxDataEntryTilesCollectionView != null ? RxDataEntryTilesCollectionView.Count : 0;
                return string.Format(Resources.DashboardCompositeViewModel.RxDataEntrySwimlaneHeader, count);
            }
        }

        public string WorkOrderValidationSwimlaneHeader
        {
            get
            {
                Int32 count = WorkOrderValidationTilesCollectionView != null ? WorkOrderValidationTilesCollectionView.Count : 0;
                return string.Format(Resources.DashboardCompositeViewModel.WorkOrderValidationSwimlaneHeader, count);
            }
        }

        public string PaymentSwimlaneHeader
        {
            get
            {
                Int32 count = WorkOrderPaymentTilesCollectionView != null ? WorkOrderPaymentTilesCollectionView.Count : 0;
                return string.Format(Resources.DashboardCompositeViewModel.PaymentSwimlaneHeader, count);
            }
        }

        public string PackagingDeliverySwimlaneHeader
        {
            get
            {
                Int32 count = WorkOrderPackagingDeliveryTilesCollectionView != null ? WorkOrderPackagingDeliveryTilesCollectionView.Count : 0;
                return string.Format(Resources.DashboardCompositeViewModel.PackagingDeliverySwimlaneHeader, count);
            }
        }

        /// <summary>
        /// IsEmpty depends on this flag, so its change is raised here as well.
        /// </summary>
        public Boolean IsLoading
        {
            get { return _isLoading; }
            set
            {
                _isLoading = value;
                RaisePropertyChanged(() => IsLoading);
                RaisePropertyChanged(() => IsEmpty);
            }
        }

        /// <summary>
        /// Checks the raw collections, so a filter that hides every tile does not make the
        /// dashboard count as empty. It stays false while loading, so no empty state shows during a
        /// fetch.
        /// </summary>
        public Boolean IsEmpty
        {
            get
            {
                return !IsLoading &&
                       PatientValidationTiles.Count == 0 &&
                       RxDataEntryTiles.Count == 0 &&
                       WorkOrderValidationTiles.Count == 0 &&
                       WorkOrderPaymentTiles.Count == 0 &&
                       WorkOrderPackagingDeliveryTiles.Count == 0;
            }
        }

        /// <summary>
        /// Payment and packaging/delivery lanes are filled only when this service is active. When
        /// it is inactive, the column width 0 hides the lane and its 10-pixel gap.
        /// </summary>
        public Boolean IsOnlinePaymentsActive { get { return ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(Infrastructure.DataContract.Enum.OnDemandService.OnlinePayments); } }
        public GridLength OnlinePaymentsRelatedColumnWidth { get { return IsOnlinePaymentsActive ? new GridLength(1, GridUnitType.Star) : new GridLength(0); } }
        public GridLength OnlinePaymentsRelatedGapColumnWidth { get { return IsOnlinePaymentsActive ? new GridLength(10, GridUnitType.Pixel) : new GridLength(0); } }

        /// <summary>
        /// A configuration switch, not a service check, gates the work order validation lane, both
        /// in the callback and in these column widths.
        /// </summary>
        public Boolean IsValidationsActive { get { return ViewModelFactory.ApplicationContext.GetConfiguration<Boolean>(Infrastructure.DataContract.Enum.ConfigurationProperty.ManageWorkOrderValidationSwimlane); } }
        public GridLength ValidationsRelatedColumnWidth { get { return IsValidationsActive ? new GridLength(1, GridUnitType.Star) : new GridLength(0); } }
        public GridLength ValidationsRelatedGapColumnWidth { get { return IsValidationsActive ? new GridLength(10, GridUnitType.Pixel) : new GridLength(0); } }

        public DelegateCommand ToggleBlockedFilterCommand { get; private set; }
        public DelegateCommand ApplyFilterCommand { get; private set; }
        public DelegateCommand ResetFilterCommand { get; private set; }
        public DelegateCommand ManageDashboardDisplayCommand { get; private set; }

        /// <summary>
        /// Flips the blocked-only flag; its setter refreshes the views.
        /// </summary>
        private void ToggleBlockedFilterCommandExecute()
        {
            ShowOnlyBlockedWorkOrders = !ShowOnlyBlockedWorkOrders;
        }

        /// <summary>
        /// Runs the filter at once and stops any pending debounce tick.
        /// </summary>
        private void ApplyFilterCommandExecute()
        {
            ApplyFilter();
        }

        /// <summary>
        /// Empties the criteria and refreshes immediately, without going through the debounce
        /// timer.
        /// </summary>
        private void ResetFilterCommandExecute()
        {
            ClearFilter();
        }

        /// <summary>
        /// Publishes an event asking the shell ribbon to show its dashboard-display popup. This
        /// view model keeps no state about that popup.
        /// </summary>
        private void ManageDashboardDisplayCommandExecute()
        {
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = true,
                SmartPopupType = Infrastructure.DataContract.Enum.ShellRibbonMenuSmartPopupType.ManageDashboardDisplay
            });
        }

        /// <summary>
        /// Raising a change with an empty name tells WPF bindings that every property changed,
        /// which re-reads headers and tooltips from resources in the new culture. Each tile is then
        /// re-localized, and its lane view is raised again so grouping and sorting are re-applied
        /// to the updated tiles.
        /// </summary>
        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            this.RaisePropertyChanged(String.Empty);

            PatientValidationTiles.ForEach(t => t.OnLanguageChange(culture));
            RaisePropertyChanged(() => PatientValidationTilesCollectionView);

            RxDataEntryTiles.ForEach(t => t.OnLanguageChange(culture));
            RaisePropertyChanged(() => RxDataEntryTilesCollectionView);

            WorkOrderValidationTiles.ForEach(t => t.OnLanguageChange(culture));
            RaisePropertyChanged(() => WorkOrderValidationTilesCollectionView);

            WorkOrderPaymentTiles.ForEach(t => t.OnLanguageChange(culture));
            RaisePropertyChanged(() => WorkOrderPaymentTilesCollectionView);

            WorkOrderPackagingDeliveryTiles.ForEach(t => t.OnLanguageChange(culture));
            RaisePropertyChanged(() => WorkOrderPackagingDeliveryTilesCollectionView);
        }

        #region methods

        /// <summary>
        /// Every load fetches tiles fresh; nothing cached survives between loads apart from the
        /// collection and view instances.
        /// </summary>
        protected override void OnLoad()
        {
            base.OnLoad();
            LoadDashboardTiles();
        }

        /// <summary>
        /// Skips the fetch while the dashboard is hidden, so events that arrive during that time do
        /// not trigger a reload.
        /// </summary>
        private void Refresh()
        {
            if (Visible)
            {
                LoadDashboardTiles();
            }
        }

        /// <summary>
        /// The event payload is ignored; any such event causes a reload. Refresh is handed to
        /// Dispatcher.LaunchInUiThread because it touches UI-bound collections and views.
        /// </summary>
        private void DashboardTilesTotalCountEventRaised(DashboardTilesTotalCountEvent obj)
        {
            Dispatcher.LaunchInUiThread(Refresh);
        }

        /// <summary>
        /// IsLoading is set before the request, and only the callback clears it. The offline flag
        /// is read from the application context on each load, and ProviderStatusRefreshEvent can
        /// overwrite it later.
        /// </summary>
        private void LoadDashboardTiles()
        {
            IsLoading = true;
            TransactionController.GetDashboardTiles(GetDashboardTilesCallback);
            IsPharmacyLinkOffline = ViewModelFactory.ApplicationContext.IsPatientPortalOffline;
        }

        /// <summary>
        /// Rebuilds all lanes from scratch. Each lane and the blocked count are reset first, so a
        /// tile list that is null in the contract leaves its lane empty rather than stale.
        /// </summary>
        private void GetDashboardTilesCallback(DashboardTilesDataContract dashboardTiles)
        {
            PatientValidationTiles.Clear();
            RxDataEntryTiles.Clear();
            WorkOrderValidationTiles.Clear();
            WorkOrderPaymentTiles.Clear();
            WorkOrderPackagingDeliveryTiles.Clear();
            BlockedWorkOrdersCount = 0;

            #region Patient tiles
            // Patient tiles from four sources share one lane. The order in which they are added
            // does not matter, because the view sorts them.
            if (dashboardTiles.UpdatePatientDashboardTiles != null)
            {
                PatientValidationTiles.AddRange(dashboardTiles.UpdatePatientDashboardTiles.Select(dt => new UpdatePatientDashboardTileViewModel(dt)));
            }
            if (dashboardTiles.NewPatientDashboardTiles != null)
            {
                PatientValidationTiles.AddRange(dashboardTiles.NewPatientDashboardTiles.Select(dt => new NewPatientDashboardTileViewModel(dt)));
            }
            if (dashboardTiles.NewGuestAppointmentPatientDashboardTiles != null)
            {
                PatientValidationTiles.AddRange(dashboardTiles.NewGuestAppointmentPatientDashboardTiles.Select(dt => new NewGuestAppointmentPatientDashboardTileViewModel(dt)));
            }
            if (dashboardTiles.OnlineAppointmentDashboardTiles != null)
            {
                PatientValidationTiles.AddRange(dashboardTiles.OnlineAppointmentDashboardTiles.Select(dt => new OnlineAppointmentDashboardTileViewModel(dt)));
            }
            #endregion

            // An Rx tile counts once if it has at least one blocked work order. Tiles with 3, 0
            // and 1 blocked work orders add 2, while PreAuthorizedRefill tiles below add nothing.
            if (dashboardTiles.RxDataEntryDashboardTiles != null)
            {
                RxDataEntryTiles.AddRange(dashboardTiles.RxDataEntryDashboardTiles.Select(dt => new RxDataEntryDashboardTileViewModel(dt)));
                BlockedWorkOrdersCount += dashboardTiles.RxDataEntryDashboardTiles.Count(dt => dt.BlockedWorkOrderCount() >= 1);
            }
            if (dashboardTiles.PreAuthorizedRefillDashboardTiles != null)
            {
                // Resolved through the container, with the data contract supplied as a dependency
                // override, so the tile's other constructor dependencies come from the container.
                RxDataEntryTiles.AddRange(dashboardTiles.PreAuthorizedRefillDashboardTiles.Select(dt => ViewModelFactory.ViewModelContainer.Resolve<PreAuthorizedRefillDashboardTileViewModel>(new DependencyOverride<PreAuthorizedRefillDashboardTileDataContract>(dt))));
            }

            // Each work order tile lands in at most one lane, chosen by its computed status. Tiles
            // whose status is none of the three, or whose lane is switched off, are dropped. Each
            // lane adds its blocked tiles to the count. For example, 2 blocked validation tiles
            // and 1 blocked payment tile, plus 2 from Rx, give 5.
            if (dashboardTiles.WorkOrderDashboardTiles != null)
            {
                if (IsValidationsActive)
                {
                    WorkOrderValidationTiles.AddRange(dashboardTiles.WorkOrderDashboardTiles.Where(dt => dt.ComputedStatus() == Pharmacy.DataContract.TaskItem.WorkOrderStatus.Validation).Select(dt => new WorkOrderDashboardTileViewModel(dt)));
                    BlockedWorkOrdersCount += WorkOrderValidationTiles.Count(dt => dt.IsBlocked);
                }
                if (IsOnlinePaymentsActive)
                {
                    WorkOrderPaymentTiles.AddRange(dashboardTiles.WorkOrderDashboardTiles.Where(dt => dt.ComputedStatus() == Pharmacy.DataContract.TaskItem.WorkOrderStatus.Payment).Select(dt => new WorkOrderDashboardTileViewModel(dt)));
                    BlockedWorkOrdersCount += WorkOrderPaymentTiles.Count(dt => dt.IsBlocked);

                    WorkOrderPackagingDeliveryTiles.AddRange(dashboardTiles.WorkOrderDashboardTiles.Where(dt => dt.ComputedStatus() == Pharmacy.DataContract.TaskItem.WorkOrderStatus.PackagingDelivery).Select(dt => new WorkOrderDashboardTileViewModel(dt)));
                    BlockedWorkOrdersCount += WorkOrderPackagingDeliveryTiles.Count(dt => dt.IsBlocked);
                }
            }
          
            // Lock statuses are applied only after every lane is filled. IsLoading is cleared
            // before RefreshBindings, and the IsEmpty change is raised with it, so IsEmpty
            // re-reads against the new tile counts. Focus is requested last.
            UpdateResponsibleLockStatuses();
            IsLoading = false;
            RefreshBindings();
            SetFocus();
        }

        /// <summary>
        /// Setting false and then true produces a real change even when the flag is already true,
        /// so the view re-focuses the filter box.
        /// </summary>
        private void SetFocus()
        {
            IsFilterTextBoxFocused = false;
            IsFilterTextBoxFocused = true;
        }

        /// <summary>
        /// Stopping before starting resets the elapsed time, so each change pushes the tick a full
        /// second later.
        /// </summary>
        private void OnCriteriaChanged()
        {
            _filterTimer.Stop();
            _filterTimer.Start();
        }

        private void OnFilterTimerTriggered(object sender, EventArgs e)
        {
            ApplyFilter();
        }

        /// <summary>
        /// Stopping the timer here means a command-triggered filter cancels a pending debounce tick
        /// instead of refreshing twice.
        /// </summary>
        private void ApplyFilter()
        {
            _filterTimer.Stop();
            RefreshBindings();
        }

        /// <summary>
        /// Writes the field instead of the Criteria setter, so OnCriteriaChanged does not start the
        /// debounce timer. The change is raised by hand so the text box clears.
        /// </summary>
        private void ClearFilter()
        {
            _criteria = string.Empty;
            RaisePropertyChanged(() => Criteria);

            RefreshBindings();
        }

        /// <summary>
        /// Raising the view properties makes bindings call their getters, which reassign the filter
        /// and sort descriptions and so refilter each lane. Headers are raised after the views, and
        /// they count the items that remain visible.
        /// </summary>
        private void RefreshBindings()
        {
            RaisePropertyChanged(() => PatientValidationTiles);
            RaisePropertyChanged(() => RxDataEntryTiles);
            RaisePropertyChanged(() => WorkOrderValidationTiles);
            RaisePropertyChanged(() => WorkOrderPaymentTiles);
            RaisePropertyChanged(() => WorkOrderPackagingDeliveryTiles);

            RaisePropertyChanged(() => PatientValidationTilesCollectionView);
            RaisePropertyChanged(() => RxDataEntryTilesCollectionView);
            RaisePropertyChanged(() => WorkOrderValidationTilesCollectionView);
            RaisePropertyChanged(() => WorkOrderPaymentTilesCollectionView);
            RaisePropertyChanged(() => WorkOrderPackagingDeliveryTilesCollectionView);

            RaisePropertyChanged(() => PatientValidationSwimlaneHeader);
            RaisePropertyChanged(() => RxDataEntrySwimlaneHeader);
            RaisePropertyChanged(() => WorkOrderValidationSwimlaneHeader);
            RaisePropertyChanged(() => PaymentSwimlaneHeader);
            RaisePropertyChanged(() => PackagingDeliverySwimlaneHeader);

            RaisePropertyChanged(() => ShowOnlyBlockedWorkOrders);
            RaisePropertyChanged(() => BlockedWorkOrdersCount);
            RaisePropertyChanged(() => HasBlockedWorkOrders);
            RaisePropertyChanged(() => BlockedWorkOrdersIndicator);
            RaisePropertyChanged(() => BlockedWorkOrdersToolTip);
        }

        /// <summary>
        /// Items that are not dashboard tiles are always hidden. Otherwise, each tile decides
        /// visibility from the current criteria and the blocked-only flag. The criteria may still
        /// be null if nothing has been typed.
        /// </summary>
        private Boolean SearchFilter(object item)
        {
            DashboardTileBaseViewModel dashboardTileBaseViewModel = item as DashboardTileBaseViewModel;
            return dashboardTileBaseViewModel != null &&
                   dashboardTileBaseViewModel.Filter(Criteria, ShowOnlyBlockedWorkOrders);
        }

        /// <summary>
        /// Fetches the responsible workflows once and passes the same list to every tile in all
        /// five lanes. It then publishes the list so other listeners can apply the same lock
        /// statuses.
        /// </summary>
        private void UpdateResponsibleLockStatuses()
        {
            var workflows = WorkflowClientController.GetWorkOrderResponsibleRelatedWorkflows();
            PatientValidationTiles?.ForEach(i => i.UpdateResponsibleLockStatus(workflows));
            RxDataEntryTiles?.ForEach(i => i.UpdateResponsibleLockStatus(workflows));
            WorkOrderValidationTiles?.ForEach(i => i.UpdateResponsibleLockStatus(workflows));
            WorkOrderPaymentTiles?.ForEach(i => i.UpdateResponsibleLockStatus(workflows));
            WorkOrderPackagingDeliveryTiles?.ForEach(i => i.UpdateResponsibleLockStatus(workflows));
            EventManager.Publish(new UpdateResponsibleLockStatusesEvent { Workflows = workflows });
        }

        #endregion

        #region IDashboardEventProvider

        /// <summary>
        /// Settable flag required by IDashboardEventProvider; nothing else in this class reads or
        /// writes it.
        /// </summary>
        public bool Subscribed { get; set; }
        /// <summary>
        /// Combines three flags with bitwise OR to select which dashboard notifications this
        /// provider gets.
        /// </summary>
        SubscriptionType IDashboardEventProvider.SubscriptionType
        {
            get { return SubscriptionType.WorkOrderDetailsUpdate | SubscriptionType.WorkflowFetched | SubscriptionType.ResponsibleDetailsChange; }
        }

        /// <summary>
        /// A null or empty payload leaves the flag unchanged. A payload without the PharmacyLink
        /// provider sets it to false. Only a PharmacyLink entry with Suspended status sets it to
        /// true. If an entry has another status, such as running, the flag becomes false.
        /// </summary>
        private void OnProviderStatusRefreshEvent(ProviderStatusRefreshEvent providerStatusRefreshEvent)
        {
            if (providerStatusRefreshEvent == null || providerStatusRefreshEvent.ProviderStatusData == null || !providerStatusRefreshEvent.ProviderStatusData.Any())
                return;

            var portalExternalProvider = providerStatusRefreshEvent.ProviderStatusData.FirstOrDefault(psd => psd.ExternalProviderUniqueId == ConstantUniqueIds.PharmacyLinkExternalProviderUniqueId);

            IsPharmacyLinkOffline = portalExternalProvider != null && portalExternalProvider.Status == Infrastructure.DataContract.Enum.ServerStatus.Suspended;
        }

        #endregion

        #region IWorkflowEventConsumer

        /// <summary>
        /// Any change to the workflow items can change which tiles are locked, so lock statuses are
        /// recomputed without reloading tiles.
        /// </summary>
        public void OnWorkflowItemCollectionUpdated(object sender, List<Infrastructure.Workflow.Client.Interface.IWorkflowDataContext> workflowDataContexts)
        {
            UpdateResponsibleLockStatuses();
        }

        /// <summary>
        /// Milestone updates leave the dashboard unchanged.
        /// </summary>
        public void OnMilestoneUpdated(object sender, global::Infrastructure.Workflow.Client.Event.MilestoneUpdateArgument milestoneUpdateArgument)
        {
        }

        /// <summary>
        /// Creating, deleting or refreshing a workflow each re-run the lock-status update. Tile
        /// data itself is reloaded only through the tiles-count event.
        /// </summary>
        public void OnWorkflowCreated(object sender, global::Infrastructure.Workflow.Client.Event.WorkflowCreateEventArgs e)
        {
            UpdateResponsibleLockStatuses();
        }

        public void OnWorkflowDeleted(object sender, global::Infrastructure.Workflow.Client.Event.WorkflowDeleteEventArgs e)
        {
            UpdateResponsibleLockStatuses();
        }

        public void OnWorkflowRefresh(object sender, global::Infrastructure.Workflow.Client.Event.WorkflowRefreshEventArgs e)
        {
            UpdateResponsibleLockStatuses();
        }

        /// <summary>
        /// Notification refreshes and persisted prescription services leave the dashboard
        /// unchanged.
        /// </summary>
        public void OnWorkflowRefreshNotifications(object sender, global::Infrastructure.Workflow.Client.Event.WorkflowRefreshEventArgs e)
        {
        }

        public void OnPrescriptionServicePersisted(object sender,
                                                    Pharmacy.DataContract.Prescription.PrescriptionServiceDataContract
                                                        prescriptionService)
        {
        }

        #endregion

        #region fields

        private Boolean _isFilterTextBoxFocused;
        /// <summary>
        /// Stays null until Criteria is first set, and ClearFilter sets it to an empty string.
        /// </summary>
        private string _criteria;
        private Boolean _isPharmacyLinkOffline;
        private bool _showOnlyBlockedWorkOrders;
        private int _blockedWorkOrdersCount;
        private ObservableConcurrentCollection<PatientValidationDashboardTileBaseViewModel> _patientValidationTiles;
        private ObservableConcurrentCollection<RxDataEntryDashboardTileBaseViewModel> _rxDataEntryTiles;
        private ObservableConcurrentCollection<WorkOrderDashboardTileViewModel> _workOrderValidationTiles;
        private ObservableConcurrentCollection<WorkOrderDashboardTileViewModel> _workOrderPaymentTiles;
        private ObservableConcurrentCollection<WorkOrderDashboardTileViewModel> _workOrderPackagingDeliveryTiles;
        /// <summary>
        /// These views are created lazily by their property getters over the matching tile
        /// collections, and they are kept for the life of the instance.
        /// </summary>
        private ListCollectionView _patientValidationTilesCollectionView;
        private ListCollectionView _rxDataEntryTilesCollectionView;
        private ListCollectionView _workOrderValidationTilesCollectionView;
        private ListCollectionView _workOrderPaymentTilesCollectionView;
        private ListCollectionView _workOrderPackagingDeliveryTilesCollectionView;
        private Boolean _isLoading;

        #endregion
    }
}
