/*
 * A byte-backed two-value choice, tied to its resource class: NotApplicable at 0 and
 * D64SpecialAuthorizationCode at 1.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.AdjudicatorInstitutionCphaField))]
    public enum AdjudicatorInstitutionCphaField : byte
    {
        NotApplicable = 0,
        D64SpecialAuthorizationCode = 1
    }
}
