using Pharmacy.Presentation.ViewModel.Interface;

namespace Pharmacy.Presentation.Module.Prescription.Interface
{
    /// <summary>
    /// Patient search that chooses the patient the prescriptions are moved to.
    /// </summary>
    public interface IMoveRxSearchPatientViewModel : ISearchPatientViewModel
    {
    }
}
