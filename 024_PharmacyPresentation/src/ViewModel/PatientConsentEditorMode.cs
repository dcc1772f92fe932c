/*
 * Whether the patient consent editor adds a consent (0) or updates one (1).
 */
namespace Pharmacy.Presentation.ViewModel
{
    public enum PatientConsentEditorMode
    {
        Add = 0,
        Update = 1
    }
}
