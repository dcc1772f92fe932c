namespace Pharmacy.Presentation.Module.ProfessionalService.Interface
{
    using Pharmacy.Presentation.ViewModel;
    using Pharmacy.Presentation.ViewModel.Interface;

    /// <summary>
    /// The pop-out view for the Rx-Vigilance UI
    /// </summary>
    interface IRxVigilancePoppedOutView
    {
        /// <summary>
        /// Show a new Rx-Vigilance window using the given view-model to drive it
        /// </summary>
        /// <param name="vm">view-model to drive the view</param>
        void Show(IRxVigilanceViewModel vm);
    }
} 
