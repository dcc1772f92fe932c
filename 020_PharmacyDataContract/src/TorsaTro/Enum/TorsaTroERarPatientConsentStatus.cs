/*
 * Consent states as short values; Unknown, at 0, is the default.
 */
namespace Pharmacy.DataContract.TorsaTro.Enum
{
    public enum TorsaTroERarPatientConsentStatus : short
    {
        Unknown,
        Accepted,
        Refused
    }
}
