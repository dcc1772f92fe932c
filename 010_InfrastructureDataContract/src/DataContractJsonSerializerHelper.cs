using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Json;
using System.Text;

namespace Infrastructure.DataContract
{
    /// <summary>
    /// Writes data contracts to JSON text and reads them back, with the data contract JSON
    /// serializer (UTF-8).
    /// </summary>
    public static class DataContractJsonSerializerHelper
    {
        /// <summary>
        /// JSON of the value, written as its actual type; null gives null.
        /// </summary>
        public static string Serialize(object value)
        {
            if (value == null)
            {
                return null;
            }

            var serializer = new DataContractJsonSerializer(value.GetType());
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, value);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        /// <summary>
        /// Reads a value of type T from its JSON; null or empty text gives default(T).
        /// </summary>
        public static T Deserialize<T>(string json)
        {
            if (string.IsNullOrEmpty(json))
            {
                return default(T);
            }

            var serializer = new DataContractJsonSerializer(typeof(T));
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(json)))
            {
                return (T)serializer.ReadObject(stream);
            }
        }

        /// <summary>
        /// One line per readable public property of the data contract, "Name: size" with the
        /// length of its JSON, the biggest first; used to find what makes a contract too big.
        /// </summary>
        public static string GetPropertySizes(object dataContract)
        {
            if (dataContract == null)
            {
                return string.Empty;
            }

            var sizes = dataContract.GetType()
                                    .GetProperties(BindingFlags.Public | BindingFlags.Instance)
                                    .Where(p => p.CanRead && p.GetIndexParameters().Length == 0)
                                    .Select(p => new { p.Name, Size = (Serialize(p.GetValue(dataContract, null)) ?? string.Empty).Length })
                                    .OrderByDescending(p => p.Size);

            return string.Join(System.Environment.NewLine, sizes.Select(p => string.Format("{0}: {1}", p.Name, p.Size)));
        }
    }
}
