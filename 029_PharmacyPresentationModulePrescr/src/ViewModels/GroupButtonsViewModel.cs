using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    /// <summary>
    /// Tool bar of the group view (cancel and execute buttons); it follows the active view as every
    /// tool bar does.
    /// </summary>
    public class GroupButtonsViewModel : ToolBarViewModel
    {
    }
}
