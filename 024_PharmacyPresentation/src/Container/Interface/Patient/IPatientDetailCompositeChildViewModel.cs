/*
 * Gives patient-detail child view models a settable link to their composite parent.
 */
namespace Pharmacy.Presentation.Container.Interface.Patient
{
    public interface IPatientDetailCompositeChildViewModel
    {
        IPatientDetailCompositeViewModel            PatientComposite                   { get; set; }
    }
}
