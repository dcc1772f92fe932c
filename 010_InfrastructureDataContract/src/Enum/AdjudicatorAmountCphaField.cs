/*
 * A byte-backed field choice with NotApplicable at 0 and the D66 through D72 fields at 1–5. No
 * member is named for D69 or D71.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.AdjudicatorAmountCphaField))]
    public enum AdjudicatorAmountCphaField : byte
    {
        NotApplicable = 0,
        D66DrugCost = 1,
        D67CostUpcharge = 2,
        D68ProfessionalFee = 3,
        D70CompoundingCharge = 4,
        D72SpecialServiceFee = 5
    }
}
