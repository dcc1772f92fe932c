/*
 * Confirmation popup for deleting a care plan note, using the shared ConfirmationPopupView layout
 * with an interface-resolved view model.
 */
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel.Interface;

namespace Pharmacy.Presentation.Views
{
   public class CarePlanNoteConfirmDeleteView : ConfirmationPopupView
   {
      public CarePlanNoteConfirmDeleteView()
      {
         // The view model is set in code because this class has no markup of its own and shows the
         // base view's content.
         DataContext = ViewModelCreator.TryCreateByInterface<ICarePlanNoteConfirmDeleteViewModel>();
      }
   }
}
