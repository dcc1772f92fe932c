/*
 * Two kinds of profit error labelled through ProfitErrorsTypeRes; Negative is the zero default.
 */
using Infrastructure.DataContract.Attributes;
using ProfitErrorsTypeRes = Infrastructure.DataContract.Resources.Enum.ProfitErrorsType;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(ProfitErrorsTypeRes))]
    public enum ProfitErrorsType
    {
        Negative = 0,
        OneHundredPercent = 1
    }
}
