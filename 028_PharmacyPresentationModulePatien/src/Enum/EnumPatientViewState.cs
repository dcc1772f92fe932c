/*
 * View modes for a patient screen. None is the default, with value zero.
 */
namespace Pharmacy.Presentation.Module.Patient.Enum
{
    public enum EnumPatientViewState
    {
        None,
        Read,
        Add,
        CopyFrom,
        Update,
    }
}
