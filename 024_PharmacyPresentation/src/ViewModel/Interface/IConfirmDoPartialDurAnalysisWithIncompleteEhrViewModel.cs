
namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// The confirm do partial dur analysis with incomplete ehr view model, as its callers see it.
    /// </summary>
    public interface IConfirmDoPartialDurAnalysisWithIncompleteEhrViewModel : IConfirmationPopupViewModel
    {
    }
}
