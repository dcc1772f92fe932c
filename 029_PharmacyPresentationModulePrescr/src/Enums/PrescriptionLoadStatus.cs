/*
 * Tracks the stage a prescription load is in, from None to Completed.
 */
namespace Pharmacy.Presentation.Module.Prescription.Enums
{
    public enum PrescriptionLoadStatus
    {
        None,
        Loading,
        Refreshing,
        Completed
    }
}
