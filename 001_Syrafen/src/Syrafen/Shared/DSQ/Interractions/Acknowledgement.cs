/*
 * Finds the acknowledgement in a parsed reply and gives access to its target message id and its
 * detail issues. The inspector calls Parse first and treats a null result as an error.
 * ParseDetectedIssues depends on the document and element that Parse stored.
 */
using System.Collections.Generic;
using System.Xml;

namespace Syrafen.Shared.DSQ.Interractions
{
    public class Acknowledgement
    {
        public HL7V3Document XmlDocument { get; set; }
        public XmlElement XmlElement { get; set; }
        public string TargetMessageId { get; set; }

        public static Acknowledgement Parse(HL7V3Document xmlDocument)
        {
            var acknowledgementElement = (XmlElement)xmlDocument.SelectSingleNode("//hl7:acknowledgement");
            // The element is looked up first under the hl7 prefix and then under hl7-2, so either
            // namespace is accepted. The first match in the document wins.
            if (acknowledgementElement == null)
                acknowledgementElement = (XmlElement)xmlDocument.SelectSingleNode("//hl7-2:acknowledgement");
            if (acknowledgementElement != null)
            {
                var acknowledgement = new Acknowledgement
                {
                    XmlDocument = xmlDocument,
                    XmlElement = acknowledgementElement
                };

                // This relative path uses only the hl7 prefix, even when the element itself was
                // found under hl7-2. When there is no id node or no root attribute,
                // TargetMessageId stays null.
                var targetMessageNode = xmlDocument.SelectSingleNode(acknowledgementElement, "hl7:targetMessage/hl7:id");
                if (targetMessageNode != null)
                {
                    if (targetMessageNode.Attributes != null && targetMessageNode.Attributes["root"] != null)
                    {
                        acknowledgement.TargetMessageId = targetMessageNode.Attributes["root"].Value;
                    }
                }

                return acknowledgement;
            }
            return null;
        }

        /// <summary>
        /// Collects acknowledgementDetail children in either namespace through the XPath union, in
        /// document order. It returns an empty list when there are none.
        /// </summary>
        public List<DetectedIssueEvent> ParseDetectedIssues()
        {
            var detectedIssueEvents = XmlDocument.SelectNodes(XmlElement, "hl7:acknowledgementDetail | hl7-2:acknowledgementDetail");
            return DetectedIssueEvent.Parse(XmlDocument, detectedIssueEvents);
        }
    }
}
