/*
 * Months in calendar order with January at 0, so a month number is the value plus one. The
 * EnumResource attribute ties the enum to the AbbreviationMonth resource class.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.Common.Resources;

namespace Infrastructure.Common.Enums
{
    [EnumResource(typeof (Resources.AbbreviationMonth))]
    public enum AbbreviationMonth
    {
        January,
        February,
        March,
        April,
        May,
        June,
        July,
        August,
        September,
        October,
        November,
        December
    }
}
