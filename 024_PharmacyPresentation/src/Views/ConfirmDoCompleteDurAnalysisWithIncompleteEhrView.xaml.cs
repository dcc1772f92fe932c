/*
 * Confirmation popup asking whether to run a complete DUR analysis while the EHR is incomplete;
 * the base view supplies the layout and the view model is resolved by interface.
 */
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel.Interface;

namespace Pharmacy.Presentation.Views
{
   public class ConfirmDoCompleteDurAnalysisWithIncompleteEhrView : ConfirmationPopupView
   {
      public ConfirmDoCompleteDurAnalysisWithIncompleteEhrView()
      {
         // Runs after the base constructor clears DataContext, so the shared popup layout binds to
         // this view model.
         DataContext = ViewModelCreator.TryCreateByInterface<IConfirmDoCompleteDurAnalysisWithIncompleteEhrViewModel>();
      }
   }
}
