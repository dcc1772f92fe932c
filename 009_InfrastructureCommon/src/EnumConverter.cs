using System;

namespace Infrastructure.Common
{
    public static class EnumConverter
    {
        /// <summary>
        /// Converts a string value to an enumerated type
        /// </summary>
        /// <typeparam name="TEnum">The enum type to which the value will be converted</typeparam>
        /// <param name="value">The string value to be converted</param>
        /// <returns>The enumerated type</returns>
        public static TEnum ConvertBack<TEnum>(string value) where TEnum : struct
        {
            if (!typeof(TEnum).IsEnum) throw new ArgumentException("TEnum must be an enumerated type");

            Enum.TryParse(value, out TEnum enumType);
            return enumType;
        }

        /// <summary>
        /// Converts a string value to an enumerated type that it returns as a Nullable type
        /// </summary>
        /// <typeparam name="TEnum">The enum type to which the value will be converted</typeparam>
        /// <param name="value">The string value to be converted</param>
        /// <returns>The enumerated type as a Nullable value is doesn't exist null will be returned</returns>
        public static TEnum? ConvertBackNullable<TEnum>(string value) where TEnum : struct
        {
            if (!typeof(TEnum).IsEnum) throw new ArgumentException("TEnum must be an enumerated type");

            if (Enum.TryParse(value, out TEnum enumType) &&
                    Enum.IsDefined(typeof(TEnum), enumType))
            {
                return enumType;
            }
            return null;
        }
    }
}
