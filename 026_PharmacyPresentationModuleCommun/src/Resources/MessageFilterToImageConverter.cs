/*
 * Converts a message filter into the pack URI string of an image. Only Fax gets an image; All and
 * any other value give null, so nothing is shown. Converting back maps any string that contains
 * "Fax" to Fax, and every other value, null included, to All.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Data;

namespace Pharmacy.Presentation.Module.Communications.Resources
{
    using MessageFilter = Pharmacy.Presentation.Module.Communications.Utils.MessageFilter.MessageFilterEnum;

    [ValueConversion(typeof(MessageFilter), typeof(string))]
    public class MessageFilterToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any value that is not a MessageFilter, including null, is treated as All.
            var messageFilter = value is MessageFilter ? (MessageFilter)value : MessageFilter.All;
            if (messageFilter == MessageFilter.All) return null;
            if (messageFilter == MessageFilter.Fax)
                return "/Pharmacy.Presentation.Module.Communications;component/Resources/Images/Fax.png";
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var strValue = value as string;
            if (strValue == null) return MessageFilter.All;

            // This is a substring match, so the Fax image path itself converts back to Fax.
            if (strValue.Contains("Fax")) return MessageFilter.Fax;
            return MessageFilter.All;
        }
    }
}
