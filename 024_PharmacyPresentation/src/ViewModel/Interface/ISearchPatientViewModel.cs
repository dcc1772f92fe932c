using Pharmacy.Presentation.Composite.Interface;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// The search patient view model, as its callers see it.
    /// </summary>
    public interface ISearchPatientViewModel : IComposite
    {
    }
}
