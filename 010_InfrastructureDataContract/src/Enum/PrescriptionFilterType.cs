/*
 * Prescription filter; numbers are 0 and 2, so 1 matches no member.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.PrescriptionFilterType))]
    public enum PrescriptionFilterType
    {
        ClinicalRelevant = 0,
        All = 2
    }
}
