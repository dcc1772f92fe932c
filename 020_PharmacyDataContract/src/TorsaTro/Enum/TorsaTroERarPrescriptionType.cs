/*
 * Marks a prescription as Request 0 or Answer 1, stored as a short.
 */
namespace Pharmacy.DataContract.TorsaTro.Enum
{
    public enum TorsaTroERarPrescriptionType : short
    {
        Request = 0,
        Answer
    }
}
