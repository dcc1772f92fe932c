using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Infrastructure.Workflow.Client.Interface.Printing;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Printing;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// View model for the print care plan parameters.
    /// </summary>
    public class PrintCarePlanParametersViewModel : ContainerViewModel
    {
        /// <summary>
        /// Lazy load in memory cache for IPatientCarePlanNoteController.
        /// </summary>
        private readonly Lazy<IPatientCarePlanNoteController> _patientCarePlanNoteControllerFactory;

        /// <summary>
        /// Lazy load in memory cache for IWorkflowClientController.
        /// </summary>
        private readonly Lazy<IWorkflowClientController> _workflowClientControllerFactory;

        /// <summary>
        /// Lazy load in memory cache for IPrintingWorkflowProxy.
        /// </summary>
        private readonly Lazy<IPrintingWorkflowProxy> _printingWorkflowProxyFactory;

        /// <summary>
        /// Selected CarePlan.
        /// </summary>
        private CarePlanDataContract _initialCarePlan;

        /// <summary>
        /// Selected CarePlanNote.
        /// </summary>
        private CarePlanNoteDataContract _initialCarePlanNote;

        /// <summary>
        /// Indicates that a care plan note was selected.
        /// </summary>
        private bool _hasSelectedNote;

        /// <summary>
        /// Indicates the the nore must be printed.
        /// </summary>
        private bool _printSelectedNote;

        /// <summary>
        /// Indicates the the cares plan must be printed.
        /// </summary>
        private bool _printCarePlan;

        /// <summary>
        /// Backing store for care plans.
        /// </summary>
        private ObservableCollection<PrintCarePlanItemViewModel> _carePlans;

        /// <summary>
        /// Backing store for the current selected care plan.
        /// </summary>
        private PrintCarePlanItemViewModel _selectedCarePlan;

        /// <summary>
        /// Backing store for the current selected sorting option.
        /// </summary>
        private CarePlanSortingOptions _selectedSortingOptions;

        /// <summary>
        /// Indicates whether required a print preview window.
        /// </summary>
        private bool _printPreview;

        /// <summary>
        /// Initializes a new instance of the <see cref="PrintCarePlanParametersViewModel"/> class.
        /// </summary>
        /// <param name="patientCarePlanNoteControllerFactory">The patient care plan note controller factory.</param>
        /// <param name="workflowClientControllerFactory">The workflow client controller factory.</param>
        /// <param name="printingWorkflowProxyFactory">The printing workflow proxy factory.</param>
        public PrintCarePlanParametersViewModel(
            Func<IPatientCarePlanNoteController> patientCarePlanNoteControllerFactory,
            Func<IWorkflowClientController> workflowClientControllerFactory,
            Func<IPrintingWorkflowProxy> printingWorkflowProxyFactory
        ) : base(typeof(PrintCarePlanParametersViewModel).Name)
        {
            // The factories are wrapped in Lazy so no controller or proxy is resolved until first
            // use, and each is then resolved at most once for the life of this view model.
            _patientCarePlanNoteControllerFactory = new Lazy<IPatientCarePlanNoteController>(patientCarePlanNoteControllerFactory);
            _workflowClientControllerFactory = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);
            _printingWorkflowProxyFactory = new Lazy<IPrintingWorkflowProxy>(printingWorkflowProxyFactory);

            // Only Print has a CanExecute check; Cancel can always run, so the popup can be closed
            // even before the care plan list has loaded.
            PrintCommand = new DelegateCommand(PrintCommandExecute, PrintCommandCanExecute);
            CancelCommand = new DelegateCommand(CancelCommandExecute);

            // Going inactive closes the popup through the same path as Cancel, so nothing is
            // printed and the current choices are dropped.
            EventManager.Subscribe<ApplicationInactiveEvent>(e => { CancelCommandExecute(); });
            // This view model is not rebuilt for each showing; it resets its state whenever the
            // show event for this popup arrives.
            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(HandleShowShellRibbonMenuSmartPopupEvent);

            // The sort choices come from every value of CarePlanSortingOptions, in the order
            // EnumHelper returns them.
            SortingOptions = new ObservableConcurrentCollection<EnumViewModel<CarePlanSortingOptions>>(EnumViewModel<CarePlanSortingOptions>.GetItems(EnumHelper<CarePlanSortingOptions>.GetValues()));
        }

        /// <summary>
        /// Gets controller for PatientCarePlanNote.
        /// </summary>
        /// <value>
        /// The patient care plan note controller.
        /// </value>
        protected IPatientCarePlanNoteController PatientCarePlanNoteControllerFactory => _patientCarePlanNoteControllerFactory.Value;

        /// <summary>
        /// Gets the workflow client controller.
        /// </summary>
        /// <value>
        /// The workflow client controller.
        /// </value>
        protected IWorkflowClientController WorkflowClientController => _workflowClientControllerFactory.Value;

        /// <summary>
        /// Gets the printing workflow proxy factory.
        /// </summary>
        /// <value>
        /// The printing workflow proxy factory.
        /// </value>
        protected IPrintingWorkflowProxy PrintingWorkflowProxy => _printingWorkflowProxyFactory.Value;

        /// <summary>
        /// Handles localization of enums when staff changes language.
        /// </summary>
        /// <param name="culture">The culture.</param>
        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            // The list items hold localized text, so they must be refreshed here after the base
            // class has switched culture.
            EnumViewModel<CarePlanSortingOptions>.RefreshLocalization(SortingOptions);
        }

        #region ViewModel properties

        /// <summary>
        /// Gets or sets a value indicating whether this instance has selected note.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance has selected note; otherwise, <c>false</c>.
        /// </value>
        public bool HasSelectedNote
        {
            get { return _hasSelectedNote; }
            set
            {
                _hasSelectedNote = value;
                RaisePropertyChanged(() => HasSelectedNote);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [print selected note].
        /// </summary>
        /// <value>
        /// <c>true</c> if [print selected note]; otherwise, <c>false</c>.
        /// </value>
        public bool PrintSelectedNote
        {
            get { return _printSelectedNote; }
            set
            {
                _printSelectedNote = value;
                RaisePropertyChanged(() => PrintSelectedNote);
                PrintCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [print care plan].
        /// </summary>
        /// <value>
        /// <c>true</c> if [print care plan]; otherwise, <c>false</c>.
        /// </value>
        public bool PrintCarePlan
        {
            get { return _printCarePlan; }
            set
            {
                _printCarePlan = value;
                RaisePropertyChanged(() => PrintCarePlan);
                PrintCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets the care plans.
        /// </summary>
        /// <value>
        /// The care plans.
        /// </value>
        public ObservableCollection<PrintCarePlanItemViewModel> CarePlans
        {
            get { return _carePlans; }
            private set
            {
                _carePlans = value;
                RaisePropertyChanged(() => CarePlans);
            }
        }

        /// <summary>
        /// Gets or sets the selected care plan.
        /// </summary>
        /// <value>
        /// The selected care plan.
        /// </value>
        public PrintCarePlanItemViewModel SelectedCarePlan
        {
            get { return _selectedCarePlan; }
            set
            {
                _selectedCarePlan = value;
                RaisePropertyChanged(() => SelectedCarePlan);

                // Print availability depends on SelectedCarePlan, so the command must re-query
                // whenever the selection changes.
                PrintCommand.RaiseCanExecuteChanged();
            }
        }
        
        /// <summary>
        /// Gets or sets the sorting options.
        /// </summary>
        /// <value>
        /// The sorting options.
        /// </value>
        public ObservableConcurrentCollection<EnumViewModel<CarePlanSortingOptions>> SortingOptions { get; set; }

        /// <summary>
        /// Gets or sets the selected sorting options.
        /// </summary>
        /// <value>
        /// The selected sorting options.
        /// </value>
        public CarePlanSortingOptions SelectedSortingOptions
        {
            get { return _selectedSortingOptions; }
            set
            {
                _selectedSortingOptions = value;
                RaisePropertyChanged(() => SelectedSortingOptions);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [print preview].
        /// </summary>
        /// <value>
        /// <c>true</c> if [print preview]; otherwise, <c>false</c>.
        /// </value>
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

        #region ViewModel commands

        /// <summary>
        /// Gets the print command.
        /// </summary>
        /// <value>
        /// The print command.
        /// </value>
        public DelegateCommand PrintCommand { get; private set; }

        /// <summary>
        /// Gets the cancel command.
        /// </summary>
        /// <value>
        /// The cancel command.
        /// </value>
        public DelegateCommand CancelCommand { get; private set; }

        #endregion

        /// <summary>
        /// Handles the Execute Event for the PrintCommand
        /// </summary>
        private void PrintCommandExecute()
        {
            // The popup is closed before the print parameters are built, so it closes even if
            // building them or starting the print throws.
            ClosePopup();

            PrintingCarePlanParamDataContract printingParam = new PrintingCarePlanParamDataContract
            {
                TemplateType = PrintingTemplateType.MedicationCarePlan,
                Patient = new DataContractBase(ViewModelFactory.ApplicationContext.ActivePatient.UniqueId),
                SortOrder = SelectedSortingOptions,
                NumberOfCopies = 1
            };
            // This relies on PrintSelectedNote being true only when a note was passed in, since
            // _initialCarePlanNote is used here without a null check.
            if (PrintSelectedNote)
            {
                printingParam.CarePlanUniqueId = _initialCarePlanNote.CarePlan.UniqueId;
                printingParam.CarePlanNoteUniqueId = _initialCarePlanNote.UniqueId;
            }
            else
            {
                // On the care plan path, the command can only run when SelectedCarePlan is not
                // null.
                printingParam.CarePlanUniqueId = SelectedCarePlan.CarePlanUniqueId;
            }

            // Preview and direct print are mutually exclusive: with preview on the job goes to the
            // preview window, otherwise it prints without one.
            PrintingWorkflowProxy.ExecutePrinting(WorkflowClientController.CurrentMasterWorkflowDataContext.MasterIdentifier,
                printingParam,
                !PrintPreview,
                PrintPreview);
        }

        /// <summary>
        /// Handles the CanExecute Event for the PrintCommand.
        /// </summary>
        /// <returns>
        /// Can execute.
        /// </returns>
        private bool PrintCommandCanExecute()
        {
            // Each print mode needs its own source. The note mode needs a note that is not
            // deleted, and the care plan mode needs a plan picked from the list.
            return (PrintSelectedNote && HasSelectedNote) ||
                    (PrintCarePlan && SelectedCarePlan != null);
        }

        /// <summary>
        /// Handles the Execute Event for the CancelCommand
        /// </summary>
        private void CancelCommandExecute()
        {
            ClosePopup();
        }

        /// <summary>
        /// Closes the popup.
        /// </summary>
        private void ClosePopup()
        {
            ShowShellRibbonMenuSmartPopupEvent e = new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.PrintCarePlan
            };

            EventManager.Publish(e);
        }

        /// <summary>
        /// Initializes the options.
        /// </summary>
        /// <param name="initialCarePlan">The initial care plan.</param>
        /// <param name="initialCarePlanNote">The initial care plan note.</param>
        private void InitializeOptions(CarePlanDataContract initialCarePlan, CarePlanNoteDataContract initialCarePlanNote)
        {
            // Without an active patient, nothing is reset and no plans are loaded, so the popup
            // keeps whatever state it had last time.
            if (ViewModelFactory.ApplicationContext.ActivePatient == null) return;

            _initialCarePlan = initialCarePlan;
            _initialCarePlanNote = initialCarePlanNote;

            // A note that has a Deleted value counts as no note. The popup then opens in care plan
            // mode, and the note option cannot be used to print.
            HasSelectedNote = initialCarePlanNote != null && !initialCarePlanNote.Deleted.HasValue;
            PrintSelectedNote = HasSelectedNote;
            PrintCarePlan = !HasSelectedNote;

            // The previous patient's list and selection are cleared before the new load, so a
            // stale plan cannot be printed while the callback is pending.
            SelectedCarePlan = null;
            CarePlans = null;

            // Every opening starts from the chronological sort with preview off, whatever was chosen
            // last time.
            SelectedSortingOptions = CarePlanSortingOptions.Chronological;
            PrintPreview = false;

            // The command is refreshed here once more after the rest of the state has been
            // reset.
            PrintCommand.RaiseCanExecuteChanged();

            // The load finishes in a callback. Until then CarePlans stays null and only the note
            // mode can be printable.
            PatientCarePlanNoteControllerFactory.GetPatientLastestCarePlanNotes(ViewModelFactory.ApplicationContext.ActivePatient.UniqueId,
                GetPatientLastestCarePlanNotesCallback);
        }

        /// <summary>
        /// Gets the patient lastest care plan notes callback.
        /// </summary>
        /// <param name="carePlanNotes">The care plan notes.</param>
        private void GetPatientLastestCarePlanNotesCallback(IEnumerable<CarePlanNoteDataContract> carePlanNotes)
        {
            // Items are ordered newest first by CreationDate. A plan is only preselected if one of
            // the returned notes points to the same plan as the initial care plan; if none does,
            // nothing is selected.
            CarePlans = new ObservableCollection<PrintCarePlanItemViewModel>(carePlanNotes.OrderByDescending(cpn => cpn.CreationDate).Select(CreatePrintCarePlanItemViewModel));
            if (_initialCarePlan != null)
            {
                SelectedCarePlan = CarePlans.FirstOrDefault(cp => cp.CarePlanUniqueId == _initialCarePlan.UniqueId);
            }
        }

        /// <summary>
        /// Creates the print care plan item view model.
        /// </summary>
        /// <param name="carePlanNote">The care plan note.</param>
        /// <returns></returns>
        private PrintCarePlanItemViewModel CreatePrintCarePlanItemViewModel(CarePlanNoteDataContract carePlanNote)
        {
            // Each item gets its own view model from the container's factory, and only the plan id
            // and display text are copied across.
            PrintCarePlanItemViewModel viewModel = GetViewModelFactory<PrintCarePlanItemViewModel>().Value;
            viewModel.CarePlanUniqueId = carePlanNote.CarePlan.UniqueId;
            viewModel.DisplayText = carePlanNote.DisplayText;

            return viewModel;
        }

        /// <summary>
        /// Handles the ShowShellRibbonMenuSmartPopupEvent.
        /// </summary>
        /// <param name="e">The e.</param>
        private void HandleShowShellRibbonMenuSmartPopupEvent(ShowShellRibbonMenuSmartPopupEvent e)
        {
            // The event is shared by every ribbon popup, and the one published by ClosePopup also
            // arrives here. Only a Show for this popup type resets the options.
            if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.PrintCarePlan)
            {
                // The show event may come without data; then the cast gives null, both values are
                // null, and the popup opens in care plan mode with nothing preselected.
                Tuple<CarePlanDataContract, CarePlanNoteDataContract> additionalData =
                    (e as ShowShellRibbonMenuSmartPopupEventWithData<Tuple<CarePlanDataContract, CarePlanNoteDataContract>>)?.AdditionalData;

                InitializeOptions(additionalData?.Item1, additionalData?.Item2);
            }
        }
    }
}
