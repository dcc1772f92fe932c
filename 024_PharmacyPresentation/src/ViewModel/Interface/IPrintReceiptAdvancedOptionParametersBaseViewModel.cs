using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// The print receipt advanced option parameters base view model, as its callers see it.
    /// </summary>
    public interface IPrintReceiptAdvancedOptionParametersBaseViewModel : IContainerViewModel
    {
    }
}
