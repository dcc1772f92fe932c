/*
 * Specializes the two-way converter base for types with public parameterless constructors, so each
 * direction starts from a fresh default instance and leaves all value copying to the Copy
 * overrides. It also offers null-preserving conversions between float? and decimal? for
 * subclasses.
 */
#region Using
using System;
#endregion

namespace Infrastructure.Common.Converter
{
    public abstract class PharmacyConverterBase<TSource, TDestination> : PharmacyConverterBaseWithoutEmptyCtor<TSource, TDestination>
        where TSource : class, new()
        where TDestination : class, new()
    {

        #region Abstract
        protected override TDestination CreateDestinationInstance(TSource source)
        {
            
            return new TDestination();
        }

        protected override TSource CreateSourceInstance(TDestination destination)
        {
            return new TSource();
        }
        #endregion

        #region Ease converting
  


        protected static decimal? ConvertFromNullableSingleToNullableDecimal(float? singleValue)
        {
            if (singleValue == null)
                return null;

            // The decimal(float) constructor throws OverflowException for NaN, infinity or values
            // beyond the decimal range.
            return new decimal(singleValue.Value);
        }

        protected static float? ConvertFormNullableDecimalToNullableSingle(decimal? decimalValue)
        {
            if (decimalValue == null)
                return null;

            return (float)decimalValue.Value;
        }
        #endregion
    }
}
