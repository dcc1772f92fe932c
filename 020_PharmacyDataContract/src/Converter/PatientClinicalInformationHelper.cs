/*
 * Computes patient height, weight and creatinine-clearance values. Height lookups rely on the list
 * that HeightConverter builds in its static constructor. The creatinine methods match formula
 * names as exact, case-sensitive strings, so GetCalculatedFomula and CalculateCreatinineClearance
 * must list the same names.
 */
using System;
using System.Linq;
using Infrastructure.Common;
using Infrastructure.Common.Converter;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.Converter
{
    public class PatientClinicalInformationHelper
    {
        /// <summary>
        /// Orders the whole list by the absolute difference between each entry's Value and
        /// metricHeight, then takes the first entry. OrderBy is stable, so on a tie the earlier
        /// entry in the list wins, and an empty list throws from First.
        /// </summary>
        public static ImperialUnit ClosestImperialHeight(short metricHeight)
        {
            return
                HeightConverter.HeightImperialUnitList.OrderBy(heightItem => Math.Abs(heightItem.Value - metricHeight))
                    .First();
        }

        public static short? CalculateMetricHeightValue(int? feet, int? inches)
        {
            var converter = new CentimeterFeetConverter();
            // Missing feet or inches count as 0, so (null, 5) converts as 0 ft 5 in. The method
            // never returns null, despite its nullable return type.
            var imperial = new HeightImperialUnit
                           {
                               Feet = (ushort)(feet ?? 0),
                               Inches = (ushort)(inches ?? 0)
                           };

            return (short)converter.ConvertBack(imperial);
        }

        public static int HeightInchesMaxValue(int? feet)
        {
            // A null feet compares false and gives 11. At 9 feet the inches are capped at 9, so
            // the highest pair allowed is 9 ft 9 in.
            return feet >= 9 ? 9 : 11;
        }

        public static decimal RoundWeight(decimal weight)
        {
            // Math.Round on decimal uses banker's rounding: 72.345 becomes 72.34, and 72.355
            // becomes 72.36.
            return Math.Round(weight, 2);
        }

        public static bool GetCalculatedFomula(CreatinineClearanceFormulaDataContract formula)
        {
            if (formula.FormulaName == "Cockcroft - Gault" || formula.FormulaName == "Schwartz")
            {
                return true;
            }

            return false;
        }

        public static short CalculateCreatinineClearance(string creatinineClearanceFormulaName, short serumCreatinine,
            decimal weight, int years, PersonGender personGender, short height)
        {
            switch (creatinineClearanceFormulaName)
            {
                // Example: a male aged 40, weight 70, height 180, creatinine 100. The ideal weight
                // is 50 + 0.9 × 28 = 75.2, so the lower value, 70, is used. 100 × 70 / 81.4 ≈
                // 85.995, which rounds to 86. At a height of 152 or less, the actual weight is
                // always used.
                case ("Cockcroft - Gault"):
                    var constant = personGender == PersonGender.Female ? 0.85m : 1;
                    var idealWeight = height > 152 ? GetIdealWeight(height, personGender) : weight;
                    var numerator = (140 - years) * (weight < idealWeight ? weight : idealWeight);
                    var denominator = serumCreatinine * (0.814m);
                    return denominator != 0 ? (short)decimal.Round(numerator / denominator * constant, MidpointRounding.ToEven) : (short)0;

                // Example: age 10, height 140, creatinine 50 gives 140 × 48.62 / 50 = 136.136,
                // which rounds to 136. Past 18 years the constant is 0, so the result is 0.
                case ("Schwartz"):
                    var kvalue = height * GetSchwartzConstant(years, personGender);
                    return serumCreatinine != 0 ? (short)decimal.Round(kvalue / serumCreatinine, MidpointRounding.ToEven) : (short)0;

                // Any name other than the two exact strings yields 0.
                default:
                    return 0;
            }
        }

        private static decimal GetIdealWeight(short height, PersonGender gender)
        {
            switch (gender)
            {
                // Unknown uses the male formula. Any other enum value returns decimal.MaxValue,
                // which makes the caller keep the actual weight.
                case PersonGender.Unknown:
                case PersonGender.Male:
                    return (decimal)(50.0 + 0.9 * (height - 152));
                case PersonGender.Female:
                    return (decimal)(45.5 + 0.9 * (height - 152));
                default:
                    return decimal.MaxValue;
            }
        }

        private static decimal GetSchwartzConstant(int years, PersonGender personGender)
        {
            // Constants by age: under 2 is 39.78; 2 to 12 is 48.62; 13 to 18 is 48.62 for females
            // and 61.88 otherwise; older is 0.
            if (years < 2)
                return (decimal)39.78;
            if (years < 13)
                return (decimal)48.62;
            if (years <= 18)
            {
                if (personGender == PersonGender.Female)
                    return (decimal)48.62;
                return (decimal)61.88;
            }
            return 0;
        }
    }
}
