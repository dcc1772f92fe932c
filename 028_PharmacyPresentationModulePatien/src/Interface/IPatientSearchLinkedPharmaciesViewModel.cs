/*
 * Declares the linked pharmacies search view model, with a settable flag that shows or hides the
 * prescription files preview.
 */
using Pharmacy.Presentation.Container.Interface;
namespace Pharmacy.Presentation.Module.Patient.Interface
{
    public interface IPatientSearchLinkedPharmaciesViewModel : IContainerViewModel
    {
        bool IsPrescriptionFilesPreviewVisible { get; set; }
    }
}
