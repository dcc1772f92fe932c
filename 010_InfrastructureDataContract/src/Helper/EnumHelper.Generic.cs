/*
 * Generic helpers that list, describe, localize and look up members of the enum TEnum. Value lists
 * come from Enum.GetValues. Localized text is delegated to EnumResourceAttributeHelper, which
 * reads the resources named by the enum's EnumResourceAttribute. StringDataContract pairs are
 * built from the English and French texts. Description lookups read DescriptionAttribute through
 * reflection. TEnum is unconstrained, so a non-enum type argument fails at runtime inside
 * Enum.GetValues or the reflection calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Formatter;
using System.Linq.Expressions;

namespace Infrastructure.DataContract.Helper
{
    public static class EnumHelper<TEnum>
    {
        public static TEnum[] GetValuesExcept(TEnum exclude)
        {
            return GetValuesExcept(new TEnum[] { exclude });
        }

        public static TEnum[] GetValuesExcept(TEnum[] exclude)
        {
            // Values keep Enum.GetValues order, and excluded values are matched by default
            // equality. An empty exclude array returns every value.
            return System.Enum.GetValues(typeof(TEnum)).Cast<TEnum>().Where(val => !exclude.Contains(val)).ToArray();
        }

        public static TEnum[] GetValues()
        {
            return GetValuesExcept(new TEnum[] { });
        }

        public static string GetLocalizedText(TEnum enumValue, CultureInfo culture = null)
        {
            // A new helper is built on each call, so the attribute and resource property are
            // looked up by reflection every time.
            EnumResourceAttributeHelper resHelper = new EnumResourceAttributeHelper(typeof(TEnum));
            return resHelper.GetLocalizedText(enumValue, culture);
        }

        public static string GetLocalizedText(Type enumType, object enumValue, CultureInfo culture = null)
        {
            // Unlike the generic overload, this one checks its arguments and accepts an enum type
            // known only at runtime.
            if (enumType == null)
                throw new ArgumentNullException("enumType");
            if (enumValue == null)
                throw new ArgumentNullException("enumValue");
            EnumResourceAttributeHelper resHelper = new EnumResourceAttributeHelper(enumType);
            return resHelper.GetLocalizedText(enumValue, culture);
        }

        public static string GetFlagLocalizedText(TEnum enumValue, CultureInfo culture = null)
        {
            EnumResourceAttributeHelper resHelper = new EnumResourceAttributeHelper(typeof(TEnum));
            // Splits a flags value into its set flags, then joins their localized texts.
            return resHelper.GetFlagLocalizedText(GetFlags(enumValue), culture);
        }

        public static IEnumerable<System.Enum> GetFlags(object enumValue)
        {
            return Infrastructure.DataContract.Helper.EnumHelper.GetFlags(enumValue);
        }

        public static StringDataContract GetStringDataContract(TEnum enumValue)
        {
            // English text goes first and French second, the same argument order
            // StringDataContractHelper uses.
            return new StringDataContract(GetLocalizedText(enumValue, StringDataContract.EnglishCultureInfo),
                                          GetLocalizedText(enumValue, StringDataContract.FrenchCultureInfo));
        }

        public static Dictionary<TEnum, string> GetAllLocalizedTexts(CultureInfo culture = null)
        {
            // Keys come from Enum.GetValues. Two member names sharing one value would produce a
            // duplicate key, which ToDictionary rejects with an exception.
            return System.Enum.GetValues(typeof (TEnum)).Cast<TEnum>()
                .ToDictionary(element => element, element =>
                    EnumHelper<TEnum>.GetLocalizedText(element, culture));
        }

        public static Dictionary<TEnum, StringDataContract> GetAllStringDataContracts(Func<TEnum, bool> filteredFunc = null)
        {
            var query = System.Enum.GetValues(typeof(TEnum)).Cast<TEnum>();
            if (filteredFunc != null)
            {
                // The filter only narrows which values are included; texts are still built in both
                // cultures.
                query = query.Where(i => filteredFunc(i));
            }

            return query.ToDictionary(element => element, EnumHelper<TEnum>.GetStringDataContract);
        }

        public static string GetEnumName(TEnum value)
        {
            return System.Enum.GetName(value.GetType(), value);
        }

        public static string GetEnumDescription(TEnum value)
        {
            // Looks up the field named by ToString, so the value must be a single defined member.
            // An undefined or combined flags value names no field, and the next line then fails on
            // null. A member without Description returns an empty string.
            var fieldInfo = value.GetType().GetField(value.ToString());
            var attributes = (DescriptionAttribute[])fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
            return attributes.Length > 0 ? attributes[0].Description : string.Empty;
        }

        public static TEnum GetEnumByLocalizedText(string value, CultureInfo cultureInfo = null)
        {
            foreach (TEnum iEnum in GetValues())
            {
                var name = EnumHelper<TEnum>.GetLocalizedText(iEnum, cultureInfo);
                // Matches case-insensitively against the text in the given culture, or the current
                // UI culture when none is given. The first match in value order wins. No match
                // returns default(TEnum), the zero value, which looks the same as a real member
                // whose value is zero.
                if (string.Compare(value, name, true) == 0)
                    return iEnum;
            }
            return default(TEnum);
        }

        public static TEnum GetEnumByDescription(string value)
        {
            foreach (TEnum iEnum in GetValues())
            {
                var fieldInfo = iEnum.GetType().GetField(iEnum.ToString());
                var attributes = (DescriptionAttribute[])fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
                // Blank descriptions never match, and the comparison ignores case under invariant
                // rules; no match also falls back to default(TEnum).
                if (attributes.Length > 0 && attributes.Any(i => !string.IsNullOrWhiteSpace(i.Description) && i.Description.Equals(value, StringComparison.InvariantCultureIgnoreCase)))
                    return iEnum;
            }
            return default(TEnum);
        }
    }
}
