using System;
using System.Windows.Input;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Agenda;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Patient.ViewModels;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.Module.Patient.CompositeViewModels
{
    /// <summary>
    /// The pharmacy's vaccinations of the day: the vaccination appointments, the pending
    /// vaccinations and the boosters due; the ribbon's add vaccine button opens the vaccine popup.
    /// </summary>
    public class GlobalVaccinationCompositeViewModel : CompositeViewModel
    {
        private readonly Lazy<IPatientVaccinationController> _patientVaccinationController;
        private readonly Lazy<IPatientVaccinationAppointmentsViewModel> _patientVaccinationAppointments;
        private readonly Lazy<IPendingVaccinationsViewModel> _pendingVaccinations;
        private readonly Lazy<IVaccinationBoostersViewModel> _vaccinationBoosters;
        private readonly DelegateCommand<object> _vaccineAddCommand;
        private readonly DelegateCommand _printVaccinationFormCommand;
        private PatientVaccinationAppointmentItemViewModel _selectedVaccinationAppointment;
        private VaccinationDataContract _selectedPendingVaccination;

        public GlobalVaccinationCompositeViewModel(Func<IPatientVaccinationController> patientVaccinationControllerFactory)
            : base(typeof(GlobalVaccinationCompositeViewModel).Name)
        {
            _patientVaccinationController = new Lazy<IPatientVaccinationController>(patientVaccinationControllerFactory);
            _patientVaccinationAppointments = GetViewModelFactory<IPatientVaccinationAppointmentsViewModel>();
            _pendingVaccinations = GetViewModelFactory<IPendingVaccinationsViewModel>();
            _vaccinationBoosters = GetViewModelFactory<IVaccinationBoostersViewModel>();

            _vaccineAddCommand = new DelegateCommand<object>(DoVaccineAdd);
            _printVaccinationFormCommand = new DelegateCommand(() => EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent { Show = true, SmartPopupType = ShellRibbonMenuSmartPopupType.PrintVaccinationForm }));

            EventManager.Subscribe<ViewActivateEvent>(OnViewActivate);

            RegisterCommands(this, ButtonCommandContext.Vaccination);
        }

        #region Properties

        public IPatientVaccinationAppointmentsViewModel PatientVaccinationAppointments => _patientVaccinationAppointments.Value;

        public IPendingVaccinationsViewModel PendingVaccinations => _pendingVaccinations.Value;

        public IVaccinationBoostersViewModel VaccinationBoosters => _vaccinationBoosters.Value;

        public ICommand VaccineAddCommand => _vaccineAddCommand;

        /// <summary>
        /// The vaccination appointment selected in the list; the vaccine popup opens on its patient.
        /// </summary>
        public PatientVaccinationAppointmentItemViewModel SelectedVaccinationAppointment
        {
            get { return _selectedVaccinationAppointment; }
            set
            {
                _selectedVaccinationAppointment = value;
                if (value != null)
                {
                    SelectedPendingVaccination = null;
                }
                RaisePropertyChanged(() => SelectedVaccinationAppointment);
            }
        }

        /// <summary>
        /// The pending vaccination selected in the list; the vaccine popup opens on it.
        /// </summary>
        public VaccinationDataContract SelectedPendingVaccination
        {
            get { return _selectedPendingVaccination; }
            set
            {
                _selectedPendingVaccination = value;
                if (value != null)
                {
                    SelectedVaccinationAppointment = null;
                }
                RaisePropertyChanged(() => SelectedPendingVaccination);
            }
        }

        /// <summary>
        /// The ribbon's print button: the vaccination form print popup (blank without an active
        /// patient).
        /// </summary>
        public ICommand PrintVaccinationFormCommand => _printVaccinationFormCommand;

        #endregion

        #region Methods

        /// <summary>
        /// Loads the three lists for today; each list is filled when its own answer arrives.
        /// </summary>
        public void RefreshView()
        {
            var today = DateTime.Today;

            _patientVaccinationController.Value.GetPatientVaccinationsSummary(today, PatientVaccinationAppointments.SetBinding);
            _patientVaccinationController.Value.GetPendingVaccinations(new GetPendingVaccinationsRequestDataContract { From = today, To = today.AddDays(1) }, PendingVaccinations.SetBinding);
            _patientVaccinationController.Value.ListVaccinationBoosters(new ListVaccinationBoostersRequestDataContract { Date = today }, VaccinationBoosters.SetBinding);
        }

        /// <summary>
        /// Opens the vaccine popup on the selected appointment's patient or on the selected pending
        /// vaccination (the two data the popup takes); with no selection it opens empty. A row's
        /// button passes its row, which becomes the selection; the ribbon's button passes nothing.
        /// </summary>
        private void DoVaccineAdd(object item)
        {
            if (item is VaccinationDataContract pendingVaccination)
            {
                SelectedPendingVaccination = pendingVaccination;
            }
            else if (item is PatientVaccinationAppointmentItemViewModel vaccinationAppointment)
            {
                SelectedVaccinationAppointment = vaccinationAppointment;
            }

            if (SelectedPendingVaccination != null)
            {
                EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(new ShowShellRibbonMenuSmartPopupEventWithData<VaccinationDataContract> { Show = true, SmartPopupType = ShellRibbonMenuSmartPopupType.AddVaccine, AdditionalData = SelectedPendingVaccination });
                return;
            }

            if (SelectedVaccinationAppointment != null)
            {
                EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(new ShowShellRibbonMenuSmartPopupEventWithData<PatientAppointmentSummaryDataContract> { Show = true, SmartPopupType = ShellRibbonMenuSmartPopupType.AddVaccine, AdditionalData = SelectedVaccinationAppointment.Binding });
                return;
            }

            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent { Show = true, SmartPopupType = ShellRibbonMenuSmartPopupType.AddVaccine });
        }

        private void OnViewActivate(ViewActivateEvent e)
        {
            // The lists are reloaded each time the vaccination view opens.
            if (e.ViewKey == ViewportViews.VaccinationView.ToString())
            {
                RefreshView();
            }
        }

        #endregion
    }
}
