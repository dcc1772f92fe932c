/*
 * Turns detectedIssueEvent or acknowledgementDetail elements into objects that hold their code,
 * text, priority and location. The source element and document are kept, so duplicate-therapy
 * issues can later yield the prescription numbers involved through SubstanceAdministration.
 */
using System.Collections.Generic;
using System.Xml;

namespace Syrafen.Shared.DSQ.Interractions
{
    public class DetectedIssueEvent
    {
        /// <summary>
        /// Code values compared against Code. DUPTHPY is the one that enables
        /// DupplicatePrescriptionNumbers.
        /// </summary>
        public const string CodeDupplicateTherapy = "DUPTHPY";

        public const string CodeNIUResolution = "VALIDAT";


        public HL7V3Document XmlDocument { get; set; }
        public XmlElement XmlElement { get; set; }
        public string Code { get; set; }
        public string Text { get; set; }
        public string PriorityCode { get; set; }
        public string Location { get; set; }

        public string[] DupplicatePrescriptionNumbers
        {
            get
            {
                // Only a duplicate-therapy issue looks up substanceAdministration subjects. The
                // numbers are read again on each access.
                if (Code == CodeDupplicateTherapy)
                {
                    var substanceAdministrationList = XmlDocument.SelectNodes(XmlElement, "hl7:subject/hl7:substanceAdministration");
                    return SubstanceAdministration.ParsePrescriptionNumbers(XmlDocument, substanceAdministrationList);
                }
                // Any other code gives null, not an empty array.
                return null;

            }
        }

        /// <summary>
        /// Gathers the issues across the whole document, not under one chosen controlActEvent.
        /// </summary>
        public static List<DetectedIssueEvent> Parse_controlActEvent_subjectOf(HL7V3Document xmlDocument)
        {
            return Parse(xmlDocument, xmlDocument.SelectNodes("//hl7:controlActEvent/hl7:subjectOf/hl7:detectedIssueEvent"));
        }


        public static List<DetectedIssueEvent> Parse(HL7V3Document xmlDocument, XmlNodeList detectedIssueEvents)
        {
            var issueList = new List<DetectedIssueEvent>();
            // Each node in the list must be an element, because the loop casts every entry to
            // XmlElement.
            foreach (XmlElement detectedIssueEvent in detectedIssueEvents)
            {
                var detectedIssue = new DetectedIssueEvent()
                {
                    XmlDocument = xmlDocument,
                    XmlElement = detectedIssueEvent
                };

                var codeNode = xmlDocument.SelectSingleNode(detectedIssueEvent, "hl7:code");
                // Code and PriorityCode come from the "code" attribute of their child elements,
                // while Text and Location come from the inner text. A missing child leaves the
                // field null.
                if (codeNode != null && codeNode.Attributes != null)
                    detectedIssue.Code = codeNode.Attributes["code"].Value;

                var textNode = xmlDocument.SelectSingleNode(detectedIssueEvent, "hl7:text");
                if (textNode != null)
                    detectedIssue.Text = textNode.InnerText;

                var priorityCodeNode = xmlDocument.SelectSingleNode(detectedIssueEvent, "hl7:priorityCode");
                if (priorityCodeNode != null && priorityCodeNode.Attributes != null)
                    detectedIssue.PriorityCode = priorityCodeNode.Attributes["code"].Value;

                var locationNode = xmlDocument.SelectSingleNode(detectedIssueEvent, "hl7:location");
                if (locationNode != null)
                    detectedIssue.Location = locationNode.InnerText;


                // Every element in the list yields one entry, even when none of its fields was
                // found.
                issueList.Add(detectedIssue);
            }
            return issueList;
        }
    }
}
