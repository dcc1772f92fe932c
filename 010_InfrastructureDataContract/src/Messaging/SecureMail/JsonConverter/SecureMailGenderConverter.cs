/*
 * Json.NET converter that keeps a gender string only when it is m or f in either case and turns
 * anything else into an empty string.
 */
using System;
using Newtonsoft.Json;

namespace Infrastructure.DataContract.Messaging.SecureMail.JsonConverter
{
    public class SecureMailGenderConverter : Newtonsoft.Json.JsonConverter
    {
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var value = (reader.Value == null) ? string.Empty : reader.Value.ToString();
            // The check ignores case, but the original text is returned, so F stays F and male
            // becomes empty. A null token also becomes empty.
            if (value.ToLower() != "m" && value.ToLower() != "f")
            {
                return string.Empty;
            }

            return value;
        }

        public override bool CanConvert(Type objectType)
        {
            return typeof(string).IsAssignableFrom(objectType);
        }


        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteValue((string)value);
        }
    }
}
