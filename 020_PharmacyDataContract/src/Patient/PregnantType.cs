/*
 * Pregnancy answer; Undefined 0 is distinct from No 2.
 */
namespace Pharmacy.DataContract.Patient
{
    public enum PregnantType
    {
        Undefined = 0,
        Yes = 1,
        No = 2
    }
}
