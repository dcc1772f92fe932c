/*
 * Maps workstation names to ids, using the Workstations XML embedded in the project resources, and
 * looks entries up in either direction. ReadWorkstation builds the Name-to-Id dictionary. The two
 * Find methods take that dictionary and return their own input when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Pharmacy.Setup.Client.Config.Properties;

namespace Pharmacy.Setup.Client.Config.Manager
{
    public class DataManager
    {
        /// <summary>
        /// Read the available workstation in the data resource file
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> ReadWorkstation()
        {
            // Parse throws on malformed XML. A missing Workstations root element leaves the result
            // as an empty dictionary.
            var document = XDocument.Parse(Resources.Workstations);
            var result = new Dictionary<string, string>();

            var workstationsElement = document.Element("Workstations");
            if (workstationsElement != null)
            {
                // Entries lacking a Name or an Id attribute are skipped. Two entries with the same
                // Name make ToDictionary throw ArgumentException.
                result = workstationsElement.Elements("Workstation")
                    .Where(workstation => workstation.Attribute("Name") != null && workstation.Attribute("Id") != null).ToDictionary(workstation => workstation.Attribute("Name")?.Value, workstation => workstation.Attribute("Id")?.Value);
            }

            return result;
        }

        /// <summary>
        /// Reverse lookup by id using an ordinal comparison. Returns the first matching name in
        /// enumeration order, or uId itself when no entry has that id, e.g. an unknown id "X" comes
        /// back as "X".
        /// </summary>
        public string FindWorkstationKeyByUid(string uId, Dictionary<string, string> workstations)
        {
            return workstations.Where(workstation => string.CompareOrdinal(workstation.Value, uId) == 0).Select(workstation => workstation.Key).FirstOrDefault() ?? uId;
        }

        public string FindWorkstationValueByName(string name, Dictionary<string, string> workstations)
        {
            // Case-sensitive match on the name. When no key matches, the name itself is returned.
            return workstations.Where(workstation => workstation.Key == name).Select(workstation => workstation.Value).FirstOrDefault() ?? name;
        }
    }
}
