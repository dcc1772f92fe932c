/*
 * Two search modes for profit updates: Negative 0 and OneHundredPercent 1.
 */
namespace Pharmacy.DataContract.Prescription.Enum
{
    public enum UpdateProfitsSearchMode : short
    {
        Negative,
        OneHundredPercent
    }
}
