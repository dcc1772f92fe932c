/*
 * Monograph kinds: Patient is 0 and Product is 1.
 */
namespace Pharmacy.DataContract.Vigilance.Enum
{
    public enum MonographType
    {
        Patient,
        Product
    }
}
