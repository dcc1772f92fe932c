/*
 * Four calculation modes, valued 0 to 3 in declaration order, localized through the attached
 * resource type.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.CDM.Enum;

namespace Infrastructure.DataContract.CDM.Enum
{
    [EnumResource(typeof(MinMaxCalculationTypeRes))]
    public enum MinMaxCalculationType
    {
        Static,
        Dynamic,
        NoOrderSuggestion,
        OrderJustInTime,
    }
}
