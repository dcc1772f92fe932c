/*
 * Prescription operations with explicit short codes 0 to 6, including four distinct delete kinds.
 */
namespace Pharmacy.DataContract.Prescription.Enum
{
    public enum PrescriptionOperation : short
    {
        Create = 0,
        Update = 1,
        Refill = 2,
        DeletePrescription = 3,
        DeletePrescriptionService = 4,
        DeleteTransferOut = 5,
        DeleteTransferIn = 6
    }
}
