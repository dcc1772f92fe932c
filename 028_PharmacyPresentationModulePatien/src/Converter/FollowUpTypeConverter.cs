using System;
using System.Globalization;
using System.Windows.Data;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.Presentation.Converter
{
    /// <summary>
    /// Converts follow-up types to their localized labels and back.
    /// </summary>
    public class FollowUpTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return EnumHelper<FollowUpType>.GetLocalizedText((FollowUpType)value, culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return EnumHelper<FollowUpType>.GetEnumByLocalizedText((string)value, culture);
        }
    }
}
