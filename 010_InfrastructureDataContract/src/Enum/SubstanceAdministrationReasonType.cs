/*
 * Kinds of substance administration reason with resource text; values run 0 to 4, and Renew = 0 is
 * the default.
 */
using Infrastructure.DataContract.Attributes;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof (Infrastructure.DataContract.Resources.Enum.SubstanceAdministrationReasonType))]
    public enum SubstanceAdministrationReasonType
    {
        Renew = 0,
        Adjust = 1,
        TherapeuticSubstitution = 2,
        NoDiagnosticRequired = 3,
        MinorAilment = 4
    }
}
