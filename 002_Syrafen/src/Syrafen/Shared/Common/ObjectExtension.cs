/*
 * Converts loosely typed values, such as database fields, posted form data and deserialized JSON,
 * into strings, numbers, dates, booleans, byte arrays, GUIDs and enums. Every As* method runs the
 * same steps in the same order. An optional validator is given the raw value and validated first.
 * Null and DBNull give the default, or null for the nullable forms, and so do the strings "",
 * "null" and "undefined". Other strings are parsed through StringExtension.ToDecimal, so "1.5",
 * "1,5" and "$1,500.00" all parse, and any other type goes to System.Convert. ToISO,
 * RemoveDateKind and RemoveMilliseconds give culture-free text and normalized dates.
 */
using System;
using System.Globalization;
using Syrafen.Shared.Common.Validators;

namespace Syrafen.Shared.Common
{
    public static class ObjectExtension
    {
        /// <summary>
        /// DBNull counts as null here, so a database field and a plain null take the same path in
        /// every As* method. Because this is a static extension method, it can be called on a null
        /// reference without throwing.
        /// </summary>
        public static bool IsNull(this object value)
        {
            return ( value == null || value is DBNull );
        }
        /// <summary>
        /// This overload returns object rather than bool, and it hands back the original instance
        /// unchanged when it is not null or DBNull.
        /// </summary>
        public static object IsNull(this object value, object defaultValue)
        {
            return ( value.IsNull() ? defaultValue : value );
        }
        /// <summary>
        /// The validator sees the raw value before any null handling, so it also receives DBNull
        /// and null. Null and DBNull give string.Empty. Convert.ToString formats numbers and dates
        /// with the current culture.
        /// </summary>
        public static string AsString(this object value, StringValidator validator = null)
        {
            //use validator
            if ( validator != null )
            {
                // The validator holds the value as state, so Value must be set before Validate is
                // called on each use.
                validator.Value = value;
                validator.Validate();
            }

            if ( value.IsNull() )
                return string.Empty;

            return Convert.ToString(value);
        }

        /// <summary>
        /// Unlike AsString, this returns null for null, DBNull, "", "null" and "undefined". A
        /// whitespace-only string such as " " is not in that list and is returned as it is.
        /// </summary>
        public static string AsNullableString(this object value, StringValidator validator = null)
        {
            // use validator
            if ( validator != null )
            {
                validator.Value = value;
                validator.Validate();
            }

            // return null if
            // - value is null
            // - value is an empty string
            // - value is the string "null" : can happen among PostBack or when deserializing JSON
            if ( value.IsNull()
                || ( value is string && (string)value == string.Empty )
                || ( value is string && (string)value == "null" )
                || ( value is string && (string)value == "undefined" ) )
            {
                return null;
            }

            return Convert.ToString(value);
        }

        public static string ToLowerNullable(this string value)
        {
            // Null stays null. ToLower uses the current culture.
            return value?.ToLower();
        }

        /// <summary>
        /// Non-string numbers go to Convert.ToByte, which rounds to the nearest even value, so 12.7
        /// as a double gives 13. The text "12.7" goes through ToDecimal and a cast instead, which
        /// gives 12.
        /// </summary>
        public static byte AsInt8(this object value, IntegerValidator validator = null)
        {
            // use validator
            if ( validator != null )
            {
                validator.Value = value;
                validator.Validate();
            }

            if ( value.IsNull() )
                return 0;

            // return 0 if
            // - value is an empty string
            // - value is the string "null" : can happen among PostBack or when deserializing JSON
            if ( ( value is string && (string)value == string.Empty )
                || ( value is string && (string)value == "null" )
                || ( value is string && (string)value == "undefined" ) )
            {
                return 0;
            }

            // handle cases where we get a string that contains a decimal number with a decimal point
            if ( value is string )
            {
                // An explicit decimal-to-byte cast drops the fraction and throws OverflowException
                // when the value is outside 0..255. For example, "300" throws and "-0.5" gives 0.
                return (byte)((string)value).ToDecimal();
            }

            return Convert.ToByte(value);
        }

        /// <summary>
        /// Follows the same steps as AsInt8, except that the empty cases give null instead of 0.
        /// </summary>
        public static byte? AsNullableAsInt8(this object value, IntegerValidator validator = null)
        {
            // use validator
            if ( validator != null )
            {
                validator.Value = value;
                validator.Validate();
            }

            if ( value.IsNull() )
                return null;

            // return null if
            // - value is an empty string
            // - value is the string "null" : can happen among PostBack or when deserializing JSON
            if ( ( value is string && (string)value == string.Empty )
                || ( value is string && (string)value == "null" )
                || ( value is string && (string)value == "undefined" ) )
            {
                return null;
            }

            // handle cases where we get a string that contains a decimal number with a decimal point
            if ( value is string )
            {
                // "7,9" parses to 7.9 under the fr-ca rules in ToDecimal, and the cast then gives
                // 7.
                return (byte)((string)value).ToDecimal();
            }

            return Convert.ToByte(value);
        }

        /// <summary>
        /// Follows the AsInt8 steps with a range of -32768..32767. Text outside that range makes
        /// the cast throw OverflowException.
        /// </summary>
        public static short AsInt16(this object value, IntegerValidator validator = null)
        {
            // use validator
            if ( validator != null )
            {
                validator.Value = value;
                validator.Validate();
            }

            if ( value.IsNull() )
                return 0;

            // return 0 if
            // - value is an empty string
            // - value is the string "null" : can happen among PostBack or when deserializing JSON
            if ( ( value is string && (string)value == string.Empty )
                || ( value is string && (string)value == "null" )
                || ( value is string && (string)value == "undefined" ) )
            {
                return 0;
            }

            // handle cases where we get a string that contains a decimal number with a decimal point
            if ( value is string )
            {
                // The cast truncates toward zero, so "-3.8" gives -3, while the double -3.8 sent
                // to Convert.ToInt16 gives -4.
                return (short)((string)value).ToDecimal();
            }

            return Convert.ToInt16(value);
        }

        /// <summary>
        /// This is the nullable form of AsInt16. Only null, DBNull, "", "null" and "undefined" give
        /// null. Any other text that does not parse throws the exception raised by ToDecimal.
        /// </summary>
        public static short? AsNullableAsInt16(this object value, IntegerValidator validator = null)
        {
            // use validator
            if ( validator != null )
            {
                validator.Value = value;
                validator.Validate();
            }

            if ( value.IsNull() )
                return null;

            // return null if
            // - value is an empty string
            // - value is the string "null" : can happen among PostBack or when deserializing JSON
            if ( ( value is string && (string)value == string.Empty )
                || ( value is string && (string)value == "null" )
                || ( value is string && (string)value == "undefined" ) )
            {
                return null;
            }

            // handle cases where we get a string that contains a decimal number with a decimal point
            if ( value is string )
            {
                return (short)((string)value).ToDecimal();
            }

            return Convert.ToInt16(value);
        }

        /// <summary>
        /// This is the int form of the shared conversion steps. Text is parsed as a decimal first,
        /// so "1e3" is not accepted, but "(400)" gives -400.
        /// </summary>
        public static int AsInt32(this object value, IntegerValidator validator = null)
        {
            // use validator
            if ( validator != null )
            {
                validator.Value = value;
                validator.Validate();
            }

            if ( value.IsNull() )
                return 0;

            // return 0 if
            // - value is an empty string
            // - value is the string "null" : can happen among PostBack or when deserializing JSON
            if ( ( value is string && (string)value == string.Empty )
                || ( value is string && (string)value == "null" )
                || ( value is string && (string)value == "undefined" ) )
            {
                return 0;
            }

            // handle cases where we get a string that contains a decimal number with a decimal point
            if ( value is string )
            {
                // Casting the decimal drops the fraction, so "1,500.75" becomes 1500.75 in
                // ToDecimal and then 1500 here.
                return (int)((string)value).ToDecimal();
            }

            return Convert.ToInt32(value);
        }

        /// <summary>
        /// Gives null for the empty cases and otherwise gives the same number AsInt32 would give.
        /// </summary>
        public static int? AsNullableInt32(this object value, IntegerValidator validator = null)
        {
            // use validator
            if ( validator != null )
            {
                validator.Value = value;
                validator.Validate();
            }

            if ( value.IsNull() )
                return null;

            // return null if
            // - value is an empty string
            // - value is the string "null" : can happen among PostBack or when deserializing JSON
            if ( ( value is string && (string)value == string.Empty )
                || ( value is string && (string)value == "null" )
                || ( value is string && (string)value == "undefined" ) )
            {
                return null;
            }

            // handle cases where we get a string that contains a decimal number with a decimal point
            if ( value is string )
            {
                return (int)((string)value).ToDecimal();
            }

            return Convert.ToInt32(value);
        }

        /// <summary>
        /// This is the long form of the shared conversion steps. Decimal parsing keeps integers up
        /// to 28 digits exact, so any long value written as text parses without loss before the
        /// cast.
        /// </summary>
        public static long AsInt64(this object value, IntegerValidator validator = null)
        {
            // use validator
            if ( validator != null )
            {
                validator.Value = value;
                validator.Validate();
            }

            if ( value.IsNull() )
                return 0;

            // return 0 if
            // - value is an empty string
            // - value is the string "null" : can happen among PostBack or when deserializing JSON
            if ( ( value is string && (string)value == string.Empty )
                || ( value is string && (string)value == "null" )
                || ( value is string && (string)value == "undefined" ) )
            {
                return 0;
            }

            // handle cases where we get a string that contains a decimal number with a decimal point
            if ( value is string )
            {
                return (long)((string)value).ToDecimal();
            }

            return Convert.ToInt64(value);
        }

        /// <summary>
        /// This is the nullable long form. The empty cases give null, and everything else follows
        /// AsInt64.
        /// </summary>
        public static long? AsNullableInt64(this object value, IntegerValidator validator = null)
        {
            // use validator
            if ( validator != null )
            {
                validator.Value = value;
                validator.Validate();
            }

            if ( value.IsNull() )
                return null;

            // return null if
            // - value is an empty string
            // - value is the string "null" : can happen among PostBack or when deserializing JSON
            if ( ( value is string && (string)value == string.Empty )
                || ( value is string && (string)value == "null" )
                || ( value is string && (string)value == "undefined" ) )
            {
                return null;
            }

            // handle cases where we get a string that contains a decimal number with a decimal point
            if ( value is string )
            {
                return (long)((string)value).ToDecimal();
            }

            return Convert.ToInt64(value);
        }

        /// <summary>
        /// Strings keep their full decimal precision through ToDecimal. For example, "$1,500.00"
        /// gives 1500.00 and "(2.5)" gives -2.5. Other types go to Convert.ToDecimal.
        /// </summary>
        public static decimal AsDecimal(this object value, DecimalValidator validator = null)
        {
            // use validator
            if ( validator != null )
            {
                validator.Value = value;
                validator.Validate();
            }

            if ( value.IsNull() )
                return 0;

            // return 0 if
            // • value is an empty string
            // • value is the string "null" : can happen among PostBack or when deserializing JSON
            if ( ( value is string && (string)value == string.Empty )
                || ( value is string && (string)value == "null" )
                || ( value is string && (string)value == "undefined" ) )
            {
                return 0;
            }

            // handle cases where we get a string that contains a decimal number with a decimal point
            if ( value is string )
            {
                return ( (string)value ).ToDecimal();
            }

            return Convert.ToDecimal(value);
        }

        /// <summary>
        /// This is the nullable form of AsDecimal, with the same parsing for text and null for the
        /// empty cases.
        /// </summary>
        public static decimal? AsNullableDecimal(this object value, DecimalValidator validator = null)
        {
            // use validator
            if ( validator != null )
            {
                validator.Value = value;
                validator.Validate();
            }

            if ( value.IsNull() )
                return null;

            // return null if
            // • value is an empty string
            // • value is the string "null" : can happen among PostBack or when deserializing JSON
            if ( ( value is string && (string)value == string.Empty )
                || ( value is string && (string)value == "null" )
                || ( value is string && (string)value == "undefined" ) )
            {
                return null;
            }

            // handle cases where we get a string that contains a decimal number with a decimal point
            if ( value is string )
            {
                return ( (string)value ).ToDecimal();
            }

            return Convert.ToDecimal(value);
        }

        public static double AsDouble(this object value, DecimalValidator validator = null)
        {
            // use validator
            if ( validator != null )
            {
                validator.Value = value;
                validator.Validate();
            }

            if ( value.IsNull() )
                return 0;

            // return 0 if
            // - value is an empty string
            // - value is the string "null" : can happen among PostBack or when deserializing JSON
            if ( ( value is string && (string)value == string.Empty )
                || ( value is string && (string)value == "null" )
                || ( value is string && (string)value == "undefined" ) )
            {
                return 0;
            }

            // handle cases where we get a string that contains a decimal number with a decimal point
            if ( value is string )
            {
                // A string such as "0.1" becomes the decimal 0.1 before the cast, so the result is
                // the double nearest to 0.1.
                return ( (double)((string)value).ToDecimal() );
            }

            return Convert.ToDouble(value);
        }

        /// <summary>
        /// This is the nullable form of AsDouble, following the same steps.
        /// </summary>
        public static double? AsNullableDouble(this object value, DecimalValidator validator = null)
        {
            // use validator
            if ( validator != null )
            {
                validator.Value = value;
                validator.Validate();
            }

            if ( value.IsNull() )
                return null;

            // return null if
            // - value is an empty string
            // - value is the string "null" : can happen among PostBack or when deserializing JSON
            if ( ( value is string && (string)value == string.Empty )
                || ( value is string && (string)value == "null" )
                || ( value is string && (string)value == "undefined" ) )
            {
                return null;
            }

            // handle cases where we get a string that contains a decimal number with a decimal point
            if ( value is string )
            {
                return ( (double)((string)value).ToDecimal() );
            }

            return Convert.ToDouble(value);
        }

        /// <summary>
        /// Null, DBNull, blank strings and "undefined" give DateTime.MinValue instead of null. Any
        /// other text, including "null", is parsed by Convert.ToDateTime with the current culture,
        /// and a failure is wrapped in InvalidDateException.
        /// </summary>
        public static DateTime AsDateTime(this object value, DateValidator validator = null)
        {
            // use validator
            if ( validator != null )
            {
                validator.Value = value;
                validator.Validate();
            }

            if ( value.IsNull() )
                return DateTime.MinValue;

            // EF6 user DateTimeOffset for TIMESTAMP WITH TIME ZONE
            if ( value is DateTimeOffset offset )
            {
                // DateTime keeps the clock time as written in the offset and drops the offset
                // itself, so no time-zone conversion happens on this path.
                value = offset.DateTime;
            }

            // return DateTime.MinValue if
            // • value is an empty string
            // • value is the string "undefined" : can happen among JSON com
            if ( ( value is string && string.IsNullOrWhiteSpace((string)value) )
            || ( value is string && (string)value == "undefined" ) )
            {
                return DateTime.MinValue;
            }

            try
            {
                return Convert.ToDateTime(value);
            }
            catch ( Exception exception )
            {
                // valueString is null when the failing value was not a string, so the exception
                // then carries no text.
                var valueString = value as string;
                throw new Exceptions.InvalidDateException(valueString, null, innerException: exception);
            }
        }

        /// <summary>
        /// Returns null for the empty values and also for dates that only mark absence:
        /// DateTime.MinValue, DateTimeOffset.MinValue and any date earlier than
        /// DateExtension.MinSqlValue. A value that AsDateTime turned into MinValue therefore reads
        /// back as null here.
        /// </summary>
        public static DateTime? AsNullableDateTime(this object value, DateValidator validator = null)
        {
            // use validator
            if ( validator != null )
            {
                validator.Value = value;
                validator.Validate();
            }

            if ( value.IsNull() )
                return null;

            // return null if
            // - value is an empty string
            // - value is the string "null" : can happen among PostBack or when deserializing JSON
            if ( ( value is string && (string)value == string.Empty )
                || ( value is string && (string)value == "null" )
                || ( value is string && (string)value == "undefined" ) )
            {
                return null;
            }

            if ( value is DateTime time && time == DateTime.MinValue )
                return null;

            // EF6 user DateTimeOffset for TIMESTAMP WITH TIME ZONE
            if ( value is DateTimeOffset offset )
            {
                // Unlike AsDateTime, this path converts the offset to the local time zone through
                // LocalDateTime, so the same DateTimeOffset can give a different clock time from
                // each method.
                return offset == DateTimeOffset.MinValue ? null : (DateTime?)offset.LocalDateTime;
            }

            try
            {
                var dateTime = Convert.ToDateTime(value);
                // The conversion runs before the MinSqlValue comparison, so unparsable text still
                // throws instead of giving null.
                return dateTime < DateExtension.MinSqlValue ? null : (DateTime?)dateTime;
            }
            catch ( Exception exception )
            {
                var valueString = value as string;
                throw new Exceptions.InvalidDateException(valueString, null, innerException: exception);
            }
        }

        /// <summary>
        /// The true words are checked before the false words. "1" and "-1" must match exactly, and
        /// the words are compared after ToUpper, so "on" and "Oui" match. Everything else goes to
        /// Convert.ToBoolean. For strings, that accepts only "True" or "False" in any case and
        /// throws FormatException otherwise. For numbers, any non-zero value gives true.
        /// </summary>
        public static bool AsBoolean(this object value)
        {
            if ( value.IsNull() )
                return false;

            // return true if
            // - value is a string meaning yes, true or checked
            if ( ( value is string && (string)value == "1" )
                || ( value is string && (string)value == "-1" )
                || ( value is string && ( (string)value ).ToUpper() == "VRAI" )
                || ( value is string && ( (string)value ).ToUpper() == "TRUE" )
                || ( value is string && ( (string)value ).ToUpper() == "CHECKED" )
                || ( value is string && ( (string)value ).ToUpper() == "ON" )
                || ( value is string && ( (string)value ).ToUpper() == "O" )
                || ( value is string && ( (string)value ).ToUpper() == "OUI" ) )
            {
                return true;
            }

            // return false if
            // - value is an empty string
            // - value is the string "null" : can happen among PostBack or when deserializing JSON
            if ( ( value is string && (string)value == string.Empty )
                || ( value is string && (string)value == "null" )
                || ( value is string && (string)value == "undefined" )
                || ( value is string && ( (string)value ).ToUpper() == "FAUX" )
                || ( value is string && ( (string)value ).ToUpper() == "FALSE" )
                || ( value is string && ( (string)value ).ToUpper() == "OFF" )
                || ( value is string && ( (string)value ).ToUpper() == "N" )
                || ( value is string && ( (string)value ).ToUpper() == "NON" )
                || ( value is string && (string)value == "0" ) )
            {
                return false;
            }

            return Convert.ToBoolean(value);
        }

        /// <summary>
        /// Only null, DBNull and "" give null here. "null", "undefined" and the false words go on
        /// to AsBoolean and give false.
        /// </summary>
        public static bool? AsNullableBoolean(this object value)
        {
            if ( value.IsNull() )
                return null;

            // return null if
            // - value is an empty string
            if ( ( value is string && (string)value == string.Empty ) )
            {
                return null;
            }

            return value.AsBoolean();
        }

        public static byte[] AsByteArray(this object value)
        {
            // Null, DBNull and "" give an empty array rather than null, so callers can always read
            // Length.
            if ( value.IsNull() )
                return new byte[0];

            // return byte[0] if value is an empty string
            if ( value is string && (string)value == string.Empty )
            {
                return new byte[0];
            }

            // A direct cast, so any value that is not already a byte[] throws
            // InvalidCastException.
            return (byte[])value;
        }

        public static Guid? AsNullableGuid(this object value)
        {
            // ToString lets a boxed Guid and GUID text take the same path. Text that does not
            // parse gives null instead of throwing.
            string stringValue = !value.IsNull() ? value.ToString() : null;
            if ( !string.IsNullOrEmpty(stringValue) )
            {

                if ( Guid.TryParse(stringValue, out Guid guidOutput) )
                {
                    return guidOutput;
                }
            }

            //return new Nullable guid type.
            return null;
        }

        public static T? AsNullableEnum<T>(this string value) where T : struct
        {
            // Gives null when T is not an enum and when the text does not parse. Enum.TryParse
            // without ignoreCase is case-sensitive, and it also accepts numeric text such as "3"
            // even if no member has that value.
            string stringValue = !value.IsNull() ? value : null;
            if ( !string.IsNullOrEmpty(stringValue) && typeof(T).IsEnum )
            {
                if ( Enum.TryParse(value, out T outputEnum) )
                {
                    return outputEnum;
                }
            }

            //return new nullable enum type.
            return null;
        }

        /// <summary>
        /// Gives text that does not depend on the current culture. Null, DBNull, "null" and
        /// "undefined" give null. Booleans become "1" or "0". Other types, such as float or short,
        /// fall through to their own ToString.
        /// </summary>
        public static string ToISO(this object value)
        {
            if ( value.IsNull() )
                return null;

            if ( ( value is string && (string)value == "null" )
                || ( value is string && (string)value == "undefined" ) )
            {
                return null;
            }

            // DateTime values are formatted by their own ToISO extension rather than by ToString.
            if ( value is DateTime )
                return ( (DateTime)value ).ToISO();

            if ( value is decimal )
                return ( (decimal)value ).ToString(CultureInfo.InvariantCulture);
            if ( value is double )
                return ( (decimal)(double)value ).ToString(CultureInfo.InvariantCulture);
            if ( value is int )
                return ( (int)value ).ToString();
            if ( value is long )
                return ( (long)value ).ToString();

            if ( value is bool )
                return ( (bool)value ) ? "1" : "0";

            return value.ToString();
        }

        public static double Absolute(this double value)
        {
            return Math.Abs(value);
        }

        public static object RemoveDateKind(this object value)
        {
            // Only Kind is reset and the ticks are unchanged. Any value that is not a DateTime is
            // returned as it is.
            return value is DateTime time ? DateTime.SpecifyKind(time, DateTimeKind.Unspecified) : value;
        }

        public static object RemoveMilliseconds(this object value)
        {
            if ( value is DateTime time )
            {
                // Subtracts the ticks left over after the last whole second, which drops
                // milliseconds and any smaller ticks. For example, 10:15:30.7891234 becomes
                // 10:15:30.0000000, and Kind is kept.
                value = time.AddTicks(-1 * ( time.Ticks % TimeSpan.TicksPerSecond ));
            }

            return value;
        }

        public static bool ContainsDate(this object value)
        {
            // True only for a DateTime. A DateTimeOffset gives false.
            return value is DateTime;
        }
    }
}
