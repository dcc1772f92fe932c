/*
 * Drives a patient's compliance-pack outputs tab: a sorted, filtered list of output summaries and,
 * for the selected output, a detail grid with one column per distinct TimeSpan plus a list of
 * signature events. Loading summaries resets the obsolete filter and the detail rows, then asks
 * the view to select the first item. Selecting an item calls the patient controller, and its
 * callback stores the details, rebuilds columns, rows and events. The view must supply the column
 * delegates, because columns are added through them and _columnIndexes, which maps each TimeSpan
 * to its grid column, is shared with the helper when building rows and loading row details.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Pharmacy.DataContract.CompliancePack;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Helpers.Interface;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<PatientCompliancePackOutputsViewModel, IPatientCompliancePackOutputsViewModel>))]
    public class PatientCompliancePackOutputsViewModel : GridViewModelNoEditor<IPatientCompliancePackOutputsGridViewItemModel, CompliancePackOutputSummaryDataContract>,IPatientCompliancePackOutputsViewModel
    {
         #region Fields
        /// <summary>
        /// Controller and helper factories run only on first use.
        /// </summary>
        private readonly Lazy<IPatientModuleController> _patientController;
        private bool _isCompliancePackOutputsTabVisible;
        private bool _includeObsoleteCompliancePacks;
        private ListCollectionView _itemCollection;
        private readonly Lazy<ICompliancePackOutputHelper> _compliancePackOutputHelper;
        private ObservableConcurrentCollection<CompliancePackOutputEventDataModel> _compliancePackOutputEvents;
        #endregion

        #region Properties
        private IPatientModuleController PatientModuleController
        {
            get { return _patientController.Value; }
        }
        #endregion

        #region Delegates
        /// <summary>
        /// Delegates the view assigns so the view model can add, clear and count grid columns and
        /// select the first row without referencing the grid itself.
        /// </summary>
        public delegate void AddTimeSpanColumnEventHandler(TimeSpan ts, int index);
        public delegate void ClearTimeSpanColumnsEventHandler();
        public delegate int GetColumnCountEventHandler();

        public delegate void TrySelectFirstItemEventHandler();
        #endregion

        #region Events
        public AddTimeSpanColumnEventHandler AddTimeSpanColumn { get; set; }
        public ClearTimeSpanColumnsEventHandler ClearTimeSpanColumns { get; set; }
        public GetColumnCountEventHandler GetColumnCount { get; set; }
        public TrySelectFirstItemEventHandler TrySelectFirstItem { get; set; }
        #endregion

        #region constructors

        public PatientCompliancePackOutputsViewModel(Func<IPatientModuleController> patientController, Func<ICompliancePackOutputHelper> compliancePackOutputHelper)
            : base(typeof(PatientCompliancePackOutputsViewModel).Name)
        {
            _patientController = new Lazy<IPatientModuleController>(patientController);
            _compliancePackOutputHelper = new Lazy<ICompliancePackOutputHelper>(compliancePackOutputHelper);
        }
        #endregion

        #region public properties

        public bool IsCompliancePackOutputsTabVisible
        {
            get { return _isCompliancePackOutputsTabVisible; }
            set
            {
                _isCompliancePackOutputsTabVisible = value;
                RaisePropertyChanged(() => IsCompliancePackOutputsTabVisible);
            }
        }

        /// <summary>
        /// False both before any collection is assigned and when the assigned collection is empty.
        /// </summary>
        public bool HasCompliancePackOutputsToDisplay
        {
            get { return Binding != null && Binding.Any(); }
        }

        public bool IncludeObsoleteCompliancePacks
        {
            get { return _includeObsoleteCompliancePacks; }
           
            set
            {
                // Assigning the same value returns early and raises no notifications.
                if (value == _includeObsoleteCompliancePacks)
                {
                    return;
                }
                _includeObsoleteCompliancePacks = value;
                RaisePropertyChanged(() => IncludeObsoleteCompliancePacks);
                // Re-raising ItemCollection makes the view re-read the getter, which reassigns
                // Filter and so applies the new flag.
                RaisePropertyChanged(() => ItemCollection);
            }
        }

        public ListCollectionView ItemCollection
        {
            get
            {
                if (_itemCollection == null)
                {
                    // The view is created once, over whatever Binding holds on the first read.
                    _itemCollection = new ListCollectionView(Binding);
                }

                // Sort order is added only once: newest start date text first, then highest output
                // id, for example id "12" before "11" when two start dates match.
                if (!_itemCollection.SortDescriptions.Any())
                {
                    _itemCollection.SortDescriptions.Add(new SortDescription("CompliancePackStartDate", ListSortDirection.Descending));
                    _itemCollection.SortDescriptions.Add(new SortDescription("CompliancePackId", ListSortDirection.Descending));
                }

                _itemCollection.Filter = item =>
                {
                    // Items that are not the concrete row type are always hidden.
                    var itemViewModel = item as PatientCompliancePackOutputsGridViewItemModel;
                    if (itemViewModel == null)
                    {
                        return false;
                    }

                    // An Obsolete output is hidden while the flag is false; every other status is
                    // always shown.
                    return IncludeObsoleteCompliancePacks || itemViewModel.Binding.Status != OutputStatus.Obsolete;
                };

                return _itemCollection;
            }
        }

        #endregion

        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            return true;
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        #region public methods

        /// <summary>
        /// Each load turns the obsolete filter off again and puts a null array in as an empty one,
        /// so the grid never binds to null.
        /// </summary>
        public void SetCurrentCompliancePackOutputSummary(CompliancePackOutputSummaryDataContract[] compliancePackOutputSummaryDataContract, bool tabVisible)
        {
            Active = false;
            Loading = true;
            ClearDirtyFlags();

            IncludeObsoleteCompliancePacks = false;
            IsCompliancePackOutputsTabVisible = tabVisible;

            AssignCollection(compliancePackOutputSummaryDataContract ?? new CompliancePackOutputSummaryDataContract[0], false);            
            RaisePropertyChanged(() => HasCompliancePackOutputsToDisplay);
            RaisePropertyChanged(() => ItemCollection);
            // Detail rows from the previously selected output are emptied; the stored details and
            // the event list are left as they are.
            ProductOutputCompliancePacks = new ObservableCollection<ProductOutputCompliancePack>();
            RaisePropertyChanged(() => ProductOutputCompliancePacks);
           
            // Try to select the first item Only when the ItemCollection is set.
            if (TrySelectFirstItem != null)
            {
                // Selection is requested only after ItemCollection has been raised for the new
                // data.
                Dispatcher.RunInUiThread(() => TrySelectFirstItem());
            }
            

            Active = true;
            Loading = false;
        }

        public void AssignDataContext(ref CompliancePackOutputSummaryDataContract[] dataContract)
        {
            // Returns one data contract per row through GetDataContract, or an empty array when no
            // collection was ever assigned.
            dataContract = Binding != null ? Binding.Select(GetDataContract).ToArray() : new CompliancePackOutputSummaryDataContract[0];
        }

        public override IPatientCompliancePackOutputsGridViewItemModel CurrentItem
        {
            get
            {
                return base.CurrentItem;
            }
            set
            {
                base.CurrentItem = value;

                // Clearing the selection does not request details, so the previous detail rows
                // stay shown.
                if (value != null)
                {
                    PatientModuleController.GetCompliancePackOutputDetails(value.OutputUniqueId, GetCompliancePackOutputDetailsCallback);
                }
            }
        }

        public override void OnLanguageChange(System.Globalization.CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            // Rows and events take culture-dependent text when they are built, so they are rebuilt
            // only if details were loaded before.
            if (CompliancePackOutputDetails != null)
            {
                
                CreateProductOutputCompliancePacks();
                CreateCompliancePackOutputEvents(CompliancePackOutputDetails.OutputSignatures);
            }
        }

        private void GetCompliancePackOutputDetailsCallback(CompliancePackOutputDetailsDataContract outputDetails)
        {
            // A null result is ignored and the previous details stay in place.
            if (outputDetails != null)
            {
                CompliancePackOutputDetails = outputDetails;
                CreateProductOutputCompliancePacks();
                CreateCompliancePackOutputEvents(outputDetails.OutputSignatures);
            }
        }
        #endregion

        #region Fields
        /// <summary>
        /// Maps each distinct TimeSpan to the grid column index created for it; rebuilt by
        /// CreateColumns and read by CreateRows and LoadRowDetails.
        /// </summary>
        private Dictionary<TimeSpan, int> _columnIndexes = new Dictionary<TimeSpan, int>();

        #endregion
        #region Properties

        public ICompliancePackOutputHelper CompliancePackOutputHelper
        {
            get { return _compliancePackOutputHelper.Value; }
        }

        public ObservableCollection<ProductOutputCompliancePack> ProductOutputCompliancePacks { get; set; }

        private CompliancePackOutputDetailsDataContract CompliancePackOutputDetails { get; set; }
        #endregion

        #region Public methods

        public void CreateProductOutputCompliancePacks()
        {
            // Columns must come first, because row building relies on _columnIndexes and on the
            // column count after the time columns are added.
            CreateColumns();
            CreateRows();
            RaisePropertyChanged(() => ProductOutputCompliancePacks);
        }

        ///<summary>
        /// This method has been made available for testing.
        ///</summary>
        public void CreateRows()
        {
            ProductOutputCompliancePacks = new ObservableCollection<ProductOutputCompliancePack>();

            // The culture name is passed in so the helper builds its row text in the active
            // language.
            var productOutputCompliancePacks = CompliancePackOutputHelper.GetRows(CompliancePackOutputDetails, GetColumnCount(), _columnIndexes, ViewModelFactory.ApplicationContext.ActiveCultureName, null);
            foreach (var productOutputCompliancePack in productOutputCompliancePacks)
            {
                ProductOutputCompliancePacks.Add(productOutputCompliancePack);
            }
        }

        /// <summary>
        /// Checks row eligibility for loading details.  This method has been exposed for testing purposes.
        /// </summary>
        /// <param name="productOutputCompliancePack">The product output checked to see if details can be loaded.</param>
        /// <returns>true if the row details can be loaded. Otherwise, false.</returns>
        public bool CanLoadRowDetails(ProductOutputCompliancePack productOutputCompliancePack)
        {
            return CompliancePackOutputHelper.CanLoadRowDetails(productOutputCompliancePack);
        }

        ///<summary>
        /// This method has been made available for testing.
        ///</summary>
        public void LoadRowDetails(ProductOutputCompliancePack productOutputCompliancePack)
        {
            // With no details loaded, null start date and duration are passed on to the helper.
            var startDate = CompliancePackOutputDetails?.Output?.StartDate;
            var duration = CompliancePackOutputDetails?.Output?.Duration;

            CompliancePackOutputHelper.LoadRowDetails(productOutputCompliancePack, GetColumnCount(), _columnIndexes, startDate, (short?)duration);
        }

        #endregion

        #region Private methods

        ///<summary>
        /// This method has been made available for testing.
        ///</summary>
        public void CreateColumns()
        {
            // Existing time columns are removed first, so GetColumnCount then gives the index of
            // the first new column; for example 3 fixed columns and times 08:00 and 12:00 map to
            // indexes 3 and 4.
            ClearTimeSpanColumns();

            _columnIndexes = new Dictionary<TimeSpan, int>();
            int index = GetColumnCount();
            
            // Without the add delegate, the method stops with an empty mapping, so rows are built
            // with no time columns.
            if (AddTimeSpanColumn == null)return;

            foreach (var column in CompliancePackOutputHelper.GetDistinctColumns(CompliancePackOutputDetails))
            {
                // A repeated TimeSpan keeps its first index, while a column is still added and the
                // index advanced for each entry returned.
                if (!_columnIndexes.ContainsKey(column))
                {
                    _columnIndexes.Add(column, index);
                }

                AddTimeSpanColumn(column, index++);
            }
        }
        #endregion

        #region CompliancePackOutputEvents
        public ObservableConcurrentCollection<CompliancePackOutputEventDataModel> CompliancePackOutputEvents
        {
            get { return _compliancePackOutputEvents; }
            // Assigning a new collection raises change notification so the events list rebinds.
            private set
            {
                _compliancePackOutputEvents = value;
                RaisePropertyChanged(() => CompliancePackOutputEvents);
            }
        }

        private void CreateCompliancePackOutputEvents(IEnumerable<OutputSignatureDataContract> outputSignatures)
        {
            // Replaces the whole event list with one event model per output signature.
            CompliancePackOutputEvents = new ObservableConcurrentCollection<CompliancePackOutputEventDataModel>(outputSignatures.Select(p =>
            {
                var item = new CompliancePackOutputEventDataModel(p);
                return item;
            }).ToList());
           
        }

        #endregion
    }    
}
