
namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// The print receipt advanced option parameters view model, as its callers see it.
    /// </summary>
    public interface IPrintReceiptAdvancedOptionParametersViewModel : IPrintReceiptAdvancedOptionParametersBaseViewModel
    {
    }
}
