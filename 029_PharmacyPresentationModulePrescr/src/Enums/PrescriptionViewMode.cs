/*
 * Selects between a normal prescription view and two Dis view modes.
 */
namespace Pharmacy.Presentation.Module.Prescription.Enums
{
    public enum PrescriptionViewMode
    {
        Normal,
        DisActive,
        DisDetail
    }
}
