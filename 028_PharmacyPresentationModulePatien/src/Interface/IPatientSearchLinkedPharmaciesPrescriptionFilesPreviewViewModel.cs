/*
 * Declares a preview view model that fetches prescription files for an Rx number and a target id,
 * and links back to its linked pharmacies parent.
 */
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Module.Patient.Interface;
namespace Pharmacy.Presentation.Module.Patient.Interface
{
    public interface IPatientSearchLinkedPharmaciesPrescriptionFilesPreviewViewModel : IContainerViewModel
    {
        IPatientSearchLinkedPharmaciesViewModel ParentViewModel { get; set; }
        void GetPrescriptionFiles(long rxNumber, string targetId);
    }
}
