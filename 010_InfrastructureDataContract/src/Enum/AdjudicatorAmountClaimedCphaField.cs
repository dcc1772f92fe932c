/*
 * Byte-backed. D72SpecialServiceFee is 1 here but 5 in AdjudicatorAmountCphaField, so casting
 * between the two enums changes the member.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.AdjudicatorAmountClaimedCphaField))]
    public enum AdjudicatorAmountClaimedCphaField : byte
    {
        NotApplicable = 0,
        D72SpecialServiceFee = 1,
    }
}
