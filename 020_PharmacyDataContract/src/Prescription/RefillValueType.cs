/*
 * Refill value kinds with explicit codes; NotPresent, at 0, is the default.
 */
namespace Pharmacy.DataContract.Prescription
{
    public enum RefillValueType
    {
        NotPresent = 0,
        Unknown = 1,
        PositiveInfiniteValue = 2,
        Present = 3
    }
}
