using System;

namespace Infrastructure.DataContract.Enum
{
    public static class EnumNextExtensions
    {
        /// <summary>
        /// The member declared after this one, in the order of Enum.GetValues; the last gives the first.
        /// </summary>
        public static T Next<T>(this T value) where T : struct, System.Enum
        {
            var values = (T[])System.Enum.GetValues(typeof(T));
            var index = Array.IndexOf(values, value);
            return values[(index + 1) % values.Length];
        }
    }
}
