/*
 * Nursing state; Undefined, value 0, is the default.
 */
namespace Pharmacy.DataContract.Patient
{
    public enum NursingType
    {
        Undefined = 0,
        ExclusiveBreastfeeding = 1,
        MixedBreastfeeding = 2,
        No = 3
    }
}
