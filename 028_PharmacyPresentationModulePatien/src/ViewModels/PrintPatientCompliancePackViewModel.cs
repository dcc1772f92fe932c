/*
 * Drives the popup that collects options for printing a patient compliance pack, and passes them
 * on as a PublishCompliancePackNewParametersEvent rather than printing. A
 * ShowShellRibbonMenuSmartPopupEvent carrying the pack and prescription identifiers triggers
 * LoadData. LoadData reads the pack's saved printing template through the controller when one is
 * referenced. It fills the read-only display texts from that template, or else from the pack's
 * computed settings, and decides whether the Jones starting point picker is shown. It then starts
 * an asynchronous fetch of the latest prescription services, and IsLoading keeps Print disabled
 * until the callback runs. Print, Cancel and application deactivation all go through ClosePopup,
 * which cancels the fetch, hides the popup and resets every field.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.Commands;
using Infrastructure.Client;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Pharmacy.Presentation.Container;
using Pharmacy.DataContract;
using Pharmacy.DataContract.CompliancePack;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Printing;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Patient.Model;
using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;
using Pharmacy.Common;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Patient;
using System.Transactions;
using Microsoft.Practices.Prism.Events;
using Pharmacy.Presentation.Container.Event.Prescription;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// Holds state for one popup session only. The pack, template and services fields are filled
    /// during LoadData and its callback and cleared on every close.
    /// </summary>
    public class PrintPatientCompliancePackViewModel : ContainerViewModel
    {
        #region Attributes

        private PatientCompliancePackDataContract _patientCompliancePack;
        /// <summary>
        /// Null until GetLastPrescriptionServicesCallback runs. PrintCommandExecute publishes
        /// nothing while it is null.
        /// </summary>
        private List<PrescriptionServiceDataContract> _prescriptionServices;
        /// <summary>
        /// The factory runs on first use, in LoadData or the first ClosePopup, not during
        /// construction.
        /// </summary>
        private readonly Lazy<IPatientCompliancePackController> _patientCompliancePackController;

        private bool _isLoading;
        private string _administrationTypeDisplayText;
        private string _cellsDispositionTypeDisplayText;
        private string _daysCountDisplayText;
        private string _validatePaperTypeDisplayText;
        private DateTime? _startDate;
        /// <summary>
        /// The template read in LoadData. It is null when the pack references none or the read
        /// returns null. It is published as SelectedCompliancePackTemplate.
        /// </summary>
        private PrintCompliancePackParamDataContract _printCompliancePackParam;
        /// <summary>
        /// Sets how many starting point choices the picker offers.
        /// </summary>
        private const int JonesStartingPointsPerPage = 6;
        private int? _jonesStartingPoint;
        private bool _isJonesStartingPointVisible;
        /// <summary>
        /// Enumerable.Range(1, 6) yields 1 through 6, giving six one-based positions. The sequence
        /// is lazy and is enumerated again each time the options are read.
        /// </summary>
        private readonly IEnumerable<int> _jonesStartingPointOptions = Enumerable.Range(1, JonesStartingPointsPerPage);
        private bool _printPreview;

        #endregion

        #region Properties

        private IPatientCompliancePackController PatientCompliancePackController => _patientCompliancePackController.Value;

        #endregion

        #region Constructor

        public PrintPatientCompliancePackViewModel(Func<IPatientCompliancePackController> patientCompliancePackControllerFactory) : base(nameof(PrintPatientCompliancePackViewModel))
        {
            _patientCompliancePackController = new Lazy<IPatientCompliancePackController>(patientCompliancePackControllerFactory);
            PrintCommand = new DelegateCommand(PrintCommandExecute, PrintCommandCanExecute);
            CancelCommand = new DelegateCommand(CancelCommandExecute);

            // PrintCommand is created first because InitializeData sets StartDate, and that setter
            // calls PrintCommand.RaiseCanExecuteChanged.
            InitializeData();

            // Any application deactivation closes and resets this popup, whether or not it is
            // showing.
            EventManager.Subscribe<ApplicationInactiveEvent>(e => { CancelCommandExecute(); });
            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                // Hide events, including the one ClosePopup publishes, and show events for other
                // popup types are ignored.
                if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.PrintPatientCompliancePack)
                {
                    // A show event without PrintPatientCompliancePackAdditionalData leaves the
                    // current state untouched.
                    if (e is ShowShellRibbonMenuSmartPopupEventWithData<PrintPatientCompliancePackAdditionalData> eventWithData)
                    {
                        LoadData(eventWithData.AdditionalData);
                    }
                }
            });
        }

        #endregion

        #region Commons Properties
        public bool IsLoading
        {
            get => _isLoading;
            set
            {
                _isLoading = value;
                RaisePropertyChanged(() => IsLoading);
                // Lets the Print button re-evaluate PrintCommandCanExecute as loading starts and
                // ends.
                PrintCommand.RaiseCanExecuteChanged();
            }
        }

        public string AdministrationTypeDisplayText
        {
            get => _administrationTypeDisplayText;
            set
            {
                _administrationTypeDisplayText = value;
                RaisePropertyChanged(() => AdministrationTypeDisplayText);
            }
        }

        public string CellsDispositionTypeDisplayText
        {
            get => _cellsDispositionTypeDisplayText;
            set
            {
                _cellsDispositionTypeDisplayText = value;
                RaisePropertyChanged(() => CellsDispositionTypeDisplayText);
            }
        }

        public string DaysCountDisplayText
        {
            get => _daysCountDisplayText;
            set
            {
                _daysCountDisplayText = value;
                RaisePropertyChanged(() => DaysCountDisplayText);
            }
        }

        public string ValidatePaperTypeDisplayText
        {
            get => _validatePaperTypeDisplayText;
            set
            {
                _validatePaperTypeDisplayText = value;
                RaisePropertyChanged(() => ValidatePaperTypeDisplayText);
            }
        }

        public DateTime? StartDate
        {
            get => _startDate;
            set
            {
                _startDate = value;
                RaisePropertyChanged(() => StartDate);
                // A cleared date disables Print through PrintCommandCanExecute.
                PrintCommand.RaiseCanExecuteChanged();
            }
        }
        /// <summary>
        /// Builds a new collection on every read, so each binding query gets a fresh copy and
        /// changes made to one instance are not kept.
        /// </summary>
        public ObservableCollection<int> JonesStartingPointOptions => new ObservableCollection<int>(_jonesStartingPointOptions);
        /// <summary>
        /// Reset to 1 on every close. It is published as is even when the picker is hidden.
        /// </summary>
        public int? JonesStartingPoint
        {
            get => _jonesStartingPoint;
            set
            {
                _jonesStartingPoint = value;
                RaisePropertyChanged(() => JonesStartingPoint);
            }
        }

        /// <summary>
        /// True only when LoadData finds that the pack's dispensing code maps to
        /// CompliancePackType.Jones.
        /// </summary>
        public bool IsJonesStartingPointVisible
        {
            get => _isJonesStartingPointVisible;
            set
            {
                _isJonesStartingPointVisible = value;
                RaisePropertyChanged(() => IsJonesStartingPointVisible);
            }
        }

        public bool PrintPreview
        {
            get => _printPreview;
            set
            {
                _printPreview = value;
                RaisePropertyChanged(() => PrintPreview);
            }
        }
        #endregion


        #region Commands

        public DelegateCommand PrintCommand { get; private set; }
        public DelegateCommand CancelCommand { get; private set; }
        #endregion

        #region Command Action
        private void PrintCommandExecute()
        {
            // StartDate is not checked here. A null date is blocked by PrintCommandCanExecute, and
            // the nullable value is published as is.
            if (_patientCompliancePack == null || _prescriptionServices == null)
                return;

            // Stays None when the pack's dispensing code matches no entry in the hard-coded
            // compliance pack list.
            var compliancePackPrintingType = CompliancePackType.None;

            //Standard dispensing option
            var dispensingOption = HardcodedCollections.GetCompliancePacks().FirstOrDefault(cp => cp.UniqueId == _patientCompliancePack.DispensingCode);
            // Example: a dispensing code that matches an entry whose standard option converts to
            // CompliancePackType.Jones gives Type = Jones. With no match, Type keeps None.
            if (dispensingOption != null)
                compliancePackPrintingType = dispensingOption.StandardDispensingOption.ToCompliancePackPrintingType().ToCompliancePackType();

            // Every printed setting here comes from the pack itself, even when LoadData displayed
            // values from a saved template. The template travels separately as
            // SelectedCompliancePackTemplate.
            EventManager.Publish(new PublishCompliancePackNewParametersEvent
            {
                Cancelled = false,
                StartDate = StartDate,
                DaysCount = _patientCompliancePack.ComputedDaysCount(),
                Type = compliancePackPrintingType,
                PreviewCompliancePack = PrintPreview,
                ValidatePaperType = _patientCompliancePack.ComputedValidatePaperType(),
                Format = _patientCompliancePack.PrintingFormat,
                AdministrationType = _patientCompliancePack.ComputedAdministrationType(),
                CellsDispositionType = _patientCompliancePack.ComputedCellsDispositionType(),
                JonesStartingPoint = JonesStartingPoint,
                FullPrescriptionServices = _prescriptionServices,
                SelectedCompliancePackTemplate = _printCompliancePackParam
            });
            // The event already holds its own references to the services list and template, so the
            // reset in ClosePopup does not change what was published.
            ClosePopup();
        }

        private bool PrintCommandCanExecute()
        {
            // Example: Print stays disabled while the services fetch is pending or the date is
            // cleared, and is enabled once both conditions clear.
            return !IsLoading && StartDate.HasValue;
        }



        private void CancelCommandExecute()
        {
            ClosePopup();
        }

        #endregion


        #region Services Methods

        /// <summary>
        /// Shared by Print, Cancel and application deactivation. It asks the controller to drop the
        /// outstanding services request, hides this popup type, then resets the fields for the next
        /// show.
        /// </summary>
        private void ClosePopup()
        {
            PatientCompliancePackController.CancelGetLastPrescriptionServices();
            var publishEvent = new ShowShellRibbonMenuSmartPopupEvent()
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.PrintPatientCompliancePack
            };
            EventManager.Publish(publishEvent);
            InitializeData();
        }

        #endregion


        #region Data Functions

        #region Initialization

        /// <summary>
        /// Runs at construction and after every close. Data fields and display texts go to null,
        /// StartDate to today, the starting point to 1 with its picker hidden, and preview to on.
        /// </summary>
        private void InitializeData()
        {
            _patientCompliancePack = null;
            _printCompliancePackParam = null;
            _prescriptionServices = null;

            AdministrationTypeDisplayText = null;
            CellsDispositionTypeDisplayText = null;
            DaysCountDisplayText = null;
            ValidatePaperTypeDisplayText = null;
            StartDate = DateTime.Today;
            JonesStartingPoint = 1;
            IsJonesStartingPointVisible = false;
            PrintPreview = true;
        }

        #endregion

        private void LoadData(PrintPatientCompliancePackAdditionalData additionalData)
        {
            // When the data, pack or identifier list is missing, everything stays at its defaults
            // and IsLoading stays false.
            if (additionalData?.PatientCompliancePack == null || additionalData?.PrescriptionIdentifiers == null)
                return;

            _patientCompliancePack = additionalData.PatientCompliancePack;

            IsLoading = true;
            // A template is read only when the pack references one with a non-empty id. The read
            // returns its value directly, so it completes before the services fetch starts.
            if (additionalData.PatientCompliancePack.PrintingPreference != null && additionalData.PatientCompliancePack.PrintingPreference.UniqueId != Guid.Empty)
            {
                _printCompliancePackParam = PatientCompliancePackController.ReadCompliancePackPrintingPreference(additionalData.PatientCompliancePack.PrintingPreference.UniqueId);
                if (_printCompliancePackParam != null)
                {
                    // For display, a template with no administration type shows
                    // AdministrationType.None, and one with no cells disposition shows
                    // CompliancePackCellsDispositionType.Vertical.
                    AdministrationTypeDisplayText = (_printCompliancePackParam.AdministrationType.HasValue ? _printCompliancePackParam.AdministrationType.Value : AdministrationType.None).GetLocalizedText();
                    CellsDispositionTypeDisplayText = (_printCompliancePackParam.CellsDispositionType.HasValue ? _printCompliancePackParam.CellsDispositionType.Value : CompliancePackCellsDispositionType.Vertical).GetLocalizedText();
                    DaysCountDisplayText = _printCompliancePackParam.DaysCount.ToString();
                    ValidatePaperTypeDisplayText = _printCompliancePackParam.ValidatePaperType ? Resources.PrintPatientCompliancePackViewModel.Yes : Resources.PrintPatientCompliancePackViewModel.No;
                }
            }
            
            // Covers both cases: no referenced template, or a read that returned null. The display
            // texts then come from the pack's computed settings, the same ones PrintCommandExecute
            // publishes.
            if(_printCompliancePackParam == null)
            {
                AdministrationTypeDisplayText = _patientCompliancePack.ComputedAdministrationType().GetLocalizedText();
                CellsDispositionTypeDisplayText = _patientCompliancePack.ComputedCellsDispositionType().GetLocalizedText();
                DaysCountDisplayText = _patientCompliancePack.ComputedDaysCount().ToString();
                ValidatePaperTypeDisplayText = _patientCompliancePack.ComputedValidatePaperType() ? Resources.PrintPatientCompliancePackViewModel.Yes : Resources.PrintPatientCompliancePackViewModel.No;
            }

            //Standard dispensing option
            var dispensingOption = HardcodedCollections.GetCompliancePacks().FirstOrDefault(cp => cp.UniqueId == _patientCompliancePack.DispensingCode);
            // With no matching hard-coded entry, the picker is hidden.
            if (dispensingOption == null)
            {
                IsJonesStartingPointVisible = false;
            }
            else
            {
                var compliancePackPrintingType = dispensingOption.StandardDispensingOption.ToCompliancePackPrintingType().ToCompliancePackType();
                // Only the Jones type shows the starting point picker. Hiding it does not change
                // JonesStartingPoint.
                IsJonesStartingPointVisible = compliancePackPrintingType == CompliancePackType.Jones;
            }

            // Starts after the template read. Only this callback ends the loading state.
            PatientCompliancePackController.GetLastPrescriptionServices(additionalData.PrescriptionIdentifiers, GetLastPrescriptionServicesCallback);
        }

        #endregion

        #region Controller Callback

        /// <summary>
        /// A null list still clears IsLoading, so Print becomes enabled but PrintCommandExecute
        /// returns without publishing.
        /// </summary>
        private void GetLastPrescriptionServicesCallback(List<PrescriptionServiceDataContract> prescriptionServices)
        {
            _prescriptionServices = prescriptionServices;
            IsLoading = false;
        }

        #endregion

    }
}
