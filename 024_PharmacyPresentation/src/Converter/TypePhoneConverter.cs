/*
 * Maps a phone contact type to its localized label from the common resources, for one-way
 * bindings. The static lookup is open to direct callers.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Pharmacy.DataContract.Common;
using Ressource = Pharmacy.DataContract.Ressource;

namespace Pharmacy.Presentation.Converter
{
    public class TypePhoneConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxes straight to TypePhoneContactInfo, so null throws.
            return GetLocalizeText((TypePhoneContactInfo)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Converting back is not supported.
            throw new NotImplementedException();
        }

        public static string GetLocalizeText(TypePhoneContactInfo typePhone)
        {
            switch (typePhone)
            {
                case TypePhoneContactInfo.Home:
                    return Ressource.Common.TypePhoneContactInfo.Home;
                case TypePhoneContactInfo.Work:
                    return Ressource.Common.TypePhoneContactInfo.Work;
                case TypePhoneContactInfo.Cell:
                    return Ressource.Common.TypePhoneContactInfo.Cell;
                case TypePhoneContactInfo.Fax:
                    return Ressource.Common.TypePhoneContactInfo.Fax;
                case TypePhoneContactInfo.Pager:
                    return Ressource.Common.TypePhoneContactInfo.Pager;
                case TypePhoneContactInfo.Others:
                    return Ressource.Common.TypePhoneContactInfo.Others;
                // Unlike the other converters here, an unlisted value returns null instead of an
                // empty string. Callers that concatenate or measure the result must allow for
                // null.
                default:
                    return null;
            }
        }
    }
}
