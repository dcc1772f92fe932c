/*
 * Prescription actions with explicit short codes 0 to 7, so reordering members leaves stored
 * values unchanged.
 */
namespace Pharmacy.DataContract.Prescription.Enum
{
    public enum PrescriptionAction : short
    {
        None = 0,
        Suspend = 1,
        Resume = 2,
        Abort = 3,
        UndoAbort = 4,
        /// <summary>
        /// Le transfèrement est sortant
        /// </summary>
        Transfer = 5,
        Revoke = 6,
        UndoRevoke = 7
    }
}
