/*
 * Four request kinds, numbered 0 to 3; three are refill requests and one is an unsubscribe.
 */
namespace Pharmacy.DataContract.TorsaTro.Enum
{
    public enum TorsaTroRequestType
    {
        TorsaTroPrescriptionRefillRequest,
        TorsaTroPatientUnsubscribe,
        IvrPrescriptionRefillRequest,
        PublicPrescriptionRefillRequest
    }
}
