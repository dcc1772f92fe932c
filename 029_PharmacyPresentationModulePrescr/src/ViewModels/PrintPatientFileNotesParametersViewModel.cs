/*
 * Collects the options for printing patient file notes in a ribbon popup and hands them to the
 * printing workflow. The constructor creates the commands, resets every option through
 * InitializeData and listens for the popup being shown, which may carry a prescription or
 * professional service selection to print from. Option setters raise change notifications and
 * re-evaluate PrintCommand, while the quick date filter and the start and end dates write the same
 * two fields and re-check each other. Printing builds a parameter contract, starts the workflow,
 * then hides the popup and resets all options for the next opening.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using Infrastructure.DataContract.Enum;
using Infrastructure.Workflow.Client.Interface.Printing;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.DataContract.Printing;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.ProfessionalService;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Infrastructure.DataContract.CDM.Enum;
using Pharmacy.Presentation.Workflow;
using PrintPatientFileNotesParametersViewModelResources = Pharmacy.Presentation.Module.Prescription.ViewModels.Resources.PrintPatientFileNotesParametersViewModel;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    public class PrintPatientFileNotesParametersViewModel : ContainerViewModel
    {
        /// <summary>
        /// Wrapped in Lazy, so the factory runs only on the first read of WorkflowClientController,
        /// which here happens when printing, and that result is reused afterwards.
        /// </summary>
        private readonly Lazy<IWorkflowClientController> _workflowClientControllerFactory;
        private IWorkflowClientController WorkflowClientController { get { return _workflowClientControllerFactory.Value; } }

        /// <summary>
        /// Same lazy pattern for the printing proxy; it is first resolved in PrintCommandExecute.
        /// </summary>
        private readonly Lazy<IPrintingWorkflowProxy> _printingWorkflowProxyFactory;
        private IPrintingWorkflowProxy PrintingWorkflowProxy { get { return _printingWorkflowProxyFactory.Value; } }

        #region Fields

        /// <summary>
        /// Selection passed in by the show event; it stays null unless the popup was opened with
        /// prescription services, and a null list is sent to printing as null ids.
        /// </summary>
        private List<PrescriptionServiceDataContract> _prescriptionServices;
        private List<ProfessionalServiceDataContract> _professionalServices;
        private bool _isProfessionalServiceNotes;
        private bool _isBasedOnSelection;
        private bool _isBasedOnSelectionEnabled;        
        private bool _includeAllRxSelectionServices;
        /// <summary>
        /// Shared with StartDate and EndDate: choosing a preset rewrites _startDate and _endDate,
        /// and editing either date switches this value to Customized or All.
        /// </summary>
        private QuickDateFilter _quickDateFilterValue;
        private DateTime? _startDate;
        private DateTime? _endDate;
        private bool _includeSourceTypePatient;
        private bool _includeSourceTypeRx;
        private bool _includeSourceTypeService;
        private bool _includeSourceTypeProfessionalService;
        private PatientFileNotesGroupingOption _patientFileNotesGroupingOptionValue;
        private PatientFileNotesSortingOption _patientFileNotesSortingOptionValue;
        private bool _printPreview;

        #endregion

        #region Constructors

        /// <summary>
        /// Factories rather than instances are taken so neither dependency is created until it is
        /// first used.
        /// </summary>
        public PrintPatientFileNotesParametersViewModel(Func<IWorkflowClientController> workflowClientControllerFactory, Func<IPrintingWorkflowProxy> printingWorkflowProxyFactory)
            : base(typeof(PrintPatientFileNotesParametersViewModel).Name)
        {
            _workflowClientControllerFactory = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);
            _printingWorkflowProxyFactory = new Lazy<IPrintingWorkflowProxy>(printingWorkflowProxyFactory);

            // PrintCommand must exist before InitializeData runs, because the IsBasedOnSelection
            // and source type setters it calls raise PrintCommand.RaiseCanExecuteChanged.
            PrintCommand = new DelegateCommand(PrintCommandExecute, PrintCommandCanExecute);
            CancelCommand = new DelegateCommand(CancelCommandExecute);
            InitializeData();

            #region Event handlers

            // When the application goes inactive the popup is hidden and all options are reset,
            // just as Cancel does.
            EventManager.Subscribe<ApplicationInactiveEvent>(e =>
            {
                CancelCommandExecute();
            });

            // ClosePopup publishes this same event type with Show set to false; the Show and popup
            // type checks make this handler ignore that event and any other popup.
            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.PrintPatientFileNotes)
                {
                    // AdditionalData is used only if data must be preloaded for the initiator selection,
                    // in this case Prescription or ProfessionalService Print Patient File Notes, otherwise, it will be fully empty

                    List<PrescriptionServiceDataContract> prescriptionServices = null;
                    List<ProfessionalServiceDataContract> professionalServices = null;

                    // A plain event without data leaves both lists null, so nothing is preloaded
                    // and selection-based printing stays disabled.
                    var dataEvent = e as ShowShellRibbonMenuSmartPopupEventWithData<PrintPatientFileNotesAdditionalData>;

                    if (dataEvent != null)
                    {
                        prescriptionServices = dataEvent.AdditionalData.PrescriptionServices;
                        professionalServices = dataEvent.AdditionalData.ProfessionalServices;
                    }

                    // Set before loading, so the flag reflects only whether professional services
                    // came with the event, even when they are not loaded below.
                    IsProfessionalServiceNotes = professionalServices != null;

                    // Prescription services take precedence: when both lists are present, the
                    // return skips loading the professional services, although
                    // IsProfessionalServiceNotes has already been set to true.
                    if (prescriptionServices != null)
                    {
                        LoadPrescriptionServicesData(prescriptionServices);
                        return;
                    }

                    if (professionalServices != null)
                    {
                        LoadProfessionalServicesData(professionalServices);
                    }
                }
            });

            #endregion
        }

        #endregion

        #region Properties

        /// <summary>
        /// Unlike most setters here, this one skips the notification when the value is unchanged.
        /// </summary>
        public bool IsProfessionalServiceNotes
        {
            get
            {
                return _isProfessionalServiceNotes;
            }
            set
            {
                if (_isProfessionalServiceNotes == value)
                {
                    return;
                }

                _isProfessionalServiceNotes = value;

                RaisePropertyChanged(() => IsProfessionalServiceNotes);
            }
        }

        /// <summary>
        /// Re-evaluates PrintCommand because a selection-based print is allowed even with a date
        /// error or with no source type checked.
        /// </summary>
        public bool IsBasedOnSelection
        {
            get
            {
                return _isBasedOnSelection;
            }
            set
            {
                _isBasedOnSelection = value;
                RaisePropertyChanged(() => IsBasedOnSelection);
                PrintCommand.RaiseCanExecuteChanged();
            }
        }

        public bool IsBasedOnSelectionEnabled
        {
            get
            {
                return _isBasedOnSelectionEnabled;
            }
            set
            {
                _isBasedOnSelectionEnabled = value;
                RaisePropertyChanged(() => IsBasedOnSelectionEnabled);
            }
        }

        public bool IncludeAllRxSelectionServices
        {
            get
            {
                return _includeAllRxSelectionServices;
            }
            set
            {
                _includeAllRxSelectionServices = value;

                RaisePropertyChanged(() => IncludeAllRxSelectionServices);
            }
        }

        /// <summary>
        /// Builds a new collection on every read and leaves out Customized, which in this class is
        /// set only by the date setters; OnLanguageChange relies on this re-read to refresh the
        /// items.
        /// </summary>
        public ObservableConcurrentCollection<EnumViewModel<QuickDateFilter>> QuickDateFilterList
        {
            get
            {
                return new ObservableConcurrentCollection<EnumViewModel<QuickDateFilter>>(EnumViewModel<QuickDateFilter>
                    .GetItems().Where(f => f.Value != QuickDateFilter.Customized));
            }
        }

        public QuickDateFilter QuickDateFilterValue
        {
            get
            {
                return _quickDateFilterValue;
            }
            set
            {
                _quickDateFilterValue = value;
                RaisePropertyChanged(() => QuickDateFilterValue);

                // Writes the backing fields through ref, bypassing the StartDate and EndDate
                // setters, so no switch to Customized and no validation happens here; the two
                // notifications below tell the view about the new dates. Presets fill both dates,
                // All clears them and Customized keeps them.
                UpdateDateFilters(QuickDateFilterValue, ref _startDate, ref _endDate, PropertySupport.ExtractPropertyName(() => EndDate));

                RaisePropertyChanged(() => StartDate);
                RaisePropertyChanged(() => EndDate);
            }
        }

        public DateTime? StartDate
        {
            get
            {
                return _startDate;
            }
            set
            {
                // Equal values return early, so re-setting the same date does not turn a preset
                // into Customized.
                if (_startDate == value)
                {
                    return;
                }

                _startDate = value;
                RaisePropertyChanged(() => StartDate);

                // Any date edit turns the preset into Customized, which leaves both dates as they
                // are; clearing the last remaining date gives All, which sets both to null. This
                // assignment clears the EndDate error inside UpdateDateFilters, so ValidateDates
                // must run after it.
                QuickDateFilterValue = StartDate != null || EndDate != null
                    ? QuickDateFilter.Customized
                    : QuickDateFilter.All;

                // Errors for both dates are stored under the EndDate name. The pair is compared
                // only when both dates are present: a start on the 10th and an end on the 5th adds
                // the error, while a null start never does, because a lifted comparison with null
                // is false.
                ValidateDates(PropertySupport.ExtractPropertyName(() => EndDate), StartDate, EndDate);
            }
        }

        public DateTime? EndDate
        {
            get
            {
                return _endDate;
            }
            set
            {
                if (_endDate == value)
                {
                    return;
                }

                _endDate = value;
                RaisePropertyChanged(() => EndDate);

                QuickDateFilterValue = StartDate != null || EndDate != null
                    ? QuickDateFilter.Customized
                    : QuickDateFilter.All;

                // Same steps as the StartDate setter, so editing either date re-validates the
                // pair.
                ValidateDates(PropertySupport.ExtractPropertyName(() => EndDate), StartDate, EndDate);
            }
        }

        public bool IncludeSourceTypePatient
        {
            get
            {
                return _includeSourceTypePatient;
            }
            set
            {
                _includeSourceTypePatient = value;
                RaisePropertyChanged(() => IncludeSourceTypePatient);
                // AtLeastOneSourceTypeSelected is computed rather than stored, so each source type
                // setter raises its change and re-evaluates PrintCommand.
                RaisePropertyChanged(() => AtLeastOneSourceTypeSelected);
                PrintCommand.RaiseCanExecuteChanged();
            }
        }

        public bool IncludeSourceTypeRx
        {
            get
            {
                return _includeSourceTypeRx;
            }
            set
            {
                _includeSourceTypeRx = value;
                RaisePropertyChanged(() => IncludeSourceTypeRx);
                RaisePropertyChanged(() => AtLeastOneSourceTypeSelected);
                PrintCommand.RaiseCanExecuteChanged();
            }
        }

        public bool IncludeSourceTypeService
        {
            get
            {
                return _includeSourceTypeService;
            }
            set
            {
                _includeSourceTypeService = value;
                RaisePropertyChanged(() => IncludeSourceTypeService);
                RaisePropertyChanged(() => AtLeastOneSourceTypeSelected);
                PrintCommand.RaiseCanExecuteChanged();
            }
        }

        public bool IncludeSourceTypeProfessionalService
        {
            get
            {
                return _includeSourceTypeProfessionalService;
            }
            set
            {
                _includeSourceTypeProfessionalService = value;
                RaisePropertyChanged(() => IncludeSourceTypeProfessionalService);
                RaisePropertyChanged(() => AtLeastOneSourceTypeSelected);
                PrintCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// For example, unchecking all four source types makes this false, which disables printing
        /// unless it is based on the selection.
        /// </summary>
        public bool AtLeastOneSourceTypeSelected
        {
            get
            {
                return IncludeSourceTypePatient
                    || IncludeSourceTypeRx
                    || IncludeSourceTypeService
                    || IncludeSourceTypeProfessionalService;
            }
        }

        public ObservableConcurrentCollection<EnumViewModel<PatientFileNotesGroupingOption>> PatientFileNotesGroupingOptionList
        {
            get
            {
                // Like QuickDateFilterList, this returns a new collection on every read, here
                // containing every enum value.
                return new ObservableConcurrentCollection<EnumViewModel<PatientFileNotesGroupingOption>>(EnumViewModel<PatientFileNotesGroupingOption>.GetItems());
            }
        }

        public PatientFileNotesGroupingOption PatientFileNotesGroupingOptionValue
        {
            get
            {
                return _patientFileNotesGroupingOptionValue;
            }
            set
            {
                _patientFileNotesGroupingOptionValue = value;
                RaisePropertyChanged(() => PatientFileNotesGroupingOptionValue);
            }
        }

        public ObservableConcurrentCollection<EnumViewModel<PatientFileNotesSortingOption>> PatientFileNotesSortingOptionList
        {
            get
            {
                return new ObservableConcurrentCollection<EnumViewModel<PatientFileNotesSortingOption>>(EnumViewModel<PatientFileNotesSortingOption>.GetItems());
            }
        }

        public PatientFileNotesSortingOption PatientFileNotesSortingOptionValue
        {
            get
            {
                return _patientFileNotesSortingOptionValue;
            }
            set
            {
                _patientFileNotesSortingOptionValue = value;
                RaisePropertyChanged(() => PatientFileNotesSortingOptionValue);
            }
        }

        public bool PrintPreview
        {
            get
            {
                return _printPreview;
            }
            set
            {
                _printPreview = value;
                RaisePropertyChanged(() => PrintPreview);
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Created in the constructor; setters call RaiseCanExecuteChanged on it, so it must be
        /// assigned before any of them run.
        /// </summary>
        public DelegateCommand PrintCommand { get; private set; }

        public DelegateCommand CancelCommand { get; private set; }

        #endregion

        #region Command handlers

        private void PrintCommandExecute()
        {
            // The id lists stay null when no selection was loaded, while a loaded but empty list
            // gives empty id lists. PrescriptionUniqueIds keeps one entry per prescription: three
            // services, two sharing a prescription and one without PrescriptionSpecific, give a
            // single id.
            var printingPatientFileNotesParam = new PrintingPatientFileNotesParamDataContract
            {
                TemplateType = PrintingTemplateType.PatientFileNotes,
                NumberOfCopies = 1,
                Patient = ViewModelFactory.ApplicationContext.ActivePatient,
                PrescriptionServiceUniqueIds = _prescriptionServices != null
                    ? _prescriptionServices.Select(ps => ps.UniqueId).ToList()
                    : null,
                PrescriptionUniqueIds = _prescriptionServices != null
                    ? _prescriptionServices.Where(ps => ps.PrescriptionSpecific != null).Select(ps => ps.PrescriptionSpecific.PrescriptionIdentifier).Distinct().ToList()
                    : null,
                ProfessionalServiceUniqueIds = _professionalServices != null
                    ? _professionalServices.Select(ps => ps.UniqueId).ToList()
                    : null,
                IsBasedOnSelection = IsBasedOnSelection,
                IncludeAllRxSelectionServices = IncludeAllRxSelectionServices,
                StartDate = StartDate,
                EndDate = EndDate,
                IncludeSourceTypePatient = IncludeSourceTypePatient,
                IncludeSourceTypeRx = IncludeSourceTypeRx,
                IncludeSourceTypeService = IncludeSourceTypeService,
                IncludeSourceTypeProfessionalService = IncludeSourceTypeProfessionalService,
                GroupingOption = PatientFileNotesGroupingOptionValue,
                SortingOption = PatientFileNotesSortingOptionValue,
                PrintPreview = PrintPreview
            };

            // The two trailing flags are passed as opposites of PrintPreview, so exactly one of
            // them is true. The current master workflow identifier comes from the controller,
            // which is resolved lazily at this point.
            PrintingWorkflowProxy.ExecutePrinting(WorkflowClientController.CurrentMasterWorkflowDataContext.MasterIdentifier, printingPatientFileNotesParam, !PrintPreview, PrintPreview);

            // Closing also resets every option, so the next opening starts from the defaults.
            ClosePopup();
        }

        private bool PrintCommandCanExecute()
        {
            // A selection-based print skips the checks and is allowed even with an end-date error;
            // otherwise printing needs no errors and at least one source type.
            return IsBasedOnSelection || (!HasErrors && AtLeastOneSourceTypeSelected); 
        }

        private void CancelCommandExecute()
        {
            ClosePopup();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Shared by Print, Cancel and the inactive-application handler: hides the popup through
        /// the event bus, then restores the defaults.
        /// </summary>
        private void ClosePopup()
        {
            var showShellRibbonMenuSmartPopupEvent = new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.PrintPatientFileNotes
            };

            EventManager.Publish(showShellRibbonMenuSmartPopupEvent);

            InitializeData();
        }

        /// <summary>
        /// Restores the defaults used on construction and after every close: no selection,
        /// last-year dates, all source types, grouping None, newest notes first and preview on.
        /// </summary>
        private void InitializeData()
        {
            _prescriptionServices = null;
            _professionalServices = null;
            IsProfessionalServiceNotes = false;
            IsBasedOnSelectionEnabled = false;
            IsBasedOnSelection = false;
            IncludeAllRxSelectionServices = false;
            // LastYear also fills StartDate and EndDate through UpdateDateFilters. This needs
            // PrintCommand, which the constructor creates before calling this method.
            QuickDateFilterValue = QuickDateFilter.LastYear;
            IncludeSourceTypePatient = true;
            IncludeSourceTypeRx = true;
            IncludeSourceTypeService = true;
            IncludeSourceTypeProfessionalService = true;
            PatientFileNotesGroupingOptionValue = PatientFileNotesGroupingOption.None;
            PatientFileNotesSortingOptionValue = PatientFileNotesSortingOption.MostRecentToOldest;
            PrintPreview = true;
        }

        /// <summary>
        /// Stores the list even when it is empty; selection-based printing is enabled and
        /// preselected only when the list has at least one item. An empty list therefore gives both
        /// flags false but still sends empty id lists when printing.
        /// </summary>
        private void LoadPrescriptionServicesData(List<PrescriptionServiceDataContract> prescriptionServices)
        {
            _prescriptionServices = prescriptionServices;
            IsBasedOnSelectionEnabled = prescriptionServices != null && prescriptionServices.Any();
            IsBasedOnSelection = IsBasedOnSelectionEnabled;
        }

        /// <summary>
        /// Mirrors LoadPrescriptionServicesData for professional services, with the same empty-list
        /// behaviour.
        /// </summary>
        private void LoadProfessionalServicesData(List<ProfessionalServiceDataContract> professionalServices)
        {
            _professionalServices = professionalServices;
            IsBasedOnSelectionEnabled = professionalServices != null && professionalServices.Any();
            IsBasedOnSelection = IsBasedOnSelectionEnabled;
        }

        /// <summary>
        /// Applies a preset to the date fields the caller passes by ref, then clears the error
        /// stored under propertyName and refreshes PrintCommand.
        /// </summary>
        private void UpdateDateFilters(QuickDateFilter quickDateFilterValue, ref DateTime? startDate, ref DateTime? endDate, string propertyName)
        {
            switch (quickDateFilterValue)
            {
                case QuickDateFilter.All:
                    endDate = null;
                    startDate = null;
                    break;
                case QuickDateFilter.LastWeek:
                    endDate = DateTime.Today;
                    // The start uses DateTime.Now and keeps the time of day, while the end is
                    // DateTime.Today at midnight. For example, LastWeek chosen at 15:00 on the 20th
                    // gives a start of the 13th at 15:00 and an end of the 20th at 00:00.
                    startDate = DateTime.Now.AddDays(-7);
                    break;
                case QuickDateFilter.Last2Weeks:
                    endDate = DateTime.Today;
                    startDate = DateTime.Now.AddDays(-14);
                    break;
                case QuickDateFilter.LastMonth:
                    endDate = DateTime.Today;
                    // AddMonths keeps the day where it can and clamps it to the month's last day,
                    // so LastMonth chosen on 31 May starts on 30 April.
                    startDate = DateTime.Now.AddMonths(-1);
                    break;
                case QuickDateFilter.Last3Months:
                    endDate = DateTime.Today;
                    startDate = DateTime.Now.AddMonths(-3);
                    break;
                case QuickDateFilter.Last6Months:
                    endDate = DateTime.Today;
                    startDate = DateTime.Now.AddMonths(-6);
                    break;
                case QuickDateFilter.LastYear:
                    endDate = DateTime.Today;
                    startDate = DateTime.Now.AddYears(-1);
                    break;
                case QuickDateFilter.Customized:
                    break;
                // Any other value clears both dates, the same as All.
                default:
                    endDate = null;
                    startDate = null;
                    break;
            }

            // Clears the error for every preset, since each one puts the start before the end; the
            // date setters call ValidateDates after this, so their error is restored when the pair
            // is invalid.
            RemoveError(propertyName);
            PrintCommand.RaiseCanExecuteChanged();
        }

        private void ValidateDates(string propertyName, DateTime? startDate, DateTime? endDate)
        {
            if (endDate != null && endDate < startDate)
            {
                AddError(propertyName, PrintPatientFileNotesParametersViewModelResources.EndDateMustBeMoreRecentThanStartDate);
            }
            else
            {
                RemoveError(propertyName);
            }

            PrintCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Re-reading the three lists gives the view new items, and the saved selections are then
        /// assigned back. Reassigning QuickDateFilterValue also reruns UpdateDateFilters, so a
        /// preset's dates are recomputed from the current time, while Customized keeps the dates
        /// already entered.
        /// </summary>
        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            var quickDateFilterValue = QuickDateFilterValue;
            var patientFileNotesGroupingOptionValue = PatientFileNotesGroupingOptionValue;
            var patientFileNotesSortingOptionValue = PatientFileNotesSortingOptionValue;

            RaisePropertyChanged(() => QuickDateFilterList);
            RaisePropertyChanged(() => PatientFileNotesGroupingOptionList);
            RaisePropertyChanged(() => PatientFileNotesSortingOptionList);

            QuickDateFilterValue = quickDateFilterValue;
            PatientFileNotesGroupingOptionValue = patientFileNotesGroupingOptionValue;
            PatientFileNotesSortingOptionValue = patientFileNotesSortingOptionValue;
        }

        #endregion
    }
}
