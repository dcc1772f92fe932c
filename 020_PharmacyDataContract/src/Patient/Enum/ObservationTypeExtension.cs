/*
 * Converts observation types to display text and back. GetLocalizedText returns the resource
 * string for a type, either in a given culture or from the parameterless Global properties. It
 * returns an empty string for Undefined and null for any value it does not list. GetEnumValue
 * reverses this by comparing the text with those same parameterless properties, so text fetched
 * for another culture may match none of them and fall back to Undefined. For example, feeding
 * GetLocalizedText(ObservationType.HeartBeat) back into GetEnumValue gives HeartBeat, and empty
 * text gives Undefined.
 */
using System.Globalization;
using Infrastructure.Common.Resources;

namespace Pharmacy.DataContract.Patient.Enum
{
    public static class ObservationTypeExtension
    {
        /// <summary>
        /// With a null cultureInfo, each case reads the Global property. With a culture, it calls
        /// ResourceManager.GetString with the key ObservationType followed by the type name, such
        /// as ObservationTypeHeartBeat.
        /// </summary>
        public static string GetLocalizedText(this ObservationType type, CultureInfo cultureInfo = null)
        {
            switch (type)
            {
                case ObservationType.BodyHeightMeasured:
                    return cultureInfo != null ? Global.ResourceManager.GetString("ObservationTypeBodyHeightMeasured", cultureInfo) : Global.ObservationTypeBodyHeightMeasured;

                case ObservationType.BodyHeightStated:
                    return cultureInfo != null ? Global.ResourceManager.GetString("ObservationTypeBodyHeightStated", cultureInfo) : Global.ObservationTypeBodyHeightStated;

                case ObservationType.BodyWeightMeasured:
                    return cultureInfo != null ? Global.ResourceManager.GetString("ObservationTypeBodyWeightMeasured", cultureInfo) : Global.ObservationTypeBodyWeightMeasured;

                case ObservationType.BodyWeightStated:
                    return cultureInfo != null ? Global.ResourceManager.GetString("ObservationTypeBodyWeightStated", cultureInfo) : Global.ObservationTypeBodyWeightStated;

                case ObservationType.HeartBeat:
                    return cultureInfo != null ? Global.ResourceManager.GetString("ObservationTypeHeartBeat", cultureInfo) : Global.ObservationTypeHeartBeat;

                case ObservationType.BloodPressure:
                    return cultureInfo != null ? Global.ResourceManager.GetString("ObservationTypeBloodPressure", cultureInfo) : Global.ObservationTypeBloodPressure;

                case ObservationType.IntravascularSystolic:
                    return cultureInfo != null ? Global.ResourceManager.GetString("ObservationTypeIntravascularSystolic", cultureInfo) : Global.ObservationTypeIntravascularSystolic;

                case ObservationType.IntravascularDiastolic:
                    return cultureInfo != null ? Global.ResourceManager.GetString("ObservationTypeIntravascularDiastolic", cultureInfo) : Global.ObservationTypeIntravascularDiastolic;

                case ObservationType.BodyTemperature:
                    return cultureInfo != null ? Global.ResourceManager.GetString("ObservationTypeBodyTemperature", cultureInfo) : Global.ObservationTypeBodyTemperature;

                case ObservationType.GlucoseTestAuto:
                    return cultureInfo != null ? Global.ResourceManager.GetString("ObservationTypeGlucoseTestAuto", cultureInfo) : Global.ObservationTypeGlucoseTestAuto;

                case ObservationType.GlucoseTestManual:
                    return cultureInfo != null ? Global.ResourceManager.GetString("ObservationTypeGlucoseTestManual", cultureInfo) : Global.ObservationTypeGlucoseTestManual;

                case ObservationType.RespiratoryRate:
                    return cultureInfo != null ? Global.ResourceManager.GetString("ObservationTypeRespiratoryRate", cultureInfo) : Global.ObservationTypeRespiratoryRate;

                // Undefined maps to an empty string, which GetEnumValue turns back into Undefined,
                // so this pair round-trips.
                case ObservationType.Undefined:
                    return string.Empty;
            }

            // Reached for any enum value that no case names, such as an int cast to
            // ObservationType.
            return null;
        }

        /// <summary>
        /// Only the exact empty string goes straight to Undefined; a null argument goes on to
        /// GetLocalizedEnum, where type.Equals throws NullReferenceException.
        /// </summary>
        public static ObservationType GetEnumValue(string type)
        {
            return type != string.Empty ? GetLocalizedEnum(type) : ObservationType.Undefined;
        }

        /// <summary>
        /// string.Equals here is ordinal and case-sensitive, so text that differs from a resource
        /// string only in case or surrounding spaces does not match. The checks run from top to
        /// bottom and the first equal string wins, so if two resources hold the same text, the
        /// earlier type is returned.
        /// </summary>
        private static ObservationType GetLocalizedEnum(string type)
        {
            if (type.Equals(Global.ObservationTypeBodyHeightMeasured))
            {
                return ObservationType.BodyHeightMeasured;
            }

            if (type.Equals(Global.ObservationTypeBodyHeightStated))
            {
                return ObservationType.BodyHeightStated;
            }

            if (type.Equals(Global.ObservationTypeBodyWeightMeasured))
            {
                return ObservationType.BodyWeightMeasured;
            }

            if (type.Equals(Global.ObservationTypeBodyWeightStated))
            {
                return ObservationType.BodyWeightStated;
            }

            if (type.Equals(Global.ObservationTypeHeartBeat))
            {
                return ObservationType.HeartBeat;
            }

            if (type.Equals(Global.ObservationTypeBloodPressure))
            {
                return ObservationType.BloodPressure;
            }

            if (type.Equals(Global.ObservationTypeIntravascularSystolic))
            {
                return ObservationType.IntravascularSystolic;
            }

            if (type.Equals(Global.ObservationTypeIntravascularDiastolic))
            {
                return ObservationType.IntravascularDiastolic;
            }

            if (type.Equals(Global.ObservationTypeBodyTemperature))
            {
                return ObservationType.BodyTemperature;
            }

            if (type.Equals(Global.ObservationTypeGlucoseTestAuto))
            {
                return ObservationType.GlucoseTestAuto;
            }

            if (type.Equals(Global.ObservationTypeGlucoseTestManual))
            {
                return ObservationType.GlucoseTestManual;
            }

            if (type.Equals(Global.ObservationTypeRespiratoryRate))
            {
                return ObservationType.RespiratoryRate;
            }

            // Fallback for any text, including whitespace alone, that equals none of the twelve
            // resource strings above.
            return ObservationType.Undefined;
        }
    }
}
