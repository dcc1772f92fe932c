/*
 * Chart layouts numbered from 1, so the default value 0 matches no named member.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.MarChartFormat))]
    public enum MarChartFormat
    {
        Portrait = 1,
        Landscape = 2,
        LandscapeCondensed = 3,
        FullNoteLateOnlyMar13d5 = 4
    }
}
