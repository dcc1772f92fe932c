/*
 * Update reason for clinical problems; Undefined, value 0, is the default.
 */
namespace Pharmacy.DataContract.Patient
{
    public enum ClinicalProblemsUpdateReason
    {
        Undefined = 0,
        ChgData = 1,
        FixData = 2,
        NewData = 3
    }
}
