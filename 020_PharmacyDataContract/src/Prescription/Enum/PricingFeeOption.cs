/*
 * Two pricing fee options: None, at 0 and the default, and Round.
 */
namespace Pharmacy.DataContract.Prescription.Enum
{
    public enum PricingFeeOption
    {
        None,
        Round
    }
}
