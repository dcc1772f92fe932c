/*
 * Drives the detail pane for one lab test of the active patient: a grid of its results, filtered
 * by date and sorted newest first, a table of reference ranges per unit, and the values a chart
 * binds to for its axes and range bands. RefreshView is the entry point; it caches the chosen lab
 * test and asks the controller for results. Its callback fills Binding, resolves user names, then
 * requests reference ranges from the parent composite view model, whose callback rebuilds
 * RangeValues and the four per-unit range lists. Filter state (quick period, from/to dates,
 * include-deleted) feeds ItemCollection, whose getter reapplies sort and filter on every read, so
 * RefreshCollection's change notification is what makes the grid and chart recompute.
 * ParentCompositeViewModel must be assigned before commands, callbacks or RefreshFilters run,
 * since they call into it without a null check.
 */
namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Windows;
    using System.Windows.Data;
    using global::Infrastructure.Common.Extension;
    using global::Infrastructure.WPF.Extension;
    using global::Infrastructure.DataContract.CDM;
    using global::Infrastructure.DataContract.Common;
    using global::Infrastructure.DataContract.Enum;
    using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
    using Pharmacy.Presentation.Module.Patient.Interface;
    using Pharmacy.Presentation.PrismEvent;
    using Pharmacy.Presentation.Module.Patient.CompositeViewModels;
    using Pharmacy.Presentation.Helpers;
    using Microsoft.Practices.Prism.Commands;
    using Pharmacy.Presentation.ViewModel;
    using Pharmacy.Presentation.ViewModelService.Converter;
    using Microsoft.Practices.ObjectBuilder2;
    using Pharmacy.DataContract.Patient;
    using Pharmacy.Presentation.Module.Patient.PrismEvents;
    using Pharmacy.DataContract.LabTest;
    using Pharmacy.DataContract.LabTest.Enum;
    using Pharmacy.Presentation.Workflow;
    using Pharmacy.Presentation.ViewportManager;

    /// <summary />
    [TypeConverter(typeof(ViewModelConverter<PatientLabTestDetailViewModel, IPatientLabTestDetailViewModel>))]
    public class PatientLabTestDetailViewModel :
            GridViewModelNoEditor<IPatientLabTestResultGridItemViewModel, LabResultDataContract>, IPatientLabTestDetailViewModel
    {
        #region Fields

        /// <summary>
        /// Resolved only on first access through PatientLabTestController, so the injected factory
        /// is not invoked during construction.
        /// </summary>
        private readonly Lazy<IPatientLabTestController> _patientLabTestControllerFactory;

        /// <summary>
        /// Same deferred resolution as the lab test controller; the instance is created on the
        /// first read of WorkflowClientController.
        /// </summary>
        private readonly Lazy<IWorkflowClientController> _workflowClientControllerFactory;

        /// <summary>
        /// Lab test last passed to RefreshView; null means nothing is selected, which disables Add
        /// and Manage and makes every range lookup in RefreshRangeValues match nothing.
        /// </summary>
        private PatientLabTestItemViewModel _selectedLabTest;

        /// <summary>
        /// Deferred like the controllers; only DoManageLabTest reaches it, through the
        /// ViewportManager property.
        /// </summary>
        private readonly Lazy<IViewportManager> _viewportManagerFactory;

        /// <summary>
        /// Created once in the constructor and exposed through read-only properties; their
        /// CanExecute state is re-raised by hand wherever selection, current row or patient
        /// workflow state changes.
        /// </summary>
        private readonly DelegateCommand _addCommand;
        private readonly DelegateCommand _deleteCommand;
        private readonly DelegateCommand _copyCommand;
        private readonly DelegateCommand _manageLabTestCommand;

        /// <summary>
        /// Backing value of the private LabTestUniqueId property; RefreshLabTestValue reads it
        /// after the portal page closes.
        /// </summary>
        private Guid? _labTestUniqueId;
        private string _labTestName;

        /// <summary>
        /// Quick period and date bounds; UpdateDateFilters writes the two date fields directly so a
        /// preset period does not flip the period back to Customized.
        /// </summary>
        private QuickDateFilter _quickDateFilterValue;
        private DateTime? _fromDateFilter;
        private DateTime? _toDateFilter;
        private bool _includeDeletedResults;
        private ListCollectionView _itemCollection;

        /// <summary>
        /// Flags and captions copied from the selected lab test, or from its first result for the
        /// value names, so the view binds to plain properties.
        /// </summary>
        private bool _isLimbVisible;
        private bool _isTimeOfTestVisible;
        private bool _isFormulaVisible;
        private string _primaryValueName;
        private string _secondaryValueName;

        /// <summary>
        /// Created once over RangeValues and kept; RangeValues is cleared and refilled rather than
        /// replaced, so this view stays attached to it.
        /// </summary>
        private ListCollectionView _rangeItemCollection;

        /// <summary>
        /// Per-unit range contracts split by primary or secondary value and by patient-specific
        /// (non-empty PatientUniqueId) or pharmacy-level (empty PatientUniqueId) origin; rebuilt by
        /// RefreshRangeValues and read by the band and axis properties. They stay null until the
        /// first rebuild.
        /// </summary>
        private List<KeyValuePair<LabTestUnit, LabReferenceRangeDataContract>> PrimaryRangesPatient;
        private List<KeyValuePair<LabTestUnit, LabReferenceRangeDataContract>> SecondaryRangesPatient;
        private List<KeyValuePair<LabTestUnit, LabReferenceRangeDataContract>> PrimaryRangesPharmacy;
        private List<KeyValuePair<LabTestUnit, LabReferenceRangeDataContract>> SecondaryRangesPharmacy;

        /// <summary>
        /// Chart zoom factor; UpdateChartZooming resets it to 1×1 on every collection refresh.
        /// </summary>
        private Size _zoom;

        #endregion

        #region Properties

        /// <summary>
        /// Refers to the parent PatientLabTestCompositeViewModel
        /// <remarks>
        /// This dependency inversion is due to the fact that the LabTestListViewModel is wanted to be
        /// a standalone ViewModel by design and does not reference it's parent.
        /// It's set and thus reference by the PatientLabTestCompositeViewModel.
        /// (Same setter is used for LabTestDetailViewModel as for code neatness).
        /// </remarks>
        /// </summary>
        public PatientLabTestCompositeViewModel ParentCompositeViewModel { get; set; }

        /// <summary>
        /// The LabTestController is needed by both standalone and plugin usage.
        /// </summary>
        protected IPatientLabTestController PatientLabTestController
        {
            get { return _patientLabTestControllerFactory.Value; }
        }

        public IWorkflowClientController WorkflowClientController
        {
            get { return this._workflowClientControllerFactory.Value; }
        }

        public IViewportManager ViewportManager
        {
            get { return this._viewportManagerFactory.Value; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor with dependency injection
        /// that is autowired by Unity
        /// </summary>
        /// <param name="patientLabTestControllerFactory"></param>
        /// <param name="workflowClientControllerFactory"></param>
        /// <param name="viewportManagerFactory"></param>
        public PatientLabTestDetailViewModel(
            Func<IPatientLabTestController> patientLabTestControllerFactory,
            Func<IWorkflowClientController> workflowClientControllerFactory,
            Func<IViewportManager> viewportManagerFactory)
            : base(typeof(PatientLabTestDetailViewModel).Name)
        {
            // Wrapping each Func in Lazy defers resolution to first use and then reuses that one
            // instance for the life of this view model.
            _patientLabTestControllerFactory = new Lazy<IPatientLabTestController>(patientLabTestControllerFactory);
            _viewportManagerFactory = new Lazy<IViewportManager>(viewportManagerFactory);

            // Each command pairs its action with a CanExecute check that reads the current
            // selection or row at the moment WPF asks.
            _addCommand = new DelegateCommand(DoCreateDataContract, CanDoAdd);
            _deleteCommand = new DelegateCommand(DoDelete, CanDoDelete);
            _copyCommand = new DelegateCommand(DoCopy, CanDoCopy);
            _manageLabTestCommand = new DelegateCommand(DoManageLabTest, CanDoManageLabTest);

            // Exposes RefreshFilters to the view as a bindable command.
            RefreshFiltersCommand = new DelegateCommand(() => RefreshFilters());

            //Injected via options (converted from non parameterless to parameterless)
            this._workflowClientControllerFactory = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);

            //Prism Subscription
            EventManager.Subscribe<RefreshPatientDetailHeaderEvent>(OnRefreshPatientDetailHeader);
        }

        #endregion

        #region Overrides

        protected override IPatientLabTestResultGridItemViewModel CreateDataModel(LabResultDataContract dataContract)
        {
            // The base builds the row view model; the parent reference is pushed down so each row
            // can reach the composite, and rows built before ParentCompositeViewModel is assigned
            // get null.
            var dataModel = base.CreateDataModel(dataContract);
            dataModel.ParentCompositeViewModel = ParentCompositeViewModel; //Inject dependency
            return dataModel;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sync local filters to external interfaced pre-set filters
        /// </summary>
        public DelegateCommand RefreshFiltersCommand { get; private set; }
        /// <summary>
        /// Sync local filters to external interfaced pre-set filters
        /// </summary>
        public void RefreshFilters()
        {
            // Assigning the configured period runs UpdateDateFilters only if it differs from the
            // current one; assigning IncludeDeletedResults reloads results only if the flag
            // changes and a lab test is selected.
            QuickDateFilterValue = QuickDateFilterConfiguration;
            IncludeDeletedResults = ParentCompositeViewModel.PatientLabTestList.IncludeDeleted;
        }

        #region Commands

        public DelegateCommand AddCommand
        {
            get
            {
                return _addCommand;
            }
        }

        /// <summary>
        /// Adding is allowed only for a selected lab test that is neither deleted nor deactivated,
        /// whose unit is not deactivated, and only while the parent reports no patient update in
        /// progress.
        /// </summary>
        private bool CanDoAdd()
        {
            return _selectedLabTest != null &&
                !_selectedLabTest.IsLabTestDeleted &&
                !_selectedLabTest.IsLabTestDeactivated &&
                !_selectedLabTest.IsDeactivatedUnit &&
                !ParentCompositeViewModel.IsPatientInUpdate();
        }

        /// <summary>
        /// Builds an empty result tied to the selected lab test and hands it to the shell's smart
        /// popup through a published event; nothing is saved or added to Binding here.
        /// </summary>
        private void DoCreateDataContract()
        {
            LabResultDataContract labResult = new LabResultDataContract();
            labResult.LabTestUniqueId = _selectedLabTest.LabTestUniqueId;
            ShowShellRibbonMenuSmartPopupEvent evt = new ShowShellRibbonMenuSmartPopupEventWithData<LabResultDataContract>()
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.PatientLabTest,
                AdditionalData = labResult
            };
            // The event is published under the base event type so subscribers to
            // ShowShellRibbonMenuSmartPopupEvent receive it, with the contract riding in
            // AdditionalData.
            EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(evt);
        }

        public DelegateCommand DeleteCommand
        {
            get
            {
                return _deleteCommand;
            }
        }

        /// <summary>
        /// Only a result with no Deleted value can be deleted, so deleted rows shown through
        /// IncludeDeletedResults keep the button disabled.
        /// </summary>
        private bool CanDoDelete()
        {
            return CurrentItem != null && GetDataContract(CurrentItem).Deleted == null;
        }

        private void DoDelete()
        {
            // Guards the case where the command runs after the current row was cleared.
            if(CurrentItem == null) return;
            // After the controller deletes the result, subscribers are told through
            // LabResultAfterUpdateEvent and the parent is asked to refresh this lab test, which is
            // how the grid reloads.
            PatientLabTestController.DeleteLabResult(GetDataContract(CurrentItem));
            EventManager.Publish(new LabResultAfterUpdateEvent());
            // CurrentItem is read again after the delete and publish, so it must still point at
            // the same row for the right lab test to be refreshed.
            ParentCompositeViewModel.RefreshView(CurrentItem.LabTestUniqueId, false);
        }

        public DelegateCommand CopyCommand
        {
            get
            {
                return _copyCommand;
            }
        }

        private bool CanDoCopy()
        {
            return CurrentItem != null;
        }

        private void DoCopy()
        {
            // Copy clones the current result's contract, then clears its identity and
            // per-measurement data so the popup opens a new entry that keeps the remaining fields
            // of the source, such as its lab test id.
            if (CurrentItem == null) return;

            var labResult = GetDataContract(CurrentItem).Clone() as LabResultDataContract;
            //clear
            labResult.UniqueId = Guid.Empty;
            labResult.TakenDate = DateTime.MinValue;
            labResult.PrimaryValue = null;
            labResult.SecondaryValue = null;
            labResult.TimeOfTest = LabTestTime.None;
            labResult.Limb = LabTestLimb.None;
            labResult.AttachedImages = null;

            ShowShellRibbonMenuSmartPopupEvent evt = new ShowShellRibbonMenuSmartPopupEventWithData<LabResultDataContract>()
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.PatientLabTest,
                AdditionalData = labResult
            };
            EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(evt);
        }

        public DelegateCommand ManageLabTestCommand
        {
            get
            {
                return _manageLabTestCommand;
            }
        }

        /// <summary>
        /// Managing needs a selected lab test that is not deleted; unlike Add, a deactivated lab
        /// test or unit does not block it.
        /// </summary>
        private bool CanDoManageLabTest()
        {
            return _selectedLabTest != null && !_selectedLabTest.IsLabTestDeleted;
        }

        private void DoManageLabTest()
        {
            // The portal base URL comes from configuration and the id from LabTestUniqueId, which
            // RefreshView set from the same selection CanDoManageLabTest checked. The page opens
            // in the LabTestsManager viewport with the portal's authorization header, and
            // RefreshLabTestValue runs when it closes.
            string url = string.Format("{0}/LabTestsManager/Edit?uniqueId={1}&hideHeader=true", this.ViewModelFactory.ApplicationContext.GetConfiguration<string>(ConfigurationProperty.AdministrativePortalUrl), LabTestUniqueId.Value);
            this.ViewportManager.RequestNavigate(
                ViewportViews.LabTestsManager,
                new ViewParameterCollection
                {
                    { "ParameterShowLabTestsManager", new WebAddress() { TypeLink = BrowserTypeLink.AdministrativePortal, Address = url, AuthorizationHeader = this.ViewModelFactory.ApplicationContext.GetAuthorizationHeader(BrowserTypeLink.AdministrativePortal) } },
                    { "OnCloseAction", new CloseActionDataContract() { OnCloseAction = RefreshLabTestValue } }
                });
        }

        private void RefreshLabTestValue()
        {
            // Reloads after the portal closes because the lab test's settings may have changed
            // there; does nothing if the selection was cleared in the meantime.
            if (_labTestUniqueId.HasValue)
            {
                ParentCompositeViewModel.RefreshView(_labTestUniqueId.Value, true);
                EventManager.Publish(new LabResultAfterUpdateEvent());
            }
        }

        #endregion

        #region Internationalization

        /// <summary />
        public override void OnLanguageChange(CultureInfo culture)
        {
            // Range rows are rebuilt first so their strings are produced again after the culture
            // change.
            base.OnLanguageChange(culture);

            RefreshRangeValues();

            // QuickDateFilterList builds fresh localized items on each read, so the selection is
            // saved, the list re-raised, and the same value re-raised so the selector matches it
            // against the new items; the setter would do nothing because the value is unchanged.
            QuickDateFilter qdf = QuickDateFilterValue;
            RaisePropertyChanged<ObservableConcurrentCollection<EnumViewModel<QuickDateFilter>>>(() => QuickDateFilterList);
            RaisePropertyChanged<string>(() => HorizontalAxisLabelFormat);
            _quickDateFilterValue = qdf;//to trigger de RaisePropertyChanged below
            RaisePropertyChanged<QuickDateFilter>(() => QuickDateFilterValue);
        }

        #endregion

        #endregion

        #region Data Binding

        // Selection

        /// <summary />
        private Guid? LabTestUniqueId
        {
            get { return _labTestUniqueId; }
            // Only the commands depending on the selection are re-evaluated; no change
            // notification is raised for this private property.
            set
            {
                _labTestUniqueId = value;
                ManageLabTestCommand.RaiseCanExecuteChanged();
                AddCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary />
        public string LabTestName
        {
            get { return _labTestName; }
            set
            {
                _labTestName = value;
                RaisePropertyChanged(() => LabTestName);
            }
        }

        /// <summary />
        public ObservableConcurrentCollection<EnumViewModel<QuickDateFilter>> QuickDateFilterList
        {
            // Every read creates a new collection, which is what lets OnLanguageChange refresh the
            // item texts by raising this property.
            get
            {
                // NoFilter is not offered as a choice; the other values map to fixed periods or to a
                // custom range.
                return new ObservableConcurrentCollection<EnumViewModel<QuickDateFilter>>(EnumViewModel<QuickDateFilter>.GetItems().Where(f => f.Value != QuickDateFilter.NoFilter));
            }
        }

        /// <summary />
        public QuickDateFilter QuickDateFilterValue
        {
            get
            {
                return _quickDateFilterValue;
            }
            set
            {
                // The equality guard keeps UpdateDateFilters from running, and from overwriting
                // the dates, when the same period is assigned again.
                if (_quickDateFilterValue != value)
                {
                    _quickDateFilterValue = value;
                    RaisePropertyChanged(() => QuickDateFilterValue);
                    UpdateDateFilters();
                }
            }
        }

        /// <summary />
        public DateTime? FromDateFilter
        {
            get
            {
                return _fromDateFilter;
            }
            set
            {
                _fromDateFilter = value;
                RaisePropertyChanged(() => FromDateFilter);
                // Editing a bound date switches the period to Customized, whose branch in
                // UpdateDateFilters leaves the dates alone; if it was already Customized the
                // assignment is a no-op and only the RefreshCollection below refilters.
                QuickDateFilterValue = QuickDateFilter.Customized;
                RefreshCollection();
            }
        }

        /// <summary />
        public DateTime? ToDateFilter
        {
            get
            {
                return _toDateFilter;
            }
            set
            {
                _toDateFilter = value;
                RaisePropertyChanged(() => ToDateFilter);
                QuickDateFilterValue = QuickDateFilter.Customized;
                RefreshCollection();
            }
        }

        /// <summary />
        public bool IncludeDeletedResults
        {
            get { return _includeDeletedResults; }
            set
            {
                // A changed flag reloads results from the controller with it; RefreshView writes
                // the backing field itself, so it does not re-enter this setter.
                if (_includeDeletedResults != value)
                {
                    _includeDeletedResults = value;
                    RaisePropertyChanged(() => IncludeDeletedResults);
                    if (_selectedLabTest != null)
                    {
                        RefreshView(_selectedLabTest, value);
                    }
                }
            }
        }

        /// <summary>
        /// Starts empty so RefreshRangeValues can run before the first range callback arrives.
        /// </summary>
        private IEnumerable<LabReferenceRangeDataContract> _labReferenceRanges
        {
            get;
            set;
        } = Enumerable.Empty<LabReferenceRangeDataContract>();

        /// <summary/>
        public bool HasNoLabResults
        {
            get
            {
                // Counts the filtered view, so results outside the dates count as absent: a lab
                // test whose 5 results are all older than the From date reports true.
                return ItemCollection != null && ItemCollection.Count == 0;
            }
        }

        /// <summary />
        public ListCollectionView ItemCollection
        {
            get
            {
                // The view is created once over Binding; later changes to Binding show through it.
                if (_itemCollection == null)
                {
                    _itemCollection = new ListCollectionView(Binding);
                }

                //Sorting
                _itemCollection.SortDescriptions.Clear();
                // Sort and filter are reapplied on every read, so raising ItemCollection from
                // RefreshCollection is how new date bounds take effect; rows are ordered newest
                // TakenDate first.
                _itemCollection.SortDescriptions.Add(new SortDescription(EstablishmentDataContract.GetPropertyName<IPatientLabTestResultGridItemViewModel, DateTime>(i => i.TakenDate), ListSortDirection.Descending));
                // With neither bound set the filter is removed and every row shows.
                if (FromDateFilter.HasValue || ToDateFilter.HasValue)
                {
                    // apply filter
                    _itemCollection.Filter = (item) =>
                    {
                        // Any item that is not a PatientLabTestResultGridItemViewModel is hidden.
                        PatientLabTestResultGridItemViewModel labTestResultGridItem = item as PatientLabTestResultGridItemViewModel;
                        if (labTestResultGridItem == null)
                        {
                            return false;
                        }

                        // The lambda reads FromDateFilter and ToDateFilter each time it runs, not
                        // when it is created.
                        if (FromDateFilter != null && labTestResultGridItem.TakenDate < FromDateFilter)
                        {
                            return false;
                        }
                        // The To bound covers its whole day: a To date at midnight of day D
                        // becomes D plus one day minus one second, so a result taken at 18:30 on D
                        // passes and one at 00:00 on D+1 is hidden.
                        if (ToDateFilter != null && labTestResultGridItem.TakenDate > ToDateFilter.Value.AddDays(1).AddSeconds(-1))
                        {
                            return false;
                        }
                        return true;
                    };
                }
                else
                {
                    _itemCollection.Filter = null;
                }

                return _itemCollection;
            }
        }

        private void RefreshCollection()
        {
            // Raises every property derived from the filtered view so the grid, chart visibility,
            // axis title and bounds recompute; it does not reload data.
            RaisePropertyChanged<ListCollectionView>(() => ItemCollection);
            RaisePropertyChanged<bool>(() => HasNoLabResults);
            RaisePropertyChanged<bool>(() => IsLabResultChartVisible);
            RaisePropertyChanged<bool>(() => IsMoreThanOneUnit);
            RaisePropertyChanged<bool>(() => HideChartForUnit);
            RaisePropertyChanged<string>(() => VerticalAxisTitle);
            RaisePropertyChanged<decimal>(() => VerticalAxisMinimum);
            RaisePropertyChanged<decimal>(() => VerticalAxisMaximum);
            RaisePropertyChanged<bool>(() => IsPrimaryRangeVisible);
            RaisePropertyChanged<bool>(() => IsSecondaryRangeVisible);

            // Each refresh also returns the chart to its unzoomed scale.
            UpdateChartZooming();
        }

        public override IPatientLabTestResultGridItemViewModel CurrentItem
        {
            get
            {
                return base.CurrentItem;
            }
            set
            {
                // Changing the current row re-evaluates Delete, Copy and Add and rebuilds the
                // range table.
                base.CurrentItem = value;
                DeleteCommand.RaiseCanExecuteChanged();
                CopyCommand.RaiseCanExecuteChanged();
                AddCommand.RaiseCanExecuteChanged();
                RefreshRangeValues();
            }
        }

        #region Visible fields 
        /// <summary />
        public bool IsLimbVisible
        {
            get { return _isLimbVisible; }
            set
            {
                _isLimbVisible = value;
                RaisePropertyChanged(() => IsLimbVisible);
            }
        }

        /// <summary />
        public bool IsTimeOfTestVisible
        {
            get { return _isTimeOfTestVisible; }
            set
            {
                _isTimeOfTestVisible = value;
                RaisePropertyChanged(() => IsTimeOfTestVisible);
            }
        }

        /// <summary />
        public bool IsFormulaVisible
        {
            get { return _isFormulaVisible; }
            set
            {
                _isFormulaVisible = value;
                RaisePropertyChanged(() => IsFormulaVisible);
            }
        }
        #endregion

        #region Value names

        /// <summary />
        public string PrimaryValueName
        {
            get { return _primaryValueName; }
            set
            {
                _primaryValueName = value;
                RaisePropertyChanged(() => PrimaryValueName);
            }
        }

        /// <summary />
        public string SecondaryValueName
        {
            get { return _secondaryValueName; }
            set
            {
                // The legend shows only when there is a secondary value name, so its visibility is
                // raised together with the name.
                _secondaryValueName = value;
                RaisePropertyChanged(() => SecondaryValueName);
                RaisePropertyChanged(() => IsLabResultChartLegendVisible);
            }
        }

        /// <summary />
        public bool IsLabResultChartLegendVisible
        {
            get
            {
                return !string.IsNullOrEmpty(SecondaryValueName);
            }
        }

        #endregion

        /// <summary />
        public void ValidatePatientUpdateWorkflow()
        {
            // Add depends on the parent's IsPatientInUpdate, so it is re-evaluated, and each row
            // re-runs its own check.
            AddCommand.RaiseCanExecuteChanged();
            Binding.ForEach(i => i.ValidatePatientUpdateWorkflow());
        }

        /// <summary />
        public void RefreshView(PatientLabTestItemViewModel selectedLabTest, bool includeDeletedResults)
        {
            // Loading is cleared either below when nothing is selected or in
            // GetLabResultsByLabTestCallback.
            Loading = true;
            _selectedLabTest = selectedLabTest;
            // The backing field is set directly so the IncludeDeletedResults setter, which calls
            // back into RefreshView, is not re-entered.
            _includeDeletedResults = includeDeletedResults;
            RaisePropertyChanged(() => IncludeDeletedResults);//because React does not update the value

            // With no selection every cached field is cleared and Binding emptied;
            // RefreshCollection still runs so the chart and axes recompute from the empty set.
            if (selectedLabTest == null)
            {
                LabTestName = string.Empty;
                LabTestUniqueId = null;
                IsLimbVisible = false;
                IsTimeOfTestVisible = false;
                IsFormulaVisible = false;
                PrimaryValueName = string.Empty;
                SecondaryValueName = string.Empty;
                //Reset labResults content
                Binding.Clear();
                RefreshCollection();//needed to reset the chart
                Loading = false;
            }
            else
            {
                //Cache data for controls
                LabTestName = selectedLabTest.LabTestName;
                // Setting LabTestUniqueId also re-evaluates Manage and Add.
                LabTestUniqueId = selectedLabTest.LabTestUniqueId;
                IsLimbVisible = selectedLabTest.IsLimbVisible;
                IsTimeOfTestVisible = selectedLabTest.IsTimeOfTestVisible;
                // The formula column shows whenever the lab test has any formula other than None.
                IsFormulaVisible = selectedLabTest.Formulas != LabTestFormula.None;

                // Results are requested for the active patient and this lab test, with
                // establishment names; the reply arrives in GetLabResultsByLabTestCallback, which
                // finishes the refresh and clears Loading.
                PatientLabTestController.GetLabResultsByLabTest(new GetLabResultsByLabTestDataContract
                {
                    PatientUniqueId = this.ViewModelFactory.ApplicationContext.ActivePatient.UniqueId,
                    LabTestUniqueId = selectedLabTest.LabTestUniqueId,
                    LoadEstablishmentName = true,
                    IncludeDeletedLabResults = includeDeletedResults
                }, GetLabResultsByLabTestCallback);

            }

        }

        private void GetLabResultsByLabTestCallback(IEnumerable<LabResultDataContract> labResults)
        {
            // User names are written onto the contracts before AssignCollection so rows built from
            // them carry the names; a null reply is treated as an empty list.
            if (labResults != null) AssignApplicationUserNames(labResults);
            // Rows are assigned newest first by TakenDate.
            AssignCollection(labResults != null ? labResults.ToList().OrderByDescending(a => a.TakenDate).ToArray() : new LabResultDataContract[] { }, false);
            //Resolve the primary and secondary types
            if (labResults != null && labResults.Any())
            {
                // Value captions come from the first result in the order the controller returned
                // them; with no results they keep whatever they held before.
                PrimaryValueName = labResults.First().PrimaryValueName != null ? labResults.First().PrimaryValueName.Current : string.Empty;
                SecondaryValueName = labResults.First().SecondaryValueName != null ? labResults.First().SecondaryValueName.Current : string.Empty;
            }

            //allows the chart to update
            RefreshCollection();

            // Reference ranges are requested only after Binding is filled, because
            // RefreshRangeValues derives its unit list from the rows.
            ParentCompositeViewModel.GetPatientLabReferenceRanges(GetPatientLabReferenceRangesCallback);

            Loading = false;
        }

        private void AssignApplicationUserNames(IEnumerable<LabResultDataContract> labResults)
        {
            // Fills full names for creators and modifiers: ids from both fields are merged, empty
            // ids dropped and duplicates removed, and ids missing from the current tenant's users
            // are read, deleted users included, in one controller call. For example creators {A,
            // B} and modifiers {B, none} give {A, B}; if only A is a tenant user, B alone is
            // fetched.
            List<ApplicationUserDataContract> users = this.ViewModelFactory.ApplicationContext.GetAllCurrentTenantUsers().ToList();

            List<Guid> labResultUsers = labResults.Select(l => l.CreationUserUniqueId).ToList();
            // A missing modifier becomes Guid.Empty here and is dropped by the Where below.
            labResultUsers.AddRange(labResults.Select(l => l.ModificationUserUniqueId ?? Guid.Empty));
            labResultUsers = labResultUsers.Distinct().Where(u => u != Guid.Empty).ToList();

            // The controller is called only when at least one id is unknown to the tenant list.
            var usersToFetch = labResultUsers.Except(users.Select(u => u.UniqueId));
            if (usersToFetch.Any())
            {
                ApplicationUserDataContract[] validatingUsers = this.PatientLabTestController.ReadListOfApplicationUsersIncludingDeleted(
                    new GuidListDataContract { Guids = usersToFetch.ToList() });
                users.AddRange(validatingUsers);
            }

            foreach (var labResult in labResults)
            {
                // A result whose user is found in neither list keeps its existing name fields.
                if (labResult.CreationUserUniqueId != Guid.Empty)
                {
                    ApplicationUserDataContract creationUser = users.FirstOrDefault(u => u.UniqueId == labResult.CreationUserUniqueId);
                    if (creationUser != null)
                    {
                        labResult.CreationUserFullName = creationUser.FullName;
                    }
                }

                if (labResult.ModificationUserUniqueId != Guid.Empty)
                {
                    ApplicationUserDataContract modificationUser = users.FirstOrDefault(u => u.UniqueId == labResult.ModificationUserUniqueId);
                    if (modificationUser != null)
                    {
                        labResult.ModificationUserFullName = modificationUser.FullName;
                    }
                }
            }
        }

        /// <summary />
        private QuickDateFilter QuickDateFilterConfiguration
        {
            get
            {
                // Configured default period for the lab tests filter, applied by RefreshFilters
                // and by the header refresh event.
                return ViewModelFactory.ApplicationContext.GetConfiguration<QuickDateFilter>(ConfigurationProperty.PeriodPreferenceForLabTestsFilter);
            }
        }

        /// <summary />
        private void OnRefreshPatientDetailHeader(RefreshPatientDetailHeaderEvent e)
        {
            // Resets the period to the configured default; the dates change only if that value
            // differs from the current one.
            QuickDateFilterValue = QuickDateFilterConfiguration;
        }

        #endregion

        /// <summary>
        /// One row of the reference range table: a unit, the value caption, the patient-specific
        /// and pharmacy-level range texts, and which of the two applies.
        /// </summary>
        public class RangeValue
        {
            public LabTestUnit RangeUnit { get; set; }
            public string RangeName { get; set; }
            public string RangePatient { get; set; }
            public string RangePharmacy { get; set; }

            // Value visualization
            public string RangeUnitValue
            {
                get
                {
                    return RangeUnit.GetLocalizedTextExclusion();
                }
            }

            /// <summary>
            /// Per row at most one flag is true, the patient range taking precedence.
            /// </summary>
            public bool RangePatientIsUsed { get; set; }
            public bool RangePharmacyIsUsed { get; set; }
        }

        /// <summary>
        /// Cleared and refilled by RefreshRangeValues; null until its first run.
        /// </summary>
        public ObservableConcurrentCollection<RangeValue> RangeValues { get; set; }

        public ListCollectionView RangeItemCollection
        {
            get
            {
                if (RangeValues == null) //BUG: This is a necessary opitmization for when the patient graphics breaking the application
                {
                    return null;
                }
                // Built once, so the table keeps showing the same RangeValues instance across
                // rebuilds.
                if (_rangeItemCollection == null)
                {
                    _rangeItemCollection = new ListCollectionView(RangeValues);
                }
                return _rangeItemCollection;
            }
        }

        /// <summary/>
        public bool HasNoLabReferenceRanges
        {
            get
            {
                // True only once the range view exists and holds no rows; before the first rebuild
                // it is false.
                return RangeItemCollection != null && RangeItemCollection.Count == 0;
            }
        }

        private void GetPatientLabReferenceRangesCallback(IEnumerable<LabReferenceRangeDataContract> labReferenceRanges)
        {
            // The list from the parent replaces the cached one wholesale, then the table and chart
            // ranges are rebuilt against the current rows.
            _labReferenceRanges = labReferenceRanges;
            RefreshRangeValues();
        }

        private void RefreshRangeValues()
        {
            #region Unit listing

            // Rebuilds the range table and chart lists from the current rows, the cached ranges
            // and the selected lab test; it runs after ranges arrive, when the current row changes
            // and on language change. Units come from every row in Binding, not only the filtered
            // view, both primary and secondary, de-duplicated.
            List<LabTestUnit> usingUnits = new List<LabTestUnit>();
            if (Binding != null)
            {
                usingUnits.AddRange(Binding.Select(i => i.PrimaryValueUnit));
                usingUnits.AddRange(Binding.Select(i => i.SecondaryValueUnit));
                usingUnits = usingUnits.Distinct().ToList();
            }

            #endregion

            #region Value assembly

            if (RangeValues == null)
            {
                RangeValues = new ObservableConcurrentCollection<RangeValue>();
            }
            RangeValues.Clear();

            PrimaryRangesPatient = new List<KeyValuePair<LabTestUnit, LabReferenceRangeDataContract>>();
            SecondaryRangesPatient = new List<KeyValuePair<LabTestUnit, LabReferenceRangeDataContract>>();
            PrimaryRangesPharmacy = new List<KeyValuePair<LabTestUnit, LabReferenceRangeDataContract>>();
            SecondaryRangesPharmacy = new List<KeyValuePair<LabTestUnit, LabReferenceRangeDataContract>>();

            foreach (LabTestUnit unit in usingUnits)
            {
                // hasResults looks only at primary units, so a unit used only as a secondary unit
                // leaves both Used flags false on its rows.
                bool hasResults = Binding?.FirstOrDefault(b => b != null && b.PrimaryValueUnit == unit) != null; //Used for recovering the archived Patient Ranges when the other Labtest registration for specific values is deleted

                // For each unit the first matching range is taken for four combinations, primary
                // or secondary value and patient-specific or pharmacy-level, all limited to the
                // selected lab test.
                LabReferenceRangeDataContract primaryRangePatient = _labReferenceRanges.FirstOrDefault(i => i != null && _selectedLabTest != null && i.LabTestUniqueId == _selectedLabTest.LabTestUniqueId && i.Unit == unit && i.IsPrimaryValue && i.PatientUniqueId != Guid.Empty); //not exactly the labtest patientID because one typed a different patient
                string primaryRangePatientString = primaryRangePatient.DisplayValue(true);
                LabReferenceRangeDataContract primaryRangePharmacy = _labReferenceRanges.FirstOrDefault(i => i != null && _selectedLabTest != null && i.LabTestUniqueId == _selectedLabTest.LabTestUniqueId && i.Unit == unit && i.IsPrimaryValue && i.PatientUniqueId == Guid.Empty);
                string primaryRangePharmacyString = primaryRangePharmacy.DisplayValue(true);
                LabReferenceRangeDataContract secondaryRangePatient = _labReferenceRanges.FirstOrDefault(i => i != null && _selectedLabTest != null && i.LabTestUniqueId == _selectedLabTest.LabTestUniqueId && i.Unit == unit && !i.IsPrimaryValue && i.PatientUniqueId != Guid.Empty);
                string secondaryRangePatientString = secondaryRangePatient.DisplayValue(true);
                LabReferenceRangeDataContract secondaryRangePharmacy = _labReferenceRanges.FirstOrDefault(i => i != null && _selectedLabTest != null && i.LabTestUniqueId == _selectedLabTest.LabTestUniqueId && i.Unit == unit && !i.IsPrimaryValue && i.PatientUniqueId == Guid.Empty);
                string secondaryRangePharmacyString = secondaryRangePharmacy.DisplayValue(true);

                // The patient range wins: if both exist for unit U with primary results in U,
                // RangePatientIsUsed is true and RangePharmacyIsUsed false; the pharmacy range is
                // marked used only when the patient text is blank.
                bool primaryIsPatientUsed = (!string.IsNullOrWhiteSpace(primaryRangePatientString)) && hasResults;
                bool primaryIsPharmacyUsed = ((string.IsNullOrWhiteSpace(primaryRangePatientString) && !string.IsNullOrWhiteSpace(primaryRangePharmacyString)) && hasResults);

                // A row is added only when at least one of the two texts is non-blank, so a unit
                // with no ranges adds no row.
                if (!string.IsNullOrWhiteSpace(primaryRangePatientString) || !string.IsNullOrWhiteSpace(primaryRangePharmacyString))
                {
                    RangeValues.Add(new RangeValue()
                    {
                        RangeUnit = unit,
                        RangeName = _selectedLabTest.PrimaryValueName,
                        RangePatient = primaryRangePatientString,
                        RangePharmacy = primaryRangePharmacyString,
                        RangePatientIsUsed = primaryIsPatientUsed,
                        RangePharmacyIsUsed = primaryIsPharmacyUsed,
                    });
                }

                // Same precedence and row rule as the primary value, applied to secondary-value
                // ranges.
                bool secondaryIsPatientUsed = (!string.IsNullOrWhiteSpace(secondaryRangePatientString)) && hasResults;
                bool secondaryIsPharmacyUsed = ((string.IsNullOrWhiteSpace(secondaryRangePatientString) && !string.IsNullOrWhiteSpace(secondaryRangePharmacyString)) && hasResults);

                if (!string.IsNullOrWhiteSpace(secondaryRangePatientString) || !string.IsNullOrWhiteSpace(secondaryRangePharmacyString))
                {
                    RangeValues.Add(new RangeValue()
                    {
                        RangeUnit = unit,
                        RangeName = _selectedLabTest.SecondaryValueName,
                        RangePatient = secondaryRangePatientString,
                        RangePharmacy = secondaryRangePharmacyString,
                        RangePatientIsUsed = secondaryIsPatientUsed,
                        RangePharmacyIsUsed = secondaryIsPharmacyUsed,
                    });
                }

                // For chart visualization
                if (primaryRangePatient != null)
                {
                    // Chart lists take any contract found, even one whose text is blank, keyed by
                    // unit in usingUnits order.
                    PrimaryRangesPatient.Add(new KeyValuePair<LabTestUnit, LabReferenceRangeDataContract>(unit, primaryRangePatient));
                }
                if (primaryRangePharmacy != null)
                {
                    PrimaryRangesPharmacy.Add(new KeyValuePair<LabTestUnit, LabReferenceRangeDataContract>(unit, primaryRangePharmacy));
                }
                if (secondaryRangePatient != null)
                {
                    SecondaryRangesPatient.Add(new KeyValuePair<LabTestUnit, LabReferenceRangeDataContract>(unit, secondaryRangePatient));
                }
                if (secondaryRangePharmacy != null)
                {
                    SecondaryRangesPharmacy.Add(new KeyValuePair<LabTestUnit, LabReferenceRangeDataContract>(unit, secondaryRangePharmacy));
                }
            }
            // Notifies the table, its empty-state flag, the band limits and the axis bounds, all
            // of which read the lists just rebuilt.
            RaisePropertyChanged(() => RangeValues);
            RaisePropertyChanged(() => RangeItemCollection);
            RaisePropertyChanged(() => HasNoLabReferenceRanges);

            RaisePropertyChanged(() => PrimaryRangeLowValue);
            RaisePropertyChanged(() => PrimaryRangeHighValue);
            RaisePropertyChanged(() => SecondaryRangeLowValue);
            RaisePropertyChanged(() => SecondaryRangeHighValue);
            RaisePropertyChanged(() => VerticalAxisMinimum);
            RaisePropertyChanged(() => VerticalAxisMaximum);
            #endregion
        }

        #region Chart Value Ranges

        public decimal? PrimaryRangeLowValue
        {
            get
            {
                // The band uses the first unit's entry only, patient-specific before
                // pharmacy-level; null when neither list has an entry.
                if (PrimaryRangesPatient != null && PrimaryRangesPatient.Any())
                {
                    return PrimaryRangesPatient.First().Value.MinValue;
                }
                else if (PrimaryRangesPharmacy != null && PrimaryRangesPharmacy.Any())
                {
                    return PrimaryRangesPharmacy.First().Value.MinValue;
                }
                else return null;
            }
        }

        public decimal? PrimaryRangeHighValue
        {
            get
            {
                if (PrimaryRangesPatient != null && PrimaryRangesPatient.Any())
                {
                    return PrimaryRangesPatient.First().Value.MaxValue;
                }
                else if (PrimaryRangesPharmacy != null && PrimaryRangesPharmacy.Any())
                {
                    return PrimaryRangesPharmacy.First().Value.MaxValue;
                }
                else return null;
            }
        }

        public bool IsPrimaryRangeVisible
        {
            get
            {
                // The check walks the filtered view, which is why RefreshCollection raises it when
                // the dates change.
                foreach (var itm in ItemCollection)
                {
                    PatientLabTestResultGridItemViewModel i = itm as PatientLabTestResultGridItemViewModel;
                    // A single result in the filtered view whose primary reference range is set at
                    // the result level hides the primary band for the whole chart.
                    if (i.Binding.PrimaryValueReferenceRange != null && i.Binding.PrimaryValueReferenceRange.Level == LabReferenceRangeLevel.Result)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        public decimal? SecondaryRangeLowValue
        {
            get
            {
                // Same selection rule as the primary band, applied to secondary-value ranges.
                if (SecondaryRangesPatient != null && SecondaryRangesPatient.Any())
                {
                    return SecondaryRangesPatient.First().Value.MinValue;
                }
                else if (SecondaryRangesPharmacy != null && SecondaryRangesPharmacy.Any())
                {
                    return SecondaryRangesPharmacy.First().Value.MinValue;
                }
                else return null;
            }
        }

        public decimal? SecondaryRangeHighValue
        {
            get
            {
                if (SecondaryRangesPatient != null && SecondaryRangesPatient.Any())
                {
                    return SecondaryRangesPatient.First().Value.MaxValue;
                }
                else if (SecondaryRangesPharmacy != null && SecondaryRangesPharmacy.Any())
                {
                    return SecondaryRangesPharmacy.First().Value.MaxValue;
                }
                else return null;
            }
        }

        public bool IsSecondaryRangeVisible
        {
            get
            {
                // Any result-level secondary range in the filtered view hides the secondary band,
                // mirroring the primary check.
                foreach (var itm in ItemCollection)
                {
                    PatientLabTestResultGridItemViewModel i = itm as PatientLabTestResultGridItemViewModel;
                    if (i.Binding.SecondaryValueReferenceRange != null && i.Binding.SecondaryValueReferenceRange.Level == LabReferenceRangeLevel.Result)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        #endregion

        #region Chart visualization

        public Size Zoom
        {
            get
            {
                return _zoom;
            }
            set
            {
                // Size compares width and height, so reassigning 1×1 raises nothing.
                if (_zoom != value)
                {
                    _zoom = value;
                    RaisePropertyChanged<Size>(() => Zoom);
                }
            }
        }

        private void UpdateChartZooming()
        {
            // Called from every RefreshCollection, so any filter or data change restores the
            // unzoomed scale.
            Zoom = new Size(1, 1);
        }

        public decimal VerticalAxisMinimum
        {
            get
            {
                // The lower bound spans range minima from all four lists plus every primary and
                // secondary value in Binding, unfiltered, ignoring nulls.
                List<decimal?> allMinValuesForRanges = new List<decimal?>();
                if (PrimaryRangesPatient != null)
                {
                    allMinValuesForRanges.AddRange(PrimaryRangesPatient.Select(i => i.Value.MinValue));
                }
                if (PrimaryRangesPharmacy != null)
                {
                    allMinValuesForRanges.AddRange(PrimaryRangesPharmacy.Select(i => i.Value.MinValue));
                }
                if (SecondaryRangesPatient != null)
                {
                    allMinValuesForRanges.AddRange(SecondaryRangesPatient.Select(i => i.Value.MinValue));
                }
                if (SecondaryRangesPharmacy != null)
                {
                    allMinValuesForRanges.AddRange(SecondaryRangesPharmacy.Select(i => i.Value.MinValue));
                }
                allMinValuesForRanges.AddRange(Binding.Select(i => i.PrimaryValue));
                allMinValuesForRanges.AddRange(Binding.Select(i => i.SecondaryValue));
                // For example a smallest value of 12.5 gives 11.25, truncated to 11; with no
                // values at all the axis starts at 0.
                allMinValuesForRanges.RemoveAll(i => !i.HasValue);

                //min factor for the chart useful visualization (90% of the real minor)
                return allMinValuesForRanges.Any() ? Math.Truncate(allMinValuesForRanges.Min().Value * (decimal)0.90) : decimal.Zero;
            }
        }

        public decimal VerticalAxisMaximum
        {
            get
            {
                // The upper bound gathers range maxima from all four lists plus every primary and
                // secondary value in Binding, unfiltered.
                List<decimal?> allMaxValuesForRanges = new List<decimal?>();
                if (PrimaryRangesPatient != null)
                {
                    allMaxValuesForRanges.AddRange(PrimaryRangesPatient.Select(i => i.Value.MaxValue));
                }
                if (PrimaryRangesPharmacy != null)
                {
                    allMaxValuesForRanges.AddRange(PrimaryRangesPharmacy.Select(i => i.Value.MaxValue));
                }
                if (SecondaryRangesPatient != null)
                {
                    allMaxValuesForRanges.AddRange(SecondaryRangesPatient.Select(i => i.Value.MaxValue));
                }
                if (SecondaryRangesPharmacy != null)
                {
                    allMaxValuesForRanges.AddRange(SecondaryRangesPharmacy.Select(i => i.Value.MaxValue));
                }
                allMaxValuesForRanges.AddRange(Binding.Select(i => i.PrimaryValue));
                allMaxValuesForRanges.AddRange(Binding.Select(i => i.SecondaryValue));
                // For example a largest value of 48 gives 52.8, rounded up to 53; with no values
                // the axis ends at 100.
                allMaxValuesForRanges.RemoveAll(i => !i.HasValue);

                //max factor for the chart useful visualization (110% of the real greater)
                return allMaxValuesForRanges.Any() ? Math.Ceiling(allMaxValuesForRanges.Max().Value * (decimal)1.10) : new decimal(100);
            }
        }

        /// <summary>
        /// For use in UI to hide the chart when more than one unit used
        /// </summary>
        public bool IsLabResultChartVisible
        {
            get { return !IsMoreThanOneUnit && !HideChartForUnit; }
        }

        public bool IsMoreThanOneUnit
        {
            get
            {
                // Compares each row's primary unit with the previous one in the filtered, sorted
                // view; units U, U, V give true, and an empty or single-row view gives false.
                // Secondary units are not checked.
                LabTestUnit? curr = null;
                foreach (var itm in ItemCollection)
                {
                    PatientLabTestResultGridItemViewModel i = itm as PatientLabTestResultGridItemViewModel;
                    if (curr != null && i.PrimaryValueUnit != curr)
                    {
                        return true;
                    }
                    curr = i.PrimaryValueUnit;
                }
                return false;
            }
        }

        //Unit is nolonger a pure data entity, because I had to use 'No Unit' to make it work.
        /// <summary>
        /// At least one of the used units in the results is setted to None
        /// </summary>
        public bool HideChartForUnit
        {
            get
            {
                foreach (var itm in ItemCollection)
                {
                    PatientLabTestResultGridItemViewModel i = itm as PatientLabTestResultGridItemViewModel;
                    // True as soon as any visible row has primary unit None.
                    if (i.PrimaryValueUnit == LabTestUnit.None)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public string HorizontalAxisLabelFormat
        {
            get
            {
                // French cultures put the day before the month; under either pattern the year goes
                // on a second line of the label.
                CultureInfo culture = CultureInfo.CurrentUICulture;
                if (!culture.IsCultureFrench())
                {
                    return "MMM d" + Environment.NewLine + "yyyy";
                }
                else
                {
                    return "d MMM" + Environment.NewLine + "yyyy";
                }
            }
        }

        public string VerticalAxisTitle
        {
            get
            {
                if (ItemCollection.Count > 0)
                {
                    // Uses the first row of the view, which after sorting is the newest visible
                    // result; differing units hide the chart through IsMoreThanOneUnit.
                    LabTestUnit unit = (ItemCollection.GetItemAt(0) as PatientLabTestResultGridItemViewModel).PrimaryValueUnit;
                    return unit.GetLocalizedTextForGraph();
                }
                else return string.Empty;
            }
        }

        #endregion

        /// <summary>
        /// Turns the quick period into concrete bounds: To is today, made inclusive of its whole
        /// day by the filter, and From is the current moment minus the period, keeping the time of
        /// day; for LastWeek, From is seven days before now. All clears both, and Customized or any
        /// value without a case keeps the current dates.
        /// </summary>
        private void UpdateDateFilters()
        {
            //Check configuration preference
            switch (QuickDateFilterValue)
            {
                case QuickDateFilter.All:
                    {
                        // Backing fields are written instead of the setters, which would switch
                        // the period to Customized and refresh the collection again.
                        _toDateFilter = null;
                        _fromDateFilter = null;
                        break;
                    }
                case QuickDateFilter.LastWeek:
                    {
                        _toDateFilter = DateTime.Today;
                        _fromDateFilter = DateTime.Now.AddDays(-7);
                        break;
                    }
                case QuickDateFilter.Last2Weeks:
                    {
                        _toDateFilter = DateTime.Today;
                        _fromDateFilter = DateTime.Now.AddDays(-14);
                        break;
                    }
                case QuickDateFilter.LastMonth:
                    {
                        _toDateFilter = DateTime.Today;
                        _fromDateFilter = DateTime.Now.AddMonths(-1);
                        break;
                    }
                case QuickDateFilter.Last3Months:
                    {
                        _toDateFilter = DateTime.Today;
                        _fromDateFilter = DateTime.Now.AddMonths(-3);
                        break;
                    }
                case QuickDateFilter.Last6Months:
                    {
                        _toDateFilter = DateTime.Today;
                        _fromDateFilter = DateTime.Now.AddMonths(-6);
                        break;
                    }
                case QuickDateFilter.LastYear:
                    {
                        _toDateFilter = DateTime.Today;
                        _fromDateFilter = DateTime.Now.AddYears(-1);
                        break;
                    }
                // Custom dates were set through the date setters, so they stay as the user entered
                // them.
                case QuickDateFilter.Customized:
                    {
                        // do nothing
                        break;
                    }
            }

            // Bound date pickers pick up the new values here, then the view refilters.
            RaisePropertyChanged(() => ToDateFilter);
            RaisePropertyChanged(() => FromDateFilter);
            RefreshCollection();
        }
    }
}
