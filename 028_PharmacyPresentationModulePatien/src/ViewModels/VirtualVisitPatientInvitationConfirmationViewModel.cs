/*
 * Runs a confirmation popup that asks whether to resend a virtual visit invitation to an
 * appointment's patient. A show event for this popup type supplies the appointment id. The id is
 * kept in a field, the appointment is fetched, and the patient's name is stored for the prompt.
 * Yes resends the invitation for that stored id and closes; No and application inactivity only
 * close.
 */
using System.Windows;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;
using Pharmacy.Presentation.PrismEvent;
using System;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class VirtualVisitPatientInvitationConfirmationViewModel : ContainerViewModel
    {
        private readonly IAppointmentController _appointmentController;
        private string _patientFullName;
        /// <summary>
        /// Written by the show handler and read by YesCommandExecute, so Yes acts on the
        /// appointment from the most recent show request.
        /// </summary>
        private Guid _appointmentUniqueId;

        public VirtualVisitPatientInvitationConfirmationViewModel(IAppointmentController appointmentController)
            : base(typeof(VirtualVisitPatientInvitationConfirmationViewModel).Name)
        {
            _appointmentController = appointmentController;

            YesCommand = new DelegateCommand(YesCommandExecute);
            NoCommand = new DelegateCommand(NoCommandExecute);

            EventManager.Subscribe<ApplicationInactiveEvent>(e => NoCommandExecute());
            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                if(e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.VirtualVisitPatientInvitationConfirmation)
                {
                    // The appointment id is taken from the event's Guid payload.
                    _appointmentUniqueId = (e as ShowShellRibbonMenuSmartPopupEventWithData<Guid>).AdditionalData;

                    var appointment = _appointmentController.GetAppointment(_appointmentUniqueId);

                    if(appointment.Patient != null)
                    {
                        // The name is the first name and the last name joined by one space.
                        // ConfirmationText is re-raised only when the appointment has a patient.
                        _patientFullName = appointment.Patient.FirstName + " " + appointment.Patient.LastName;
                        RaisePropertyChanged(() => ConfirmationText);
                    }
                }
            });
        }

        public string ConfirmationText
        {
            // Rebuilt on every read by putting the stored name into the localized format string.
            get => String.Format(Resources.VirtualVisitPatientInvitationConfirmationViewModel.ConfirmationText, _patientFullName);
        }

        public DelegateCommand YesCommand { get; private set; }

        public DelegateCommand NoCommand { get; private set; }

        private void YesCommandExecute()
        {
            _appointmentController.ResendVirtualVisitPatientInvitation(_appointmentUniqueId);

            ClosePopup();
        }

        private void NoCommandExecute()
        {
            ClosePopup();
        }

        /// <summary>
        /// Publishes a hide request for this popup type. The stored id and name are left as they
        /// are.
        /// </summary>
        private void ClosePopup()
        {
            ShowShellRibbonMenuSmartPopupEvent showShellRibbonMenuSmartPopupEvent =
                new ShowShellRibbonMenuSmartPopupEvent
                {
                    Show = false,
                    SmartPopupType = ShellRibbonMenuSmartPopupType.VirtualVisitPatientInvitationConfirmation
                };

            EventManager.Publish(showShellRibbonMenuSmartPopupEvent);
        }
    }
}
