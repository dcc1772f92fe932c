/*
 * Refill state with two values: WithRefills 0 and NoRefillsLeft 1.
 */
namespace Pharmacy.DataContract.Prescription.Enum
{
    public enum PrescriptionRefillsState
    {
        WithRefills,
        NoRefillsLeft
    }
}
