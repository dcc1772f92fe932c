using Infrastructure.DataContract.Enum;
using Infrastructure.Workflow.Client.Interface.Printing;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Printing;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.Workflow;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// ViewModel for the Print Lab Results Parameters.
    /// </summary>
    public class PrintLabResultsParametersViewModel : ContainerViewModel
    {
        #region Fields

        /// <summary>
        /// Lazy instance for the function that provides the PatientLabTestController
        /// </summary>
        private readonly Lazy<IPatientLabTestController> _patientLabTestControllerFactory;
        
        /// <summary>
        /// Lazy instance for the function that provides the WorkflowClientController
        /// </summary>
        private readonly Lazy<IWorkflowClientController> _workflowClientControllerFactory;

        /// <summary>
        /// Lazy instance for the function that provides the PrintingWorkflowProxy
        /// </summary>
        private readonly Lazy<IPrintingWorkflowProxy> _printingWorkflowProxyFactory;

        /// <summary>
        /// Holds the value for Lab tests
        /// </summary>
        private ObservableCollection<PrintLabResultsLabTestViewModel> _labTests;

        /// <summary>
        /// Holds the value for the selected quick date filter
        /// </summary>
        private QuickDateFilter _selectedQuickDateFilter;

        /// <summary>
        /// Holds the value for start date filter
        /// </summary>
        private DateTime? _startDate;

        /// <summary>
        /// Holds the value for end date filter
        /// </summary>
        private DateTime? _endDate;

        /// <summary>
        /// Holds the value for the boolean that indicates wheter the results should be included with the graph for the selected lab tests
        /// </summary>
        private bool _includeResultsAndGraph;

        /// <summary>
        /// Holds the value for the boolean that indicates wheter the results should be included for the selected lab tests
        /// </summary>
        private bool _includeResultsOnly;
        
        /// <summary>
        /// Holds the value for the boolean that indicates wheter only the graph should be included for the selected lab tests
        /// </summary>
        private bool _includeGraphOnly;

        /// <summary>
        /// Holds the value for the boolean that indicates wheter the normal values for each lab test selected should be printed
        /// </summary>
        private bool _includeNormalValues;

        /// <summary>
        /// Holds the value for the boolean that indicates wheter the document should be printed or only previewed
        /// </summary>
        private bool _printPreview;

        #endregion

        #region Constructor

        /// <summary>
        /// Takes factories rather than instances so each dependency is resolved only on first use,
        /// through the Lazy wrappers below, and not while the container builds this popup.
        /// </summary>
        public PrintLabResultsParametersViewModel(Func<IPatientLabTestController> patientLabTestControllerFactory,
                                            Func<IWorkflowClientController> workflowClientControllerFactory,
                                            Func<IPrintingWorkflowProxy> printingWorkflowProxyFactory)
            : base(typeof(PrintLabResultsParametersViewModel).Name)
        {
            _patientLabTestControllerFactory = new Lazy<IPatientLabTestController>(patientLabTestControllerFactory);
            _workflowClientControllerFactory = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);
            _printingWorkflowProxyFactory = new Lazy<IPrintingWorkflowProxy>(printingWorkflowProxyFactory);

            PrintCommand = new DelegateCommand(PrintCommandExecute, PrintCommandCanExecute);
            CancelCommand = new DelegateCommand(CancelCommandExecute);
            SelectAllLabTestsCommand = new DelegateCommand(SelectAllLabTestsCommandExecute);

            // The popup is closed when the application goes inactive, so it never stays open over
            // another window. Closing goes through the same event the shell uses for hiding.
            EventManager.Subscribe<ApplicationInactiveEvent>((e) =>
            {
                CancelCommandExecute();
            });

            // The options are rebuilt each time this popup is shown, so a second opening never
            // keeps the previous patient's tests, dates or choices.
            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.PrintLabResults)
                {
                    InitializeOptions();
                }
            });
        }

        #endregion

        #region Privates

        protected IPatientLabTestController PatientLabTestController => _patientLabTestControllerFactory.Value;

        protected IWorkflowClientController WorkflowClientController => _workflowClientControllerFactory.Value;

        protected IPrintingWorkflowProxy PrintingWorkflowProxy => _printingWorkflowProxyFactory.Value;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the Lab Tests
        /// </summary>
        public ObservableCollection<PrintLabResultsLabTestViewModel> LabTests
        {
            get { return _labTests; }
            private set
            {
                _labTests = value;
                RaisePropertyChanged(() => LabTests);
            }
        }
        
        /// <summary>
        /// Gets the available QuickDateFilters
        /// </summary>
        public ObservableCollection<EnumViewModel<QuickDateFilter>> QuickDateFilterList => new ObservableCollection<EnumViewModel<QuickDateFilter>>(EnumViewModel<QuickDateFilter>.GetItems().Where(f => f.Value != QuickDateFilter.SinceLastVisit));

        /// <summary>
        /// Gets or sets the selected quick date filter
        /// </summary>
        public QuickDateFilter SelectedQuickDateFilter
        {
            get { return _selectedQuickDateFilter; }
            set
            {
                _selectedQuickDateFilter = value;
                RaisePropertyChanged(() => SelectedQuickDateFilter);
                UpdateDateFilters();
            }
        }

        /// <summary>
        /// Gets or sets the start date
        /// </summary>
        public DateTime? StartDate
        {
            get { return _startDate; }
            set
            {
                _startDate = value;
                RaisePropertyChanged(() => StartDate);

                // Editing a date by hand switches the quick filter to Custom. Custom leaves both
                // dates as they are in UpdateDateFilters, so the value just typed is not
                // overwritten.
                SelectedQuickDateFilter = QuickDateFilter.Customized;
                PrintCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets or sets the end date
        /// </summary>
        public DateTime? EndDate
        {
            get { return _endDate; }
            set
            {
                _endDate = value;
                RaisePropertyChanged(() => EndDate);

                // Same rule as StartDate: a hand-typed end date forces Custom, which keeps the
                // typed start date unchanged.
                SelectedQuickDateFilter = QuickDateFilter.Customized;
                PrintCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets or sets the value to indicate wheter the results should be included with the graph for the selected lab tests
        /// </summary>
        public bool IncludeResultsAndGraph
        {
            get { return _includeResultsAndGraph; }
            set
            {
                _includeResultsAndGraph = value;
                RaisePropertyChanged(() => IncludeResultsAndGraph);  
            }
        }

        /// <summary>
        /// Gets or sets the value to indicate wheter the results should be included for the selected lab tests
        /// </summary>
        public bool IncludeResultsOnly
        {
            get { return _includeResultsOnly; }
            set
            {
                _includeResultsOnly = value;
                RaisePropertyChanged(() => IncludeResultsOnly);
            }
        }

        /// <summary>
        /// Gets or sets the value to indicate wheter only the graph should be included for the selected lab tests
        /// </summary>
        public bool IncludeGraphOnly
        {
            get { return _includeGraphOnly; }
            set
            {
                _includeGraphOnly = value;
                RaisePropertyChanged(() => IncludeGraphOnly);  
            }
        }

        /// <summary>
        /// Gets or sets the value to indicate wheter the normal values for each lab test selected should be printed
        /// </summary>
        public bool IncludeNormalValues
        {
            get { return _includeNormalValues; }
            set
            {
                _includeNormalValues = value;
                RaisePropertyChanged(() => IncludeNormalValues);
            }
        }

        /// <summary>
        /// Gets or sets the value to indicate wheter the document should be printed or only previewed
        /// </summary>
        public bool PrintPreview
        {
            get { return _printPreview; }
            set
            {
                _printPreview = value;
                RaisePropertyChanged(() => PrintPreview);
            }
        }

        #endregion

        #region Commands

        public DelegateCommand PrintCommand { get; private set;}
        
        public DelegateCommand CancelCommand { get; private set;}

        public DelegateCommand SelectAllLabTestsCommand { get; private set; }

        #endregion

        #region OnLanguageChangeMethodOverride

        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            // The filter list is rebuilt on every get, so raising the change after a language
            // switch makes the bound control fetch new items with translated labels.
            RaisePropertyChanged(() => QuickDateFilterList);
        }

        #endregion

        #region Method

        /// <summary>
        /// Executes the Print Command
        /// </summary>
        private void PrintCommandExecute()
        {
            // The popup is closed first, so it also closes when there is nothing to print because
            // the tests have not loaded yet.
            ClosePopup();

            if (LabTests == null)
            {
                return;
            }

            // The three include flags map onto two booleans. For example, "results and graph" sets
            // both true, "results only" sets only IncludeResults, and "graph only" sets only
            // IncludeGraph.
            var data = new PrintingLabResultsParamDataContract
            {
                TemplateType = Infrastructure.DataContract.CDM.Enum.PrintingTemplateType.LabResults,
                Patient = new Infrastructure.DataContract.DataContractBase(ViewModelFactory.ApplicationContext.ActivePatient.UniqueId),
                LabTestUniqueIds = LabTests.Where(lt => lt.IsChecked).Select(lt => lt.LabTestUniqueId).ToList(),
                StartDate = StartDate,
                EndDate = EndDate,
                IncludeResults = IncludeResultsAndGraph || IncludeResultsOnly,
                IncludeGraph = IncludeResultsAndGraph || IncludeGraphOnly,
                IncludeNormalValues = IncludeNormalValues,
                NumberOfCopies = 1
            };

            // The second and third arguments are always opposites of each other, so a preview is
            // never also sent to the printer.
            PrintingWorkflowProxy.ExecutePrinting(WorkflowClientController.CurrentMasterWorkflowDataContext.MasterIdentifier, data, !PrintPreview, PrintPreview);
        }

        /// <summary>
        /// Determines if the Print command can be executed
        /// </summary>
        /// <returns>True if the command can be executed</returns>
        private bool PrintCommandCanExecute()
        {
            // Print stays disabled while LabTests is null, which covers the time between opening
            // the popup and the asynchronous load finishing, and also when no test is checked or
            // the end date comes before the start date.
            return LabTests != null ? 
                LabTests.Any(lt => lt.IsChecked) && IsDateRangeValid() :
                false;
        }

        /// <summary>
        /// Executes the Cancel Command
        /// </summary>
        private void CancelCommandExecute()
        {
            ClosePopup();
        }

        /// <summary>
        /// Mark al lab tests as checked
        /// </summary>
        private void SelectAllLabTestsCommandExecute()
        {
            if (LabTests == null)
            {
                return;
            }

            foreach (var labTest in LabTests)
            {
                labTest.IsChecked = true;
            }
        }

        /// <summary>
        /// Determines if the selected start date and end date are valid
        /// </summary>
        /// <returns>True if the dates are valid</returns>
        private bool IsDateRangeValid()
        {
            // If either date is empty, the range counts as open-ended and valid. Only a complete
            // pair can be rejected.
            if (StartDate != null && EndDate != null)
            {
                return EndDate >= StartDate;
            }

            return true;
        }

        private void ClosePopup()
        {
            var showShellRibbonMenuSmartPopupEvent = new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.PrintLabResults
            };

            EventManager.Publish(showShellRibbonMenuSmartPopupEvent);
        }

        private QuickDateFilter QuickDateFilterConfiguration => ViewModelFactory.ApplicationContext.GetConfiguration<QuickDateFilter>(ConfigurationProperty.PeriodPreferenceForLabTestsFilter);

        private void InitializeOptions()
        {
            if (ViewModelFactory.ApplicationContext.ActivePatient == null)
            {
                return;
            }

            // LabTests is cleared before the asynchronous load, so Print is disabled and the
            // previous patient's tests are not shown while waiting.
            LabTests = null;
            // Single throws if the configured period is missing from the list. That includes
            // SinceLastVisit, which QuickDateFilterList leaves out.
            SelectedQuickDateFilter = QuickDateFilterList.Single(qdf => qdf.Value == QuickDateFilterConfiguration).Value;
            IncludeResultsAndGraph = true;
            IncludeResultsOnly = false;
            IncludeGraphOnly = false;
            IncludeNormalValues = false;
            PrintPreview = false;
            // Required because the resets above can leave the command state stale after LabTests
            // is set to null.
            PrintCommand.RaiseCanExecuteChanged();

            PatientLabTestController.GetPatientDistinctLabTestsAsync(ViewModelFactory.ApplicationContext.ActivePatient.UniqueId, GetPatientDistinctLabTestsCallback);
        }

        private void GetPatientDistinctLabTestsCallback(IEnumerable<Infrastructure.DataContract.CDM.LabTestDataContract> labTests)
        {
            // Only active tests are listed, sorted by their current name. A test with no name gets
            // a null key, and OrderBy places nulls first.
            LabTests = new ObservableCollection<PrintLabResultsLabTestViewModel>(
                labTests.Where(lt => lt.Active).OrderBy(lt => lt.Name?.Current).Select(CreatePrintLabResultsLabTestViewModel));
        }

        private PrintLabResultsLabTestViewModel CreatePrintLabResultsLabTestViewModel(Infrastructure.DataContract.CDM.LabTestDataContract labTest)
        {
            var viewModel = GetViewModelFactory<PrintLabResultsLabTestViewModel>().Value;
            viewModel.LabTestUniqueId = labTest.UniqueId;
            viewModel.LabTestName = labTest.Name?.Current;
            // Every checkbox change re-evaluates whether Print can run. A handler is attached to
            // each new row and is never detached when the collection is replaced.
            viewModel.PropertyChanged += OnLabTestViewModelPropertyChanged;

            return viewModel;
        }

        private void OnLabTestViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            PrintCommand.RaiseCanExecuteChanged();
        }

        private void UpdateDateFilters()
        {
            switch (SelectedQuickDateFilter)
            {
                case QuickDateFilter.NoFilter:
                    // The backing fields are set directly instead of through StartDate and
                    // EndDate. Those setters would force the filter back to Custom and call this
                    // method again.
                    _startDate = null;
                    _endDate = null;
                    break;
                case QuickDateFilter.LastWeek:
                    // Start keeps the current time of day, while end is today at midnight. For
                    // example, at 15:00 on day 10, LAST_WEEK gives day 3 at 15:00 through day 10
                    // at 00:00.
                    _startDate = DateTime.Now.AddDays(-7); 
                    _endDate =  DateTime.Today;
                    break;
                case QuickDateFilter.Last2Weeks:
                    _startDate = DateTime.Now.AddDays(-14);
                    _endDate = DateTime.Today;
                    break;
                case QuickDateFilter.LastMonth:
                    _startDate = DateTime.Now.AddMonths(-1);
                    _endDate = DateTime.Today;
                    break;
                case QuickDateFilter.Last3Months:
                    _startDate = DateTime.Now.AddMonths(-3);
                    _endDate = DateTime.Today;
                    break;
                case QuickDateFilter.Last6Months:
                    _startDate = DateTime.Now.AddMonths(-6);
                    _endDate = DateTime.Today;
                    break;
                case QuickDateFilter.LastYear:
                    _startDate = DateTime.Now.AddYears(-1);
                    _endDate = DateTime.Today;
                    break;
                // Custom keeps whatever dates were entered. Any value not listed here falls to
                // default, which also leaves the dates unchanged.
                case QuickDateFilter.Customized:
                    break;
                default:
                    break;
            }

            // Notifies the bindings because the fields above were changed without going through
            // the property setters.
            RaisePropertyChanged(() => StartDate);
            RaisePropertyChanged(() => EndDate);

            PrintCommand.RaiseCanExecuteChanged();
        }

        #endregion
    }
}
