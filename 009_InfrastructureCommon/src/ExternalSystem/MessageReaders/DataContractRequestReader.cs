/*
 * Deserializes XML message text into an instance of T with DataContractSerializer and returns it
 * boxed, ignoring the identifier argument.
 */
using System.IO;
using System.Xml;
using System.Runtime.Serialization;

namespace Infrastructure.Common.ExternalSystem.MessageReaders
{
    public class DataContractRequestReader<T> : BaseMessageReader
    {
        public override object ReadMessage(string messageData, System.Guid? messageIdentifier)
        {
            var deserializer = new DataContractSerializer(typeof(T));
            using (var stringReader = new StringReader(messageData))
            {
                // With DTD processing prohibited and no resolver, input containing a DTD throws
                // instead of being expanded, and no external resources are fetched.
                using (var reader = new XmlTextReader(stringReader) { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null })
                {
                    // Passing true makes ReadObject check that the root element name and namespace
                    // match T's data contract, throwing otherwise.
                    return (T)deserializer.ReadObject(reader, true);
                }
            }
        }
    }
}
