/*
 * Json.NET converter that reads and writes dates as plain strings with a four-digit year and
 * two-digit month and day, and no time part.
 */
namespace Infrastructure.DataContract.Messaging.SecureMail.JsonConverter
{
    using System;
    using System.Globalization;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    public class SecureMailDateTimeConverter : DateTimeConverterBase
    {
        public const string DateFormat = "yyyy-MM-dd";

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            return GetConvertedValue(reader.Value);
        }

        public static object GetConvertedValue(object value)
        {
            // Starts at default(DateTime). That value is returned when the input is not a string
            // or does not match DateFormat exactly, because TryParseExact also leaves its out
            // value at default when it fails.
            var dateTime = new DateTime();
            if (value is string)
            {
                DateTime.TryParseExact(value.ToString(), DateFormat, null, DateTimeStyles.None, out dateTime);
            }

            return dateTime;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteValue(((DateTime)value).ToString(DateFormat));
        }
    }
}
