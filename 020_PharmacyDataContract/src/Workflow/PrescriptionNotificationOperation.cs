/*
 * Prescription notification operations; NotSpecified is 0, the default.
 */
namespace Pharmacy.DataContract.Workflow
{
    public enum PrescriptionNotificationOperation
    {
        NotSpecified = 0,
        SelectionChange,
        UpdateDisStatus,
        DeletePrescription
    }
}
