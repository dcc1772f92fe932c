/*
 * Five operations, AddPrescription 0 through DeleteRequest 4.
 */
namespace Pharmacy.DataContract.TorsaTro.Enum
{
    public enum TorsaTroOperation
    {
        AddPrescription,
        UpdatePrescription,
        DeletePrescription,
        RefillPrescription,
        DeleteRequest
    }
}
