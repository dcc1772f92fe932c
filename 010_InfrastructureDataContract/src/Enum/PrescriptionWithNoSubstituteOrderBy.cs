/*
 * Report order by patient (0, the default) or by prescriber (1).
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(PrescriptionWithNoSubstituteOrderByRes))]
    public enum PrescriptionWithNoSubstituteOrderBy
    {
        Patient = 0,
        Prescriber = 1
    }
}
