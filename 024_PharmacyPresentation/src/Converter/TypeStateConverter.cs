/*
 * Maps a TypeState to its localized text from the EnumTypeState resources, for one-way bindings.
 * The public static lookup can be called directly.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Pharmacy.DataContract.Common;
using Ressource = Pharmacy.DataContract.Ressource;

namespace Pharmacy.Presentation.Converter
{
    public class TypeStateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value is unboxed to TypeState, so null throws.
            return GetLocalizeText((TypeState) value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Converting back is not supported.
            throw new NotImplementedException();
        }

        #region Public Methods

        public static string GetLocalizeText(TypeState status)
        {
            switch (status)
            {
                // Each of the six states has its own entry in a resource class named
                // EnumTypeState, not TypeState.
                case TypeState.Active:
                    return Ressource.Common.EnumTypeState.Active;
                case TypeState.Deceased:
                    return Ressource.Common.EnumTypeState.Deceased;
                case TypeState.Holiday:
                    return Ressource.Common.EnumTypeState.Holiday;
                case TypeState.Inactive:
                    return Ressource.Common.EnumTypeState.Inactive;
                case TypeState.Delete:
                    return Ressource.Common.EnumTypeState.Delete;
                case TypeState.Others:
                    return Ressource.Common.EnumTypeState.Others;
                // Any other value displays as empty text.
                default:
                    return string.Empty;
            }
        }

        #endregion
    }
}
