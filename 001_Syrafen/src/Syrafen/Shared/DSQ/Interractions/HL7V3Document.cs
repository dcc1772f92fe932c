/*
 * Loads an XML string and binds the prefixes hl7 and hl7-2 to fixed namespace URIs. The query
 * overloads then send every XPath through that manager, so the prefixes resolve in any query made
 * through them.
 */
using System.Xml;

namespace Syrafen.Shared.DSQ.Interractions
{
    public sealed class HL7V3Document : XmlDocument
    {
        public XmlNamespaceManager NameSpaceManager;
        public HL7V3Document(string xml)
        {
            LoadXml(xml);
            // The manager shares the document's NameTable, so the namespace names compare against
            // the names the loaded document uses.
            NameSpaceManager = new XmlNamespaceManager(NameTable);
            NameSpaceManager.AddNamespace("hl7", "urn:hl7-org:v3");
            NameSpaceManager.AddNamespace("hl7-2", "urn:dsq-gouv-qc-ca:src-lab");
        }

        /// <summary>
        /// These overloads hide the base members without an override. A call made through a plain
        /// XmlDocument or XmlNode variable gets no prefix bindings.
        /// </summary>
        public XmlNodeList SelectNodes(string xPath)
        {
            return SelectNodes(xPath, NameSpaceManager);
        }
        public XmlNode SelectSingleNode(string xPath)
        {
            return SelectSingleNode(xPath, NameSpaceManager);
        }
        public XmlNodeList SelectNodes(XmlNode node, string xPath)
        {
            return node.SelectNodes(xPath, NameSpaceManager);
        }
        public XmlNode SelectSingleNode(XmlNode node, string xPath)
        {
            return node.SelectSingleNode(xPath, NameSpaceManager);
        }
    }
}
