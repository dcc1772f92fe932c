/*
 * Confirmation popup for deleting messages, built on ConfirmationPopupView with a view model
 * resolved through its interface.
 */
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel.Interface;

namespace Pharmacy.Presentation.Views
{
   public class ConfirmDeleteMessagesView : ConfirmationPopupView
   {
      public ConfirmDeleteMessagesView()
      {
         // Assigned after the base constructor has set DataContext to null, so this view model
         // replaces that cleared value.
         DataContext = ViewModelCreator.TryCreateByInterface<IConfirmDeleteMessagesViewModel>();
      }
   }
}
