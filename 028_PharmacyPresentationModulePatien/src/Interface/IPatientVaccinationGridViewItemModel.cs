using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;

namespace Pharmacy.Presentation.Module.Patient.Interface
{
    /// <summary>
    /// Grid row for one vaccination of the patient.
    /// </summary>
    public interface IPatientVaccinationGridViewItemModel : IGridViewItemModel<VaccinationDataContract>
    {
    }
}
