/*
 * Confirmation popup for removing a patient link, built on ConfirmationPopupView with an
 * interface-resolved view model.
 */
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel.Interface;

namespace Pharmacy.Presentation.Views
{
   public class ConfirmRemovePatientLinkView : ConfirmationPopupView
   {
      public ConfirmRemovePatientLinkView()
      {
         // Replaces the null DataContext left by the base constructor.
         DataContext = ViewModelCreator.TryCreateByInterface<IConfirmRemovePatientLinkViewModel>();
      }
   }
}
