/*
 * Transfer-in handling with explicit short codes; None, at 0, is the default.
 */
namespace Pharmacy.DataContract.Prescription.Enum
{
    public enum TransferInType : short
    {
        None = 0,
        AddToExistingRx = 1,
        CreateNewRx = 2
    }
}
