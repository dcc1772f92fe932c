/*
 * Turns an EnumLanguage value into its localized display name from the Global resources, for
 * one-way bindings. The static lookup can also be called directly.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Infrastructure.DataContract.Enum;
using Pharmacy.Presentation.Resources;

namespace Pharmacy.Presentation.Converter
{
    public class LanguageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value is unboxed straight to EnumLanguage, so null or a value of another type
            // throws.
            return GetLocalizeText((EnumLanguage) value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Converting text back is not supported, so a two-way binding would throw here.
            throw new NotImplementedException();
        }

        public static string GetLocalizeText(EnumLanguage personLanguage)
        {
            switch (personLanguage)
            {
                case EnumLanguage.English:
                    return Global.LanguageEnglish;
                case EnumLanguage.French:
                     return Global.LanguageFrench;
                case EnumLanguage.Italian:
                     return Global.LanguageItalian;
                case EnumLanguage.Spanish:
                    return Global.LanguageSpanish;
                case EnumLanguage.Vietnamese:
                    return Global.LanguageVietnamese;
                case EnumLanguage.Chinese:
                    return Global.LanguageChinese;
                // Any language not listed, such as a newly added enum member, displays as an empty
                // string.
                default:
                    return string.Empty;
            }
        }
    }
}
