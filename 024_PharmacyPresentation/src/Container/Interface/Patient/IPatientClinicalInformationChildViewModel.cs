/*
 * Marks a child view model that holds a settable reference to its patient clinical information
 * view model.
 */
namespace Pharmacy.Presentation.Container.Interface.Patient
{
    public interface IPatientClinicalInformationChildViewModel
    {
        IPatientClinicalInformationViewModel PatientClinicalInformationViewModel { get; set; }
    }
}
