/*
 * Refusal reasons as explicit short codes, with None at 0 as the default.
 */
namespace Pharmacy.DataContract.Prescription.Enum
{
    public enum RxRefusalReason : short
    {
        None = 0,
        OrderStopped = 1,
        StaleDatedOrder = 2,
        IncompleteData = 3,
        ProductUnavailable = 4,
        EthicalReligious = 5,
        UnableToProvideCare = 6
    }

}
