
namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// The confirm do complete dur analysis with incomplete ehr view model, as its callers see it.
    /// </summary>
    public interface IConfirmDoCompleteDurAnalysisWithIncompleteEhrViewModel : IConfirmationPopupViewModel
    {
    }
}
