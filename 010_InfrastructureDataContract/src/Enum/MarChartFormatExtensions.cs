/*
 * Maps a MAR chart format to its print orientation. FullNoteLateOnlyMar13d5 prints landscape, and
 * any unlisted format throws rather than falling back to a default.
 */
using System;

namespace Infrastructure.DataContract.Enum
{
    public static class MarChartFormatExtensions
    {
        public static PrintingOrientation GetOrientation(this MarChartFormat marChartFormat)
        {
            switch (marChartFormat)
            {
                case MarChartFormat.Portrait:
                    return PrintingOrientation.Portrait;
                case MarChartFormat.Landscape:
                case MarChartFormat.FullNoteLateOnlyMar13d5:
                    return PrintingOrientation.Landscape;
                default:
                    throw new Exception("Invalid marChartFormat item");
            }
        }
    }
}
