using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// The compliance pack printing parameters view model, as its callers see it.
    /// </summary>
    public interface ICompliancePackPrintingParametersViewModel : IContainerViewModel
    {
    }
}
