/*
 * Converts a weight to pounds by delegating to KilogramConverter.ConvertToPounds.
 */
using Infrastructure.Common.Converter;

namespace Pharmacy.Presentation.Converter
{
    public class WeightConverter
    {
        public static decimal WeightInPounds(decimal weight)
        {
            return KilogramConverter.ConvertToPounds(weight);
        }
    }
}
