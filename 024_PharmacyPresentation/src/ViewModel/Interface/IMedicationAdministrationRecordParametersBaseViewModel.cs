using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// The medication administration record parameters base view model, as its callers see it.
    /// </summary>
    public interface IMedicationAdministrationRecordParametersBaseViewModel : IContainerViewModel
    {
    }
}
