/*
 * Drives the popup that collects options for printing a compliance pack preparation sheet and
 * follow-up sheet, and passes them on as an event rather than printing. The popup opens on a
 * ShowShellRibbonMenuSmartPopupEvent that carries the pack and its prescription identifiers.
 * LoadData then fills read-only display texts from the pack and starts an asynchronous fetch of
 * the latest prescription services. IsLoading keeps Print disabled until the fetch callback stores
 * the services. Print publishes a PublishCompliancePackPreparationNewParametersEvent and closes.
 * Every close (Print, Cancel or application deactivation) cancels the pending fetch, hides the
 * popup and resets all fields to their defaults.
 */
using System;
using System.Collections.Generic;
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
    /// Holds state for one popup session only. The pack and services fields are set by LoadData and
    /// its callback and are cleared on every close.
    /// </summary>
    public class PrintPatientCompliancePackPreparationViewModel : ContainerViewModel
    {
        #region Attributes

        /// <summary>
        /// Set by LoadData and read again at print time, where each printed setting is recomputed
        /// from it.
        /// </summary>
        private PatientCompliancePackDataContract _patientCompliancePack;
        /// <summary>
        /// Stays null until GetLastPrescriptionServicesCallback runs. PrintCommandExecute publishes
        /// nothing while it is null.
        /// </summary>
        private List<PrescriptionServiceDataContract> _prescriptionServices;

        /// <summary>
        /// Lazy, so the controller factory runs only on first use: the first LoadData or the first
        /// close, not construction.
        /// </summary>
        private readonly Lazy<IPatientCompliancePackController> _patientCompliancePackController;

        private bool _isLoading;
        private string _administrationTypeDisplayText;
        private string _cellsDispositionTypeDisplayText;
        private string _rxSortingOrderDisplayText;
        private string _patientMiddleSecondNameFormatDisplayText;
        private string _displayRxNumberingColumnDisplayText;
        private string _alternateRowBackgroundDisplayText;
        private DateTime? _startDate;
        private bool _printPreparationSheet;
        private bool _printFollowUpSheet;
        private bool _printPreview;

        #endregion

        #region Properties

        private IPatientCompliancePackController PatientCompliancePackController => _patientCompliancePackController.Value;

        #endregion

        #region Constructor

        public PrintPatientCompliancePackPreparationViewModel(Func<IPatientCompliancePackController> patientCompliancePackControllerFactory) : base(nameof(PrintPatientCompliancePackViewModel))
        {
            _patientCompliancePackController = new Lazy<IPatientCompliancePackController>(patientCompliancePackControllerFactory);

            PrintCommand = new DelegateCommand(PrintCommandExecute, PrintCommandCanExecute);
            CancelCommand = new DelegateCommand(CancelCommandExecute);

            // PrintCommand must already exist here. The StartDate setter called by InitializeData
            // invokes PrintCommand.RaiseCanExecuteChanged and would throw on a null command.
            InitializeData();

            // Any application deactivation closes and resets this popup, whether or not it is
            // showing, and cancels a pending services fetch.
            EventManager.Subscribe<ApplicationInactiveEvent>(e => { CancelCommandExecute(); });
            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
              
                // Only show requests for this popup type are handled. Hide events, including the
                // one ClosePopup publishes, pass through with no effect.
                if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.PrintPatientCompliancePackPreparation)
                {
                    // A show event without PrintPatientCompliancePackAdditionalData is ignored,
                    // leaving the current state in place.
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
                // Raising CanExecuteChanged lets the Print button re-evaluate
                // PrintCommandCanExecute as soon as loading starts or ends.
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

        //Ordre d'affichage des medications
        public string RxSortingOrderDisplayText
        {
            get => _rxSortingOrderDisplayText;
            set
            {
                _rxSortingOrderDisplayText = value;
                RaisePropertyChanged(() => RxSortingOrderDisplayText);
            }
        }

        public string PatientMiddleSecondNameFormatDisplayText
        {
            get => _patientMiddleSecondNameFormatDisplayText;
            set
            {
                _patientMiddleSecondNameFormatDisplayText = value;
                RaisePropertyChanged(() => PatientMiddleSecondNameFormatDisplayText);
            }
        }


        public string DisplayRxNumberingColumnDisplayText
        {
            get => _displayRxNumberingColumnDisplayText;
            set
            {
                _displayRxNumberingColumnDisplayText = value;
                RaisePropertyChanged(() => DisplayRxNumberingColumnDisplayText);
            }
        }

        public string AlternateRowBackgroundDisplayText
        {
            get => _alternateRowBackgroundDisplayText;
            set
            {
                _alternateRowBackgroundDisplayText = value;
                RaisePropertyChanged(() => AlternateRowBackgroundDisplayText);
            }
        }

        public DateTime? StartDate
        {
            get => _startDate;
            set
            {
                _startDate = value;
                RaisePropertyChanged(() => StartDate);
                // A cleared date makes PrintCommandCanExecute return false, so Print is disabled
                // until a date is picked again.
                PrintCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// InitializeData sets this to true, along with PrintFollowUpSheet and PrintPreview, on
        /// construction and after every close.
        /// </summary>
        public bool PrintPreparationSheet
        {
            get => _printPreparationSheet;
            set
            {
                _printPreparationSheet = value;
                RaisePropertyChanged(() => PrintPreparationSheet);
            }
        }

        public bool PrintFollowUpSheet
        {
            get => _printFollowUpSheet;
            set
            {
                _printFollowUpSheet = value;
                RaisePropertyChanged(() => PrintFollowUpSheet);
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
            // These guards cover Print being enabled while data is missing, such as after a
            // services callback that delivered null. The command then does nothing and the popup
            // stays open.
            if (_patientCompliancePack == null || _prescriptionServices == null || StartDate == null)
                return;

            // Each setting is recomputed from the pack and the configuration flags at this moment
            // rather than read back from the display texts, which exist only for showing.
            EventManager.Publish(new PublishCompliancePackPreparationNewParametersEvent
            {
                Cancelled = false,
                AdministrationType = _patientCompliancePack.ComputedPreparationSheetAdministrationType(),
                PrintFollowUpSheet = PrintFollowUpSheet,
                PrintPreparationSheet = PrintPreparationSheet,
                PrintPreview = PrintPreview,
                RxSorting = _patientCompliancePack.ComputedRxSorting(),
                CellsDispositionType = _patientCompliancePack.ComputedPreparationSheetCellsDispositionType(),
                StartDate = StartDate.Value,
                PatientMiddleSecondNameFormat = _patientCompliancePack.ComputedPatientMiddleSecondNameFormat(),
                DisplayRxNumberingColumn = _patientCompliancePack.ComputedDisplayRxNumberingColumn(this.ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.CompliancePackPrepationDisplayRxNumberingColumn)),
                AlternateRowBackground = _patientCompliancePack.ComputedAlternateRowBackground(this.ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.CompliancePackPrepationAlternateRowBackground)),
                FullPrescriptionServices = _prescriptionServices
            });
            // The event is built before the reset. It holds its own reference to the services
            // list, so nulling the field in InitializeData does not change what was published.
            ClosePopup();
        }

        /// <summary>
        /// Example: while the fetch is pending, IsLoading is true and Print is disabled whatever
        /// the date. After the callback, with StartDate at today, Print is enabled.
        /// </summary>
        private bool PrintCommandCanExecute()
        {
            return !IsLoading && StartDate.HasValue;
        }



        private void CancelCommandExecute()
        {
            ClosePopup();
        }

        #endregion


        #region Services Methods

        /// <summary>
        /// Asks the controller to drop the outstanding services request, then hides this popup
        /// type. The reset comes last so the next show event starts from defaults.
        /// </summary>
        private void ClosePopup()
        {
            PatientCompliancePackController.CancelGetLastPrescriptionServices();
            var publishEvent = new ShowShellRibbonMenuSmartPopupEvent()
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.PrintPatientCompliancePackPreparation
            };
            EventManager.Publish(publishEvent);
            InitializeData();
        }

        #endregion


        #region Data Functions

        #region Initialization

        /// <summary>
        /// Runs in the constructor and after every close. The pack, services and every display text
        /// go to null, StartDate goes to today, and all three print options go to true.
        /// </summary>
        private void InitializeData()
        {
            _patientCompliancePack = null;
            _prescriptionServices = null;

            AdministrationTypeDisplayText = null;
            CellsDispositionTypeDisplayText = null;
            RxSortingOrderDisplayText = null;
            PatientMiddleSecondNameFormatDisplayText = null;
            DisplayRxNumberingColumnDisplayText = null;
            AlternateRowBackgroundDisplayText = null;
            StartDate = DateTime.Today;

            PrintPreparationSheet = true;
            PrintFollowUpSheet = true;
            PrintPreview = true;
        }

        #endregion

        private void LoadData(PrintPatientCompliancePackAdditionalData additionalData)
        {
            // When the data, its pack or its identifier list is missing, nothing is loaded and
            // IsLoading stays false.
            if (additionalData?.PatientCompliancePack == null || additionalData?.PrescriptionIdentifiers == null)
                return;
            
            _patientCompliancePack = additionalData.PatientCompliancePack;

            // Set before the fetch starts, so Print stays disabled until
            // GetLastPrescriptionServicesCallback clears it.
            IsLoading = true;
            AdministrationTypeDisplayText = _patientCompliancePack.ComputedPreparationSheetAdministrationType().GetLocalizedText();
            CellsDispositionTypeDisplayText = _patientCompliancePack.ComputedPreparationSheetCellsDispositionType().GetLocalizedText();

            RxSortingOrderDisplayText = _patientCompliancePack.ComputedRxSorting().GetLocalizedText();
            PatientMiddleSecondNameFormatDisplayText = _patientCompliancePack.ComputedPatientMiddleSecondNameFormat().GetLocalizedText();


            // The configuration flag is passed into the pack's computation, and the boolean result
            // is shown as localized Yes or No. PrintCommandExecute repeats the same call to get
            // the value it publishes.
            DisplayRxNumberingColumnDisplayText = _patientCompliancePack.ComputedDisplayRxNumberingColumn(this.ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.CompliancePackPrepationDisplayRxNumberingColumn)) ? Resources.PrintPatientCompliancePackPreparationViewModel.Yes : Resources.PrintPatientCompliancePackPreparationViewModel.No;
            AlternateRowBackgroundDisplayText = _patientCompliancePack.ComputedAlternateRowBackground(this.ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.CompliancePackPrepationAlternateRowBackground)) ? Resources.PrintPatientCompliancePackPreparationViewModel.Yes : Resources.PrintPatientCompliancePackPreparationViewModel.No;

            // The identifiers go straight to the controller, and the result arrives later through
            // the callback.
            PatientCompliancePackController.GetLastPrescriptionServices(additionalData.PrescriptionIdentifiers, GetLastPrescriptionServicesCallback);
        }

        #endregion

        #region Controller Callback

        /// <summary>
        /// Ends the loading started in LoadData. A null list still clears IsLoading, so Print
        /// becomes enabled but PrintCommandExecute returns without publishing.
        /// </summary>
        private void GetLastPrescriptionServicesCallback(List<PrescriptionServiceDataContract> prescriptionServices)
        {
            _prescriptionServices = prescriptionServices;
            IsLoading = false;
        }

        #endregion

    }
}
