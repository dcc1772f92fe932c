/*
 * Wraps the controlActEvent element of a parsed message and reads prescription identifiers and
 * detected issues from it on demand. Each property runs its XPath query again on every access
 * rather than caching the result. Parse returns null when the document has no such element.
 */
using System.Collections.Generic;
using System.Xml;

namespace Syrafen.Shared.DSQ.Interractions
{
    public class ControlActEvent
    {
        public HL7V3Document XmlDocument { get; set; }
        public XmlElement XmlElement { get; set; }
        
        public string PrescriptionNumber
        {
            get
            {
                // Picks the actRequest id whose root equals this fixed value. The version property
                // below uses the same root with ".1" added.
                var codeNode = XmlDocument.SelectSingleNode(XmlElement, "hl7:subject/hl7:actRequest/hl7:id[@root='2.16.124.10.101.1.60.3.30.6']");
                if (codeNode != null && codeNode.Attributes != null)
                {
                    // A matching id must carry an extension attribute, because its value is read
                    // directly.
                    return codeNode.Attributes["extension"].Value;
                }
                return null;
            }
        }
        public string PrescriptionNumberVersion
        {
            get
            {
                // Same lookup as PrescriptionNumber, but with the root ending in ".1".
                var codeNode = XmlDocument.SelectSingleNode(XmlElement, "hl7:subject/hl7:actRequest/hl7:id[@root='2.16.124.10.101.1.60.3.30.6.1']");
                if (codeNode != null && codeNode.Attributes != null)
                {
                    return codeNode.Attributes["extension"].Value;
                }
                return null;
            }
        }


        public static ControlActEvent Parse(HL7V3Document xmlDocument)
        {
            // Only the first controlActEvent in the document is used.
            var controlActEventElement = (XmlElement)xmlDocument.SelectSingleNode("//hl7:controlActEvent");
            if (controlActEventElement != null)
            {
                var controlActEvent = new ControlActEvent()
                {
                    XmlDocument = xmlDocument,
                    XmlElement =  controlActEventElement
                };

                return controlActEvent;
            }
            return null;
        }

        public List<DetectedIssueEvent> ParseDetectedIssues()
        {
            // Issues here sit under subjectOf/detectedIssueEvent, unlike the acknowledgementDetail
            // path in Acknowledgement. Both paths feed the same DetectedIssueEvent.Parse.
            var detectedIssueEvents = XmlDocument.SelectNodes(XmlElement, "hl7:subjectOf/hl7:detectedIssueEvent");
            return DetectedIssueEvent.Parse(XmlDocument, detectedIssueEvents);
        }
    }
}
