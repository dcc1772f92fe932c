/*
 * Signature states; Unknown is explicitly 2, which is its implicit position anyway.
 */
namespace Pharmacy.DataContract.Prescription.Enum
{
    public enum SignatureState
    {
        Active,
        Deleted,
        Unknown = 2
    }
}
