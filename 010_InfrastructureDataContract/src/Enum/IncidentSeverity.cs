/*
 * Severity levels numbered implicitly 0 to 4: Undefined first, then Critical, Major, Minor and
 * Other.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(global::Infrastructure.DataContract.Resources.Enum.IncidentSeverity))]
    public enum IncidentSeverity
    {
        Undefined,
        Critical,
        Major,
        Minor,
        Other
    }
}
