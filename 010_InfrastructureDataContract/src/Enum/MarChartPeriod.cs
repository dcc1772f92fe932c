/*
 * Period a chart covers: Days 0, Weeks 1 or Stock 2; Days is the default.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.MarChartPeriod))]
    public enum MarChartPeriod
    {
        Days = 0,
        Weeks = 1,

        Stock = 2
    }
}
