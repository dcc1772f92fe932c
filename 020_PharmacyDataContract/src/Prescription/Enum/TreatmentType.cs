/*
 * Treatment kinds as short values; Undefined, at 0, is the default.
 */
namespace Pharmacy.DataContract.Prescription.Enum
{
    public enum TreatmentType : short
    {
        Undefined,
        OneTime,
        ShortTermAcute,
        ContinuousChronic,
        AsNeeded
    }
}
