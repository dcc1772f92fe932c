/*
 * Converts a message filter into its display name from the Global resources, and converts back.
 * All and Fax map to their own resource strings, and any other enum value gives null. Converting
 * back, only the Fax name yields Fax; everything else, null included, yields All.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Data;

namespace Pharmacy.Presentation.Module.Communications.Resources
{
    using MessageFilter = Pharmacy.Presentation.Module.Communications.Utils.MessageFilter.MessageFilterEnum;

    [ValueConversion(typeof(MessageFilter), typeof(string))]
    public class MessageFilterToNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any value that is not a MessageFilter, such as null, takes the All branch and shows
            // the All name.
            var messageFilter = value is MessageFilter ? (MessageFilter)value : MessageFilter.All;
            if (messageFilter == MessageFilter.All) return Global.MessageFilterAll;
            if (messageFilter == MessageFilter.Fax) return Global.MessageFilterFax;
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var strValue = value as string;
            if (strValue == null) return MessageFilter.All;
            // This compares the whole string without regard to case, unlike the substring check in
            // the image converter.
            if (strValue.Equals(Global.MessageFilterFax, StringComparison.InvariantCultureIgnoreCase))
                return MessageFilter.Fax;
            return MessageFilter.All;
        }
    }
}
