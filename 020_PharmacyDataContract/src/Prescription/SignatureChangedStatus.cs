/*
 * Signature change states; None, at 0, is the default.
 */
namespace Pharmacy.DataContract.Prescription
{
    public enum SignatureChangedStatus
    {
        None = 0,
        Created = 1,
        Modified = 2,
        Deleted = 3
    }
}
