/*
 * Collects prescription numbers from substanceAdministration elements, used for duplicate-therapy
 * issues.
 */
using System.Collections.Generic;
using System.Xml;

namespace Syrafen.Shared.DSQ.Interractions
{
    public class SubstanceAdministration
    {
        public static string[] ParsePrescriptionNumbers(HL7V3Document xmlDocument, XmlNodeList substanceAdministrationList)
        {
            // An empty list gives null rather than an empty array, matching the null that callers
            // also get for other issue codes.
            if (substanceAdministrationList.Count > 0)
            {
                var prescriptionNumbers = new List<string>();
                foreach (XmlElement substanceAdministration in substanceAdministrationList)
                {
                    var idNode = xmlDocument.SelectSingleNode(substanceAdministration, "hl7:id[@root='2.16.124.10.101.1.60.3.30.6']");
                    // Elements without an id under the fixed root are skipped, so the array can be
                    // shorter than the list or even empty.
                    if (idNode != null && idNode.Attributes != null)
                    {
                        prescriptionNumbers.Add(idNode.Attributes["extension"].Value);
                    }
                }
                return prescriptionNumbers.ToArray();
            }
            return null;
        }
    }
}
