/*
 * A WCF message whose body is a given XML document written raw, and whose SOAP Body element
 * carries an Id attribute. Headers, properties and version come from an empty inner message
 * created with the same version and action. That lets headers be added after construction.
 * ToString shows the body through the same writer, which the inspector relies on when it reparses,
 * signs and logs the message.
 */
using System;
using System.IO;
using System.ServiceModel.Channels;
using System.Text;
using System.Xml;

namespace Syrafen.Shared.DSQ.MessageHelper
{
    public class DSQMessage : Message
    {
        private readonly string _bodyId;
        private readonly XmlDocument _xmlMessageBody;
        /// <summary>
        /// Empty message that supplies Headers, Properties and Version.
        /// </summary>
        private readonly Message _innerMessage;

        public DSQMessage(MessageVersion version, string action, XmlDocument xmlMessageBody, string bodyId)
        {
            _innerMessage = CreateMessage(version, action);
            _bodyId = "Signature_E";
            _xmlMessageBody = xmlMessageBody;
            // The Id written on the Body must match the "#Signature_E" reference in
            // Signature.SigneXmlSignatureE, or the signature will not cover the Body.
            _bodyId = bodyId;
        }

        /// <summary>
        /// Sends ToString through the real body writer, so the text form holds the payload.
        /// </summary>
        protected override void OnBodyToString(XmlDictionaryWriter writer)
        {
            OnWriteBodyContents(writer);
        }

        protected override void OnWriteBodyContents(XmlDictionaryWriter writer)
        {
            // The document element is serialized to a string first and written raw, so the writer
            // does not reformat or re-escape it.
            var args = XmlElementToString(_xmlMessageBody.DocumentElement);
            writer.WriteRaw(args);
        }

        /// <summary>
        /// Serializes one element to UTF-8 with no declaration, indentation or newline changes. The
        /// Fragment conformance level allows output that is not a full document.
        /// </summary>
        public static string XmlElementToString(XmlElement xmlElement)
        {
            var settings = new XmlWriterSettings
                           {
                               Encoding = Encoding.UTF8,
                               Indent = false,
                               NewLineHandling = NewLineHandling.None,
                               OmitXmlDeclaration = true,
                               ConformanceLevel = ConformanceLevel.Fragment
                           };

            var stringWriter = new MemoryStream();
            // Disposing the XmlWriter flushes it into the stream. Because CloseOutput is false by
            // default, the MemoryStream stays open for the read below.
            using (var xmlWriter = XmlWriter.Create(stringWriter, settings))
            {
                xmlElement.WriteTo(xmlWriter);
            }
            // Rewinds the stream, since the read would otherwise start at the end and return an
            // empty string. The StreamReader recognises a byte order mark if one was written.
            stringWriter.Position = 0;
            using (var sr = new StreamReader(stringWriter))
            {
                return (sr.ReadToEnd());
            }
        }

        protected override void OnWriteStartBody(XmlDictionaryWriter writer)
        {
            // The Body is always written in the SOAP 1.1 envelope namespace, and the Id attribute
            // is the target of the signature reference.
            writer.WriteStartElement("Body", "http://schemas.xmlsoap.org/soap/envelope/");
            writer.WriteStartAttribute("Id");
            writer.WriteString(_bodyId);
            writer.WriteEndAttribute();
        }

        /// <summary>
        /// These three members forward to the inner message, so headers added to this message land
        /// on it.
        /// </summary>
        public override MessageHeaders Headers => _innerMessage.Headers;

        public override MessageProperties Properties => _innerMessage.Properties;

        public override MessageVersion Version => _innerMessage.Version;
    }
}
