/*
 * Confirmation popup for the reception of automatic dispenser transactions, built on
 * ConfirmationPopupView with a view model resolved by interface.
 */
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel.Interface;

namespace Pharmacy.Presentation.Views
{
	public class AutomaticDispensersTransactionsConfirmReceptionView : ConfirmationPopupView
   {
      public AutomaticDispensersTransactionsConfirmReceptionView()
      {
         // Resolving by interface leaves the concrete view model to ViewModelCreator, so this view
         // only fixes which contract the popup binds to.
         DataContext = ViewModelCreator.TryCreateByInterface<IAutomaticDispensersTransactionsConfirmReceptionViewModel>();
      }
   }
}
