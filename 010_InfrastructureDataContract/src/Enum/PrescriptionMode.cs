/*
 * Prescription edit mode; Creation is 0, the default.
 */
namespace Infrastructure.DataContract.Enum
{
    public enum PrescriptionMode
    {
        Creation,
        Update,
        Refill,
        Delete
    }
}
