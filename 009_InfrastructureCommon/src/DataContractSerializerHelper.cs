using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;

namespace Infrastructure.Common
{
    /// <summary>
    /// Writes data contracts to XML text with the data contract serializer and reads them back.
    /// </summary>
    public static class DataContractSerializerHelper
    {
        /// <summary>
        /// XML of the value, written as its actual type; null gives null.
        /// </summary>
        public static string SerializeToString(object value)
        {
            if (value == null)
            {
                return null;
            }

            var serializer = new DataContractSerializer(value.GetType());
            var builder = new StringBuilder();
            using (var writer = XmlWriter.Create(builder))
            {
                serializer.WriteObject(writer, value);
            }
            return builder.ToString();
        }

        /// <summary>
        /// Reads a value of type T from its XML; null or empty text gives default(T).
        /// </summary>
        public static T DeserializeFromString<T>(string xml)
        {
            if (string.IsNullOrEmpty(xml))
            {
                return default(T);
            }

            var serializer = new DataContractSerializer(typeof(T));
            using (var reader = XmlReader.Create(new StringReader(xml)))
            {
                return (T)serializer.ReadObject(reader);
            }
        }

        /// <summary>
        /// Reads a value of type T from the XML text of a message.
        /// </summary>
        public static T DeserializeFromXmlText<T>(string xmlText)
        {
            return DeserializeFromString<T>(xmlText);
        }
    }
}
