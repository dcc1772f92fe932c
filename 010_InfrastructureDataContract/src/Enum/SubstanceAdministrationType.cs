/*
 * AuthorizationCodes and RxReasons take the implicit values 0 and 1, so the explicit 2 and 3
 * continue the sequence without a gap.
 */
using Infrastructure.DataContract.Attributes;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Infrastructure.DataContract.Resources.Enum.SubstanceAdministrationType))]
    public enum SubstanceAdministrationType
    {
        AuthorizationCodes,
        RxReasons,

        AutoSelectAuthorizationCode = 2,
        All = 3
    }    
}
