/*
 * Shows system folder names in the current UI language and returns user folder names unchanged;
 * ConvertBack passes the value through as is.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Infrastructure.DataContract.Communication.Common;
using WPFLocalizeExtension.Engine;

namespace Pharmacy.Presentation.Module.Communications.UI.Converters
{
    [ValueConversion(typeof(string), typeof(string))]
    public class SystemFolderNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var userFolder = value as string;

            if (!string.IsNullOrWhiteSpace(userFolder) && SystemFolder.IsSystemFolder(userFolder))
            {
                // Spaces are removed before normalizing, so "A B" becomes "AB". The resource key
                // is the normalized name followed by "Folder". If the lookup yields no string, the
                // result is null.
                userFolder = userFolder.Replace(" ", string.Empty);
                userFolder = LocalizeDictionary.Instance.GetLocalizedObject("Pharmacy.Presentation.Module.Communications","ConvertersLocalization", SystemFolder.Normalize(userFolder) + "Folder",LocalizeDictionary.Instance.Culture) as string;
            }

            return userFolder;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
