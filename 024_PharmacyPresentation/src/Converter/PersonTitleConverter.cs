/*
 * Maps an EnumPersonTitle to its localized title text from the common resources, for one-way
 * bindings. The static lookup is public for direct use.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Pharmacy.DataContract.Common;
using Ressource = Pharmacy.DataContract.Ressource;

namespace Pharmacy.Presentation.Converter
{
    public class PersonTitleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxing requires an EnumPersonTitle, so null throws.
            return GetLocalizeText((EnumPersonTitle) value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Not supported, so two-way bindings fail here.
            throw new NotImplementedException();
        }

        #region Public Methods

        public static string GetLocalizeText(EnumPersonTitle personTitle)
        {
            switch (personTitle)
            {
                // Unknown has its own resource text rather than falling into the default.
                case EnumPersonTitle.Unknown:
                    return Ressource.Common.EnumPersonTitle.Unknown;
                case EnumPersonTitle.Mister:
                    return Ressource.Common.EnumPersonTitle.Mister;
                case EnumPersonTitle.Miss:
                    return Ressource.Common.EnumPersonTitle.Miss;
                case EnumPersonTitle.Misses:
                    return Ressource.Common.EnumPersonTitle.Misses;
                // Only values outside the four named titles produce an empty string.
                default:
                    return string.Empty;
            }
        }

        #endregion
    }
}
