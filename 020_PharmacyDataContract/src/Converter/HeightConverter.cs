/*
 * Builds the list of imperial heights that callers choose from, once per application domain. The
 * static constructor reads the range bounds declared on ClinicalInformationDataContract.Height,
 * converts both ends to feet and inches, and generates every step between them.
 */
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Common;
using Infrastructure.Common.Converter;
using Infrastructure.Common.Helpers;
using Pharmacy.DataContract.Parser;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.Converter
{
    public class HeightConverter
    {
        private static readonly List<ImperialUnit> ImperialHeightList;

        static HeightConverter()
        {
            // If no bounds are found, the list is never assigned and HeightImperialUnitList
            // returns null.
            if (DataContractParser.GetNullRangeBoundValues(typeof(ClinicalInformationDataContract).GetProperty("Height"),
                out ushort lowerBound, out ushort upperBound))
            {
                var imperialUnitGenerator = new ImperialUnitGenerator<ImperialUnit>();
                var converter = new CentimeterFeetConverter();
                // The ushort bounds go through the same CentimeterFeetConverter that
                // CalculateMetricHeightValue uses in the reverse direction.
                var lowerBoundImperial = converter.Convert(lowerBound);
                var upperBoundImperial = converter.Convert(upperBound);

                ImperialHeightList =
                    new List<ImperialUnit>(imperialUnitGenerator.GenerateFeetRange((HeightImperialUnit)lowerBoundImperial,
                        ((HeightImperialUnit)upperBoundImperial)).Cast<ImperialUnit>());
            }
        }

        /// <summary>
        /// Returns the shared static list itself, so a caller that changes it changes it for every
        /// later caller.
        /// </summary>
        public static List<ImperialUnit> HeightImperialUnitList => ImperialHeightList;
    }
}
