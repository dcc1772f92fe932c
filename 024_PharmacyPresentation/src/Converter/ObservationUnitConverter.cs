/*
 * Translates between ObservationUnit values and display text for WPF bindings, in both directions.
 * Convert hands the bound value to GetLocalizeText, a switch that picks one string from
 * Resources.Global per unit and yields string.Empty for Undefined. ConvertBack checks the
 * requested target type, then GetEnumValue maps empty text to Undefined and passes any other text
 * to GetLocalizeEnum. GetLocalizeEnum tests the text against the same resource strings one at a
 * time and falls back to Undefined. The two lookups are kept in step by hand, so a text from
 * GetLocalizeText reads back as the same unit only while both methods list that unit.
 * ConvertPackUnit is a separate static entry point that forwards a pack unit id to
 * PackUnitToObservationUnitConverter.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Converter;

namespace Pharmacy.Presentation.Converter
{
    /// <summary>
    /// Holds no fields, and every lookup is static, so one instance can be shared by any number of
    /// bindings.
    /// </summary>
    public class ObservationUnitConverter : IValueConverter
    {
        /// <summary>
        /// The parameter and culture arguments are ignored, so the text depends only on what
        /// Resources.Global returns at the moment of the call. The value is unboxed straight to
        /// ObservationUnit. A null value therefore throws NullReferenceException, and a boxed value
        /// of an unrelated type, such as a string, throws InvalidCastException; neither case
        /// returns a fallback.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return GetLocalizeText((ObservationUnit)value);
        }

        /// <summary>
        /// The reverse direction accepts a targetType of ObservationUnit or string. Any other targetType,
        /// including null, raises InvalidCastException with the type name, or "null", in the
        /// message.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Type objects are compared for exact equality. A targetType of object, or of a
            // nullable ObservationUnit, does not match and falls through to the exception.
            if (targetType == typeof(ObservationUnit) || targetType == typeof(string))
            {
                // The cast accepts a string or null, and any other value throws
                // InvalidCastException here. A null value passes this cast and GetEnumValue, then
                // throws NullReferenceException at the first Equals call in GetLocalizeEnum.
                return GetEnumValue((string)value);
            }
            throw new InvalidCastException(string.Format("Unable to cast value to \"{0}\".", null != targetType ? targetType.ToString() : "null"));
        }

        /// <summary>
        /// Treats the empty string as the text for Undefined, matching GetLocalizeText, which
        /// renders Undefined as string.Empty. This lets Undefined survive a Convert and ConvertBack
        /// round trip even though GetLocalizeEnum has no check for it. Any other text, including
        /// whitespace such as a single space, goes on to GetLocalizeEnum.
        /// </summary>
        public static ObservationUnit GetEnumValue(string type)
        {
            // The == operator on strings compares by value, so any empty string instance matches,
            // not only the string.Empty reference. Null does not match and is passed on.
            if (type == string.Empty)
            {
                return ObservationUnit.Undefined;
            }
            // Non-empty text that matches no resource string still ends as Undefined, but only
            // after GetLocalizeEnum has tried every check.
            return GetLocalizeEnum(type);
        }

        /// <summary>
        /// Maps each listed unit to its resource string by direct property access. Undefined yields
        /// string.Empty rather than null, so a bound text element shows nothing for it. A value
        /// with no case here, such as a number cast to ObservationUnit that names no member, skips
        /// every branch and reaches the final return. When adding a unit, add its case here and its
        /// check in GetLocalizeEnum together; otherwise the text displays but reads back as
        /// Undefined.
        /// </summary>
        public static string GetLocalizeText(ObservationUnit type)
        {
            // Case order has no effect here, unlike the chain of checks in GetLocalizeEnum,
            // because a value can match only one case label.
            switch (type)
            {
                // Each case returns at once, so no break statements are needed and control never
                // reaches a later case.
                case ObservationUnit.Percent:
                    return Resources.Global.ObservationUnitPercent;
                case ObservationUnit.Cups:
                    return Resources.Global.ObservationUnitCups;
                case ObservationUnit.FluidOunces:
                    return Resources.Global.ObservationUnitFluidOunces;
                case ObservationUnit.Gallons:
                    return Resources.Global.ObservationUnitGallons;
                case ObservationUnit.Pounds:
                    return Resources.Global.ObservationUnitPounds;
                case ObservationUnit.Ounces:
                    return Resources.Global.ObservationUnitOunces;
                case ObservationUnit.Pints:
                    return Resources.Global.ObservationUnitPints;
                case ObservationUnit.Quarts:
                    return Resources.Global.ObservationUnitQuarts;
                case ObservationUnit.SquareFoot:
                    return Resources.Global.ObservationUnitSquareFoot;
                case ObservationUnit.SquareInches:
                    return Resources.Global.ObservationUnitSquareInches;
                case ObservationUnit.SquareYards:
                    return Resources.Global.ObservationUnitSquareYards;
                case ObservationUnit.Tablespoons:
                    return Resources.Global.ObservationUnitTablespoons;
                case ObservationUnit.Teaspoons:
                    return Resources.Global.ObservationUnitTeaspoons;
                case ObservationUnit.PerDay:
                    return Resources.Global.ObservationUnitPerDay;
                case ObservationUnit.PerMinute:
                    return Resources.Global.ObservationUnitPerMinute;
                case ObservationUnit.Years:
                    return Resources.Global.ObservationUnitYears;
                case ObservationUnit.DegreesCelsius:
                    return Resources.Global.ObservationUnitDegreesCelsius;
                case ObservationUnit.SquareCentimetres:
                    return Resources.Global.ObservationUnitSquareCentimetres;
                case ObservationUnit.CubicCentimeters:
                    return Resources.Global.ObservationUnitCubicCentimeters;
                case ObservationUnit.Days:
                    return Resources.Global.ObservationUnitDays;
                case ObservationUnit.DegreesFahrenheit:
                    return Resources.Global.ObservationUnitDegreesFahrenheit;
                case ObservationUnit.Decagrams:
                    return Resources.Global.ObservationUnitDecagrams;
                case ObservationUnit.Decalitres:
                    return Resources.Global.ObservationUnitDecalitres;
                case ObservationUnit.Grams:
                    return Resources.Global.ObservationUnitGrams;
                case ObservationUnit.GramsPerDay:
                    return Resources.Global.ObservationUnitGramsPerDay;
                case ObservationUnit.GramsPerLitre:
                    return Resources.Global.ObservationUnitGramsPerLitre;
                case ObservationUnit.Hours:
                    return Resources.Global.ObservationUnitHours;
                case ObservationUnit.InternationalUnits:
                    return Resources.Global.ObservationUnitInternationalUnits;
                case ObservationUnit.Kilograms:
                    return Resources.Global.ObservationUnitKilograms;
                case ObservationUnit.Litres:
                    return Resources.Global.ObservationUnitLitres;
                case ObservationUnit.SquareMetres:
                    return Resources.Global.ObservationUnitSquareMetres;
                case ObservationUnit.Milliequivalents:
                    return Resources.Global.ObservationUnitMilliequivalents;
                case ObservationUnit.Milligrams:
                    return Resources.Global.ObservationUnitMilligrams;
                case ObservationUnit.MilligramsPerDay:
                    return Resources.Global.ObservationUnitMilligramsPerDay;
                case ObservationUnit.Minutes:
                    return Resources.Global.ObservationUnitMinutes;
                case ObservationUnit.Millilitres:
                    return Resources.Global.ObservationUnitMillilitres;
                case ObservationUnit.MillilitresPerSecond:
                    return Resources.Global.ObservationUnitMillilitresPerSecond;
                case ObservationUnit.MillimetersOfMercury:
                    return Resources.Global.ObservationUnitMillimetersOfMercury;
                case ObservationUnit.SquareMillimetres:
                    return Resources.Global.ObservationUnitSquareMillimetres;
                case ObservationUnit.CubicMilimeters:
                    return Resources.Global.ObservationUnitCubicMilimeters;
                case ObservationUnit.Millimoles:
                    return Resources.Global.ObservationUnitMillimoles;
                case ObservationUnit.MillimolesPerLitre:
                    return Resources.Global.ObservationUnitMillimolesPerLitre;
                case ObservationUnit.Months:
                    return Resources.Global.ObservationUnitMonths;
                case ObservationUnit.Moles:
                    return Resources.Global.ObservationUnitMoles;
                case ObservationUnit.Milliseconds:
                    return Resources.Global.ObservationUnitMilliseconds;
                case ObservationUnit.MilliUnits:
                    return Resources.Global.ObservationUnitMilliUnits;
                case ObservationUnit.Nanograms:
                    return Resources.Global.ObservationUnitNanograms;
                case ObservationUnit.Nanolitres:
                    return Resources.Global.ObservationUnitNanolitres;
                case ObservationUnit.PicogramsPerMillilitre:
                    return Resources.Global.ObservationUnitPicogramsPerMillilitre;
                case ObservationUnit.Seconds:
                    return Resources.Global.ObservationUnitSeconds;
                case ObservationUnit.Units:
                    return Resources.Global.ObservationUnitUnits;
                case ObservationUnit.EnzymeUnitPerLitre:
                    return Resources.Global.ObservationUnitEnzymeUnitPerLitre;
                case ObservationUnit.Micrograms:
                    return Resources.Global.ObservationUnitMicrograms;
                case ObservationUnit.MicrogramsPerMinute:
                    return Resources.Global.ObservationUnitMicrogramsPerMinute;
                case ObservationUnit.Microlitres:
                    return Resources.Global.ObservationUnitMicrolitres;
                case ObservationUnit.Micromoles:
                    return Resources.Global.ObservationUnitMicromoles;
                case ObservationUnit.MicromolesPerLitre:
                    return Resources.Global.ObservationUnitMicromolesPerLitre;
                case ObservationUnit.Weeks:
                    return Resources.Global.ObservationUnitWeeks;
                case ObservationUnit.Foot:
                    return Resources.Global.ObservationUnitFoot;
                case ObservationUnit.Inches:
                    return Resources.Global.ObservationUnitInches;
                case ObservationUnit.Yards:
                    return Resources.Global.ObservationUnitYards;
                case ObservationUnit.Centimetres:
                    return Resources.Global.ObservationUnitCentimetres;
                case ObservationUnit.Metres:
                    return Resources.Global.ObservationUnitMetres;
                // Undefined is the only case whose text does not come from Resources.Global.
                // GetEnumValue reverses it by mapping empty text back to Undefined.
                case ObservationUnit.Undefined:
                    return string.Empty;
            }
            // Reached only for values that match none of the cases above; the caller, including a
            // binding, receives null.
            return null;
        }

        /// <summary>
        /// Reverses GetLocalizeText by comparing the text with each resource string in turn and
        /// returning the unit of the first match. Equals with a string argument is ordinal and
        /// case-sensitive, so text that differs from a resource string only in letter case or in
        /// surrounding spaces does not match. Because the first match wins, if two resource strings
        /// ever held the same text, the unit tested earlier would always be returned and the later
        /// one could never be read back. A null argument throws NullReferenceException at the first
        /// check.
        /// </summary>
        public static ObservationUnit GetLocalizeEnum(string type)
        {
            // Example: the text returned by GetLocalizeText(ObservationUnit.Grams) fails every
            // check from Percent through Decalitres and matches at the Grams check, so it comes
            // back as Grams. Each check reads its resource property again, so one lookup can cost
            // one comparison per listed unit.
            if (type.Equals(Resources.Global.ObservationUnitPercent))
            {
                return ObservationUnit.Percent;
            }
            if (type.Equals(Resources.Global.ObservationUnitCups))
            {
                return ObservationUnit.Cups;
            }
            if (type.Equals(Resources.Global.ObservationUnitFluidOunces))
            {
                return ObservationUnit.FluidOunces;
            }
            if (type.Equals(Resources.Global.ObservationUnitGallons))
            {
                return ObservationUnit.Gallons;
            }
            if (type.Equals(Resources.Global.ObservationUnitPounds))
            {
                return ObservationUnit.Pounds;
            }
            if (type.Equals(Resources.Global.ObservationUnitOunces))
            {
                return ObservationUnit.Ounces;
            }
            if (type.Equals(Resources.Global.ObservationUnitPints))
            {
                return ObservationUnit.Pints;
            }
            if (type.Equals(Resources.Global.ObservationUnitQuarts))
            {
                return ObservationUnit.Quarts;
            }
            if (type.Equals(Resources.Global.ObservationUnitSquareFoot))
            {
                return ObservationUnit.SquareFoot;
            }
            if (type.Equals(Resources.Global.ObservationUnitSquareInches))
            {
                return ObservationUnit.SquareInches;
            }
            if (type.Equals(Resources.Global.ObservationUnitSquareYards))
            {
                return ObservationUnit.SquareYards;
            }
            if (type.Equals(Resources.Global.ObservationUnitTablespoons))
            {
                return ObservationUnit.Tablespoons;
            }
            if (type.Equals(Resources.Global.ObservationUnitTeaspoons))
            {
                return ObservationUnit.Teaspoons;
            }
            if (type.Equals(Resources.Global.ObservationUnitPerDay))
            {
                return ObservationUnit.PerDay;
            }
            if (type.Equals(Resources.Global.ObservationUnitPerMinute))
            {
                return ObservationUnit.PerMinute;
            }
            if (type.Equals(Resources.Global.ObservationUnitYears))
            {
                return ObservationUnit.Years;
            }
            if (type.Equals(Resources.Global.ObservationUnitDegreesCelsius))
            {
                return ObservationUnit.DegreesCelsius;
            }
            if (type.Equals(Resources.Global.ObservationUnitSquareCentimetres))
            {
                return ObservationUnit.SquareCentimetres;
            }
            if (type.Equals(Resources.Global.ObservationUnitCubicCentimeters))
            {
                return ObservationUnit.CubicCentimeters;
            }
            if (type.Equals(Resources.Global.ObservationUnitDays))
            {
                return ObservationUnit.Days;
            }
            if (type.Equals(Resources.Global.ObservationUnitDegreesFahrenheit))
            {
                return ObservationUnit.DegreesFahrenheit;
            }
            if (type.Equals(Resources.Global.ObservationUnitDecagrams))
            {
                return ObservationUnit.Decagrams;
            }
            if (type.Equals(Resources.Global.ObservationUnitDecalitres))
            {
                return ObservationUnit.Decalitres;
            }
            if (type.Equals(Resources.Global.ObservationUnitGrams))
            {
                return ObservationUnit.Grams;
            }
            if (type.Equals(Resources.Global.ObservationUnitGramsPerDay))
            {
                return ObservationUnit.GramsPerDay;
            }
            if (type.Equals(Resources.Global.ObservationUnitGramsPerLitre))
            {
                return ObservationUnit.GramsPerLitre;
            }
            if (type.Equals(Resources.Global.ObservationUnitHours))
            {
                return ObservationUnit.Hours;
            }
            if (type.Equals(Resources.Global.ObservationUnitInternationalUnits))
            {
                return ObservationUnit.InternationalUnits;
            }
            if (type.Equals(Resources.Global.ObservationUnitKilograms))
            {
                return ObservationUnit.Kilograms;
            }
            if (type.Equals(Resources.Global.ObservationUnitLitres))
            {
                return ObservationUnit.Litres;
            }
            if (type.Equals(Resources.Global.ObservationUnitSquareMetres))
            {
                return ObservationUnit.SquareMetres;
            }
            if (type.Equals(Resources.Global.ObservationUnitMilliequivalents))
            {
                return ObservationUnit.Milliequivalents;
            }
            if (type.Equals(Resources.Global.ObservationUnitMilligrams))
            {
                return ObservationUnit.Milligrams;
            }
            if (type.Equals(Resources.Global.ObservationUnitMilligramsPerDay))
            {
                return ObservationUnit.MilligramsPerDay;
            }
            if (type.Equals(Resources.Global.ObservationUnitMinutes))
            {
                return ObservationUnit.Minutes;
            }
            if (type.Equals(Resources.Global.ObservationUnitMillilitres))
            {
                return ObservationUnit.Millilitres;
            }
            if (type.Equals(Resources.Global.ObservationUnitMillilitresPerSecond))
            {
                return ObservationUnit.MillilitresPerSecond;
            }
            if (type.Equals(Resources.Global.ObservationUnitMillimetersOfMercury))
            {
                return ObservationUnit.MillimetersOfMercury;
            }
            if (type.Equals(Resources.Global.ObservationUnitSquareMillimetres))
            {
                return ObservationUnit.SquareMillimetres;
            }
            if (type.Equals(Resources.Global.ObservationUnitCubicMilimeters))
            {
                return ObservationUnit.CubicMilimeters;
            }
            if (type.Equals(Resources.Global.ObservationUnitMillimoles))
            {
                return ObservationUnit.Millimoles;
            }
            if (type.Equals(Resources.Global.ObservationUnitMillimolesPerLitre))
            {
                return ObservationUnit.MillimolesPerLitre;
            }
            if (type.Equals(Resources.Global.ObservationUnitMonths))
            {
                return ObservationUnit.Months;
            }
            if (type.Equals(Resources.Global.ObservationUnitMoles))
            {
                return ObservationUnit.Moles;
            }
            if (type.Equals(Resources.Global.ObservationUnitMilliseconds))
            {
                return ObservationUnit.Milliseconds;
            }
            if (type.Equals(Resources.Global.ObservationUnitMilliUnits))
            {
                return ObservationUnit.MilliUnits;
            }
            if (type.Equals(Resources.Global.ObservationUnitNanograms))
            {
                return ObservationUnit.Nanograms;
            }
            if (type.Equals(Resources.Global.ObservationUnitNanolitres))
            {
                return ObservationUnit.Nanolitres;
            }
            if (type.Equals(Resources.Global.ObservationUnitPicogramsPerMillilitre))
            {
                return ObservationUnit.PicogramsPerMillilitre;
            }
            if (type.Equals(Resources.Global.ObservationUnitSeconds))
            {
                return ObservationUnit.Seconds;
            }
            if (type.Equals(Resources.Global.ObservationUnitUnits))
            {
                return ObservationUnit.Units;
            }
            if (type.Equals(Resources.Global.ObservationUnitEnzymeUnitPerLitre))
            {
                return ObservationUnit.EnzymeUnitPerLitre;
            }
            if (type.Equals(Resources.Global.ObservationUnitMicrograms))
            {
                return ObservationUnit.Micrograms;
            }
            if (type.Equals(Resources.Global.ObservationUnitMicrogramsPerMinute))
            {
                return ObservationUnit.MicrogramsPerMinute;
            }
            if (type.Equals(Resources.Global.ObservationUnitMicrolitres))
            {
                return ObservationUnit.Microlitres;
            }
            if (type.Equals(Resources.Global.ObservationUnitMicromoles))
            {
                return ObservationUnit.Micromoles;
            }
            if (type.Equals(Resources.Global.ObservationUnitMicromolesPerLitre))
            {
                return ObservationUnit.MicromolesPerLitre;
            }
            if (type.Equals(Resources.Global.ObservationUnitWeeks))
            {
                return ObservationUnit.Weeks;
            }
            if (type.Equals(Resources.Global.ObservationUnitFoot))
            {
                return ObservationUnit.Foot;
            }
            if (type.Equals(Resources.Global.ObservationUnitInches))
            {
                return ObservationUnit.Inches;
            }
            if (type.Equals(Resources.Global.ObservationUnitYards))
            {
                return ObservationUnit.Yards;
            }
            if (type.Equals(Resources.Global.ObservationUnitCentimetres))
            {
                return ObservationUnit.Centimetres;
            }
            if (type.Equals(Resources.Global.ObservationUnitMetres))
            {
                return ObservationUnit.Metres;
            }
            // Unmatched text ends here as Undefined rather than throwing. This includes the text
            // of a unit that has a case in GetLocalizeText but no check above, so invalid input
            // from the UI becomes Undefined silently.
            return ObservationUnit.Undefined;
        }

        /// <summary>
        /// Forwards the pack unit id unchanged to PackUnitToObservationUnitConverter and returns
        /// its result. None of the resource-text lookups in this class take part.
        /// </summary>
        public static ObservationUnit ConvertPackUnit(Guid packUnitUniqueId)
        {
            return PackUnitToObservationUnitConverter.Convert(packUnitUniqueId);
        }
    }
}
