/*
 * Scans a care plan note's HTML text for anchor links whose href starts with Rx: and turns them
 * into prescription unique ids; HasPrescriptionLinks reuses that scan.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Pharmacy.DataContract.Patient
{
    public static class CarePlanNoteDataContractExtensions
    {
        public static IEnumerable<Guid> FindPrescriptionLinks(this CarePlanNoteDataContract carePlanNote)
        {
            // <a href="Rx:4aaffd07-e9c8-4f84-a7f7-b7d98317ef14" ... >

            var re = new Regex("<a href=\"Rx:(?<uniqueId>.{36})\"");
            var matches = re.Matches(carePlanNote.Text);
            var links = new List<Guid>();
            foreach (Match match in matches)
            {
                // The pattern captures any 36 characters, so Parse throws FormatException when
                // they do not form a valid GUID.
                var uniqueId = Guid.Parse(match.Groups["uniqueId"].Value);
                links.Add(uniqueId);
            }
            // Duplicates collapse: a text that links the same prescription twice yields one id.
            return links.Distinct();
        }

        public static bool HasPrescriptionLinks(this CarePlanNoteDataContract carePlanNote)
        {
            return carePlanNote.FindPrescriptionLinks().Any();
        }
    }
}
