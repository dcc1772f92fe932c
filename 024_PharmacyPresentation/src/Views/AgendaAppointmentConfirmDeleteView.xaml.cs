/*
 * Shows a confirmation popup for deleting an agenda appointment. It reuses the layout and focus
 * handling of ConfirmationPopupView and binds to whatever view model ViewModelCreator resolves for
 * the interface.
 */
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel.Interface;

namespace Pharmacy.Presentation.Views
{
   public class AgendaAppointmentConfirmDeleteView : ConfirmationPopupView
   {
      public AgendaAppointmentConfirmDeleteView()
      {
         // This assignment runs after the base constructor has cleared DataContext, so the
         // inherited popup layout binds to this resolved view model.
         DataContext = ViewModelCreator.TryCreateByInterface<IAgendaAppointmentConfirmDeleteViewModel>();
      }
   }
}
