/*
 * Converts a float to an int, flooring it when the conversion source is Imperial or derived from
 * Imperial and taking the ceiling for every other source; 2.3 gives 2 or 3.
 */
using System;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.Common.Helpers
{
    public class FloatRoundHelper
    {
        public static int RoundAccordingToConversionSource(float value,
            ConversionSources source)
        {
            switch (source)
            {
                case ConversionSources.Imperial:
                case ConversionSources.MetricFromImperial:
                case ConversionSources.AutoFromImperial:
                    return (int)Math.Floor(value);
                default:
                    return (int)Math.Ceiling(value);
            }
        }
    }
}
