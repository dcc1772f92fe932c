using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.Module.Prescription.Interface
{
    /// <summary>
    /// Medication administration record (MAR) print parameters form.
    /// </summary>
    public interface IPrescriptionMedicationAdministrationRecordParametersViewModel : IContainerViewModel
    {
    }
}
