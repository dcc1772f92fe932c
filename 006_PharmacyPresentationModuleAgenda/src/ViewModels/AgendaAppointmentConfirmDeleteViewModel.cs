using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Enum;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Interface;

namespace Pharmacy.Presentation.Module.Agenda.ViewModels
{
    /// <summary>
    /// Asks before the selected appointments are deleted; Yes closes the popup and publishes the confirmation that
    /// the agenda acts on.
    /// </summary>
    public class AgendaAppointmentConfirmDeleteViewModel : ConfirmationPopupViewModel, IAgendaAppointmentConfirmDeleteViewModel
    {
        protected override void ExecuteYes()
        {
            RaiseClosingEvent();
            EventManager.Publish(new PublishConfirmationEvent { Type = ConfirmationType.DeleteAgendaAppointment });
        }

        protected override void RaiseClosingEvent()
        {
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent { Show = false, SmartPopupType = ShellRibbonMenuSmartPopupType.AgendaAppointmentConfirmDelete });
        }

        public override string Title => Resources.AgendaAppointmentConfirmDeleteViewModel.Title;

        public override string Content => Resources.AgendaAppointmentConfirmDeleteViewModel.Content;
    }
}
