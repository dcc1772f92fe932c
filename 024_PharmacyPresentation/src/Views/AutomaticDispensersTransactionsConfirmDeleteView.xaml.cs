/*
 * Confirmation popup for deleting automatic dispenser transactions; ConfirmationPopupView supplies
 * the layout and focus behaviour, and the view model is resolved through its interface.
 */
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel.Interface;

namespace Pharmacy.Presentation.Views
{
   public class AutomaticDispensersTransactionsConfirmDeleteView : ConfirmationPopupView
   {
      public AutomaticDispensersTransactionsConfirmDeleteView()
      {
         // Runs after the base constructor nulls DataContext, so the popup binds to this view
         // model rather than one inherited from its parent element.
         DataContext = ViewModelCreator.TryCreateByInterface<IAutomaticDispensersTransactionsConfirmDeleteViewModel>();
      }
   }
}
