/*
 * Information requested with a secondary PHN; Patient, value 0, is the default.
 */
namespace Pharmacy.DataContract.DIS
{
    public enum SecondaryPhnRequestedInformation
    {
        Patient = 0,
        Rx = 1
    }
}
