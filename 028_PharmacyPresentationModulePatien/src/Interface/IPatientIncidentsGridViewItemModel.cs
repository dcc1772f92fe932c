using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;

namespace Pharmacy.Presentation.Module.Patient.Interface
{
    /// <summary>
    /// Grid row for one patient incident.
    /// </summary>
    public interface IPatientIncidentsGridViewItemModel : IGridViewItemModel<PatientIncidentDataContract>
    {
    }
}
