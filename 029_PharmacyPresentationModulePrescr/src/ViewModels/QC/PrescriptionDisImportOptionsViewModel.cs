using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Infrastructure.Common.Exception;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Event.Prescription;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Presentation.Container.Interface.Prescription.QC;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using NavigationResult = Pharmacy.Presentation.ViewModelService.Navigation.NavigationResult;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels.QC
{
    /// <summary>
    /// Holds the state of the PrescriptionDisImportOptionsViewModel.
    /// </summary>
    [TypeConverter(typeof(ViewModelConverter<PrescriptionDisImportOptionsViewModel, IPrescriptionDisImportOptionsViewModel>))]
    public class PrescriptionDisImportOptionsViewModel : ContainerViewModel<PrescriptionServiceDataContract>, IPrescriptionDisImportOptionsViewModel
    {
        #region Field Attributes
        /// <summary>
        /// Both child view models are created on first use only, so the first read of either
        /// property creates it.
        /// </summary>
        private readonly Lazy<IDisDosageInstructionViewModel> _dosageInstructionViewModel;
        private readonly Lazy<IDispenseInstructionViewModel> _dispenseInstructionViewModel;
        private string _rxSig;
        #endregion

        #region Constructor and Destructor
        /// <summary>
        /// Initializes a new instance of the <see cref="PrescriptionDisImportOptionsViewModel" /> class.
        /// </summary>
        public PrescriptionDisImportOptionsViewModel()
            : base(typeof(PrescriptionDisImportOptionsViewModel).Name)
        {
            _dosageInstructionViewModel = GetViewModelFactory<IDisDosageInstructionViewModel>();
            _dispenseInstructionViewModel = GetViewModelFactory<IDispenseInstructionViewModel>();

            InitializeCommands();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the dosage instruction view model.
        /// </summary>
        /// <value>The dosage instruction view model.</value>
        public IDisDosageInstructionViewModel DosageInstructionViewModel { get { return _dosageInstructionViewModel.Value; } }
        
        /// <summary>
        /// Gets the dispense instruction view model.
        /// </summary>
        /// <value>The dispense instruction view model.</value>
        public IDispenseInstructionViewModel DispenseInstructionViewModel { get { return _dispenseInstructionViewModel.Value; } }

        /// <summary>
        /// Gets the prescription view model.
        /// </summary>
        /// <value>The prescription view model.</value>
        public IPrescriptionViewModel PrescriptionViewModel { get; private set; }
        
        /// <summary>
        /// Gets or sets the rx sig
        /// </summary>
        public String RxSig
        {
            get { return _rxSig; }
            set
            {
                _rxSig = value;
                RaisePropertyChanged(() => RxSig);
            }
        }

        /// <summary>
        /// Gets a value indicating whether [rx sig is visible].
        /// </summary>
        /// <value>
        /// <c>true</c> if [rx sig is visible]; otherwise, <c>false</c>.
        /// </value>
        public bool IsRxSigVisible
        {
            get
            {

                // The sig box is shown under the same rule as the dosage grid, which means more
                // than one dosage instruction.
                return DosageInstructionsIsVisible;
            }
        }

        /// <summary>
        /// Gets the warning message.
        /// </summary>
        /// <value>
        /// The warning message.
        /// </value>
        public string WarningMessage
        {
            get
            {
                // The dosage case is checked first, so with two or more dosage instructions the
                // dispense messages are never shown, even when they would also apply.
                if (DosageInstructionsIsVisible)
                {
                    return Resources.PrescriptionPharmaNetComplInfoViewModel.ConfirmationMessageMultiPosoG2V9_Text;
                }
                else if (HasFirstDispense && HasMultiDispenseInstructions)
                {
                    // Two or more dispense instructions with a first fill get the combined message
                    // ahead of the two single-case messages.
                    return Resources.PrescriptionPharmaNetComplInfoViewModel.ConfirmationMessageMultiFirstService_Text;
                }
                else if (HasFirstDispense)
                {
                    return Resources.PrescriptionPharmaNetComplInfoViewModel.ConfirmationMessageFirstService_Text;
                }
                else if (HasMultiDispenseInstructions)
                {
                    return Resources.PrescriptionPharmaNetComplInfoViewModel.ConfirmationMessageMultiInstructionService_Text;
                }

                // With no dosage or dispense case to report, the message is empty rather than
                // null.
                return string.Empty;
            }

        }
        /// <summary>
        /// Gets the create prescription button text.
        /// </summary>
        /// <value>The create prescription text.</value>
        public string CreateRxButtonText
        {
            get
            {
                // Several dosage instructions lead to one prescription being created; otherwise
                // the button speaks of several prescriptions.
                if (DosageInstructionsIsVisible)
                {
                    return Resources.PrescriptionPharmaNetComplInfoViewModel.CreateRx;
                }

                return Resources.PrescriptionPharmaNetComplInfoViewModel.CreateMultipleRx;

            }
        }

        /// <summary>
        /// Gets a value indicating whether [dosage instructions is visible].
        /// </summary>
        public bool DosageInstructionsIsVisible
        {
            // A single dosage instruction does not count; the grid appears only when there are two
            // or more.
            get { return DisPrescription != null && DisPrescription.DosageInstructions != null && DisPrescription.DosageInstructions.Count > 1; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has first dispense.
        /// </summary>
        private bool HasFirstDispense
        {
            get
            {
                if (DisPrescription != null && DisPrescription.DispenseInstructions != null)
                {
                    // True when any dispense instruction has a first fill, even when that
                    // instruction is the only one.
                    return DisPrescription.DispenseInstructions.Any(i => i.HasFirstFill());
                }
                return false;
            }
        }



        /// <summary>
        /// Gets a value indicating whether [dispense instructions is visible].
        /// </summary>
        public bool DispenseInstructionsIsVisible
        {
            // This is never shown at the same time as the dosage grid. Example: 1 dosage and 2
            // dispense instructions show it, while 2 dosage instructions hide it.
            get { return !DosageInstructionsIsVisible && (HasFirstDispense || HasMultiDispenseInstructions); }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has multi dispense instructions.
        /// </summary>
        private bool HasMultiDispenseInstructions
        {
            // Works like the dosage rule: at least two dispense instructions are needed.
            get { return DisPrescription != null && DisPrescription.DispenseInstructions != null && DisPrescription.DispenseInstructions.Count > 1; }
        }

        /// <summary>
        /// Gets the dis prescription.
        /// </summary>
        private DisPrescriptionSpecificQc DisPrescription
        {
            get
            {
                var data = Binding;

                if (data != null && data.PrescriptionSpecific != null && data.PrescriptionSpecific.DisPrescriptionSpecific != null)
                {
                    // Data that is not of the QC type gives null here, so every flag built on this
                    // property comes out false.
                    return data.PrescriptionSpecific.DisPrescriptionSpecific as DisPrescriptionSpecificQc;
                }

                return null;
            }
        }
        /// <summary>
        /// Gets or sets the create PRX command.
        /// </summary>
        /// <value>The create PRX command.</value>
        public DelegateCommand CreateRxCommand { get; set; }

        /// <summary>
        /// Gets or sets the cancel command.
        /// </summary>
        /// <value>The cancel command.</value>
        public DelegateCommand CancelCommand { get; set; }

        #endregion

        #region Methods and OnEvents

        /// <summary>
        /// Sets the prescription dis import options data.
        /// </summary>
        /// <param name="prescriptionParam">The prescription param.</param>
        /// <param name="prescriptionViewModel">The prescription view model.</param>
        public void SetPrescriptionDisImportOptionsData(PrescriptionServiceDataContract prescriptionParam, IPrescriptionViewModel prescriptionViewModel)
        {
            // The sig is cleared and the prescription view model is stored even when
            // prescriptionParam is null; in that case the old Binding and the child models are
            // left as they were.
            Active = false;
            Loading = true;
            ClearDirtyFlags();
            RxSig = string.Empty;
            PrescriptionViewModel = prescriptionViewModel;

            if (prescriptionParam != null)
            {
                Binding = prescriptionParam;
                // LoadOptions raises the change for every derived property, so the view re-reads
                // all of them once the new Binding is in place.
                LoadOptions();
            }

            Active = true;
            Loading = false;
        }

        /// <summary>
        /// Determines whether [is navigation target] [the specified request type].
        /// </summary>
        /// <param name="requestType">Type of the request.</param>
        /// <param name="parameterCollection">The parameter collection.</param>
        /// <returns>
        ///   <c>true</c> if [is navigation target] [the specified request type]; otherwise, <c>false</c>.
        /// </returns>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        /// <summary>
        /// Called when [navigated to].
        /// </summary>
        /// <param name="requestType">Type of the request.</param>
        /// <param name="parameterCollection">The parameter collection.</param>
        /// <returns></returns>
        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        /// <summary>
        /// Method to launch the create prescription execute command.
        /// </summary>
        public void CreateRxExecute()
        {
            // These choices follow the button text: more than one dosage instruction means
            // importing all that is possible, and anything else means importing the selected
            // option.
            if(DosageInstructionsIsVisible)
                Raise(new PrescriptionDisImportOptionsEvent.ImportOptionSelectionEvent(this, PrescriptionDisImportOptionsEvent.ImportOptionselection.CreateOneRxForEachPosology));
            else
                Raise(new PrescriptionDisImportOptionsEvent.ImportOptionSelectionEvent(this, PrescriptionDisImportOptionsEvent.ImportOptionselection.CreateOneRx));
        }

        /// <summary>
        /// Method to launch the cancel option execute command.
        /// </summary>
        public void CancelExecute()
        {
            // Cancelling is sent as a selection of None, so whoever listens always gets an event,
            // even when nothing was chosen.
            Raise(new PrescriptionDisImportOptionsEvent.ImportOptionSelectionEvent(this, PrescriptionDisImportOptionsEvent.ImportOptionselection.Cancel));
        }

        /// <summary>
        /// Loads the options.
        /// </summary>
        private void LoadOptions()
        {
            var data = Binding;
            if (data != null && data.PrescriptionSpecific != null && data.PrescriptionSpecific.DisPrescriptionSpecific != null)
            {
                var disPrescription = data.PrescriptionSpecific.DisPrescriptionSpecific as DisPrescriptionSpecificQc;

                if (disPrescription != null)
                {
                    if (disPrescription.DosageInstructions != null)
                    {
                        // Passing null as the mode keeps the dosage grid in its default import
                        // mode.
                        DosageInstructionViewModel.SetDisDosageInstructionData(null, disPrescription.DosageInstructions);
                    }

                    if (disPrescription.DispenseInstructions != null)
                    {
                        // A child model is only refilled when its list is not null; otherwise it
                        // keeps the rows of the previous prescription.
                        DispenseInstructionViewModel.SetDispenseInstructionViewModel(disPrescription.DispenseInstructions);
                    }
                }
            }

            // These are raised even when nothing was loaded, because every visibility and text
            // property is computed from Binding and may have changed with it.
            RaisePropertyChanged(() => DosageInstructionViewModel);
            RaisePropertyChanged(() => DosageInstructionsIsVisible);
            RaisePropertyChanged(() => DispenseInstructionViewModel);
            RaisePropertyChanged(() => DispenseInstructionsIsVisible);
            RaisePropertyChanged(() => PrescriptionViewModel);
            RaisePropertyChanged(() => CreateRxButtonText);
            RaisePropertyChanged(() => WarningMessage);
            RaisePropertyChanged(() => IsRxSigVisible);
        }
        #endregion

        #region Methods
        private void InitializeCommands()
        {
            CreateRxCommand = new DelegateCommand(CreateRxExecute);
            CancelCommand = new DelegateCommand(CancelExecute);
        }
        #endregion
    }
}
