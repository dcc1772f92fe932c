/*
 * Serializes objects to XML text and reads XML text back into a given type, using XmlSerializer
 * over in-memory string readers and writers. Convert chains the two steps, so an object can be
 * copied deeply or turned into another type whose XML shape and root element name are the same.
 */
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace Syrafen.Shared.Common
{
    public static class XmlHelper
    {
        public static T Convert<T>(object source)
        {
            // make a memory string
            string str = source.XmlSerializeToString();

            // create from string
            return XmlDeserializeFromString<T>(str);
        }

        public static string XmlSerializeToString(this object objectInstance)
        {
            // Uses the runtime type, not the declared type, so members of a derived class are
            // included. A null instance throws here.
            var serializer = new XmlSerializer(objectInstance.GetType());
            var sb = new StringBuilder();
            // Disposing the writer at the end of this block leaves the StringBuilder holding the
            // complete document. StringWriter marks the XML declaration as UTF-16.
            using( TextWriter writer = new StringWriter(sb) )
            {
                serializer.Serialize(writer, objectInstance);
            }
            return sb.ToString();
        }

        public static T XmlDeserializeFromString<T>(string objectData)
        {
            // Casts the result of the type-based overload, so the XML must describe a T or a type
            // assignable to T.
            return (T)XmlDeserializeFromString(objectData, typeof(T));
        }
        public static object XmlDeserializeFromString(string objectData, System.Type type)
        {
            var serializer = new XmlSerializer(type);
            object result;
            using( TextReader reader = new StringReader(objectData) )
            {
                // Throws InvalidOperationException when the text is not well-formed XML or its
                // root element does not match the type.
                result = serializer.Deserialize(reader);
            }
            return result;
        }
    }
}
