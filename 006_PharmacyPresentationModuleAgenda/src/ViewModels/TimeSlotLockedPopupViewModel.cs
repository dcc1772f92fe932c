using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Module.Agenda.ViewModels.Interfaces;

namespace Pharmacy.Presentation.Module.Agenda.ViewModels
{
    /// <summary>
    /// Popup shown when the time slot of an appointment is locked by another session; Close hides
    /// it on the agenda.
    /// </summary>
    public class TimeSlotLockedPopupViewModel : ContainerViewModel
    {
        public TimeSlotLockedPopupViewModel()
            : base(typeof(TimeSlotLockedPopupViewModel).Name)
        {
            CloseCommand = new DelegateCommand(CloseCommandExecute);
        }

        public IAgendaViewModel AgendaViewModel { get; set; }

        public DelegateCommand CloseCommand { get; private set; }

        private void CloseCommandExecute()
        {
            AgendaViewModel.IsTimeSlotLockedPopupVisible = false;
        }
    }
}
