/*
 * Provides a TypeConverter that maps objects both ways between TSource and TDestination.
 * ConvertFrom and ConvertTo both route through DoConvert, which tests the runtime type, asks the
 * subclass for a target instance, then calls the matching Copy overload to fill it. When neither
 * type matches, the call falls through to the base TypeConverter. Static helpers clone ICloneable
 * values, arrays and Guid lists for use inside Copy implementations.
 */
#region Using
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Globalization;
using Infrastructure.DataContract;
#endregion

namespace Infrastructure.Common.Converter
{
    public abstract class PharmacyConverterBaseWithoutEmptyCtor<TSource, TDestination> : TypeConverter where TSource : class where TDestination : class
    {        

        #region Abstract       

        /// <summary>
        /// Copy values from source to destination
        /// </summary>
        /// <param name="source"></param>
        /// <param name="destination"></param>
        public abstract void Copy(CultureInfo culture, TSource source, TDestination destination);

        /// <summary>
        /// Copy values from source to destination
        /// </summary>
        /// <param name="source"></param>
        /// <param name="destination"></param>
        public abstract void Copy(CultureInfo culture, TDestination source, TSource destination);

        /// <summary>
        /// This receives the source object before Copy runs, so subclasses without a parameterless
        /// constructor can build the destination from source values.
        /// </summary>
        protected abstract TDestination CreateDestinationInstance(TSource source);

        protected abstract TSource CreateSourceInstance(TDestination destination);

        #endregion

        #region "Type from and to methods

        /// <summary>
        /// Can compute converion
        /// </summary>
        /// <param name="sourceType"></param> 
        /// <returns></returns> 
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Either generic type, or any subtype of one, is accepted because DoConvert handles
            // both directions.
            if (typeof(TSource).IsAssignableFrom(sourceType))
                return true;

            if (typeof(TDestination).IsAssignableFrom(sourceType))
                return true;

            return base.CanConvertFrom(context, sourceType);
        }

        private object DoConvert(CultureInfo culture, object value)
        {
            // TSource is tested first, so an object that is both a TSource and a TDestination is
            // always converted toward TDestination.
            if (value is TSource)
            {
                TDestination destination = CreateDestinationInstance(value as TSource);
                Copy(culture, value as TSource, destination);
                return destination;
            }

            if (value is TDestination)
            {
                TSource source = CreateSourceInstance(value as TDestination);
                Copy(culture, value as TDestination, source);
                return source;
            }
            // Null tells both callers to defer to the base TypeConverter.
            return null;
        }

        /// <summary>
        /// Convert from source to destination
        /// </summary>
        /// <param name="destinationType"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object result = DoConvert(culture, value);
            if (result != null)
                return result;

            // The base TypeConverter.ConvertFrom throws NotSupportedException for values it cannot
            // convert, including null.
            return base.ConvertFrom(context, culture, value);
        }

        /// <summary>
        /// Convert to source pr destination
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        /// <param name="destinationType"></param>
        /// <returns></returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // A null input returns null here rather than reaching the base converter.
            if (value == null)
                return null;

            object result = DoConvert(culture, value);
            if (result != null)
                return result;

            // destinationType is used only here; DoConvert picks the direction from the value's
            // runtime type alone.
            return base.ConvertTo(context, culture, value, destinationType);
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Clone a cloneable
        /// </summary>
        /// <param name="input">thing to clone</param>
        /// <returns></returns>
        protected static T Clone<T>(T input) where T : class, ICloneable
        {
            if (input != null)
            {
                // The as cast yields null if Clone returns an object that is not a T.
                return input.Clone() as T;
            }

            return default(T);
        }


        protected static T[] CloneArray<T>(T[] inputArray) where T : class, ICloneable
        {
            if (inputArray == null)
                return null;

            List<T> resultList = new List<T>();
            // Null elements stay null at the same index, so the result has the same length and
            // order as the input.
            resultList.AddRange(inputArray.Select(c =>
            {
                if (c != null)
                {
                    return c.Clone() as T;
                }

                return default(T);
            }));
            return resultList.ToArray();
        }

        protected static List<Guid> CloneGuidList(List<Guid> inputArray)
        {
            if (inputArray == null)
                return null;

            List<Guid> resultList = new List<Guid>();
            // Guid is a value type, so copying the elements gives a list that is independent of
            // the input.
            resultList.AddRange(inputArray.Select(c => c));
            return resultList;
        }
        #endregion
    }
}
