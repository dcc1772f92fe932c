using System;
using System.Globalization;
using System.Windows.Data;
using Pharmacy.Presentation.Module.Communications.Utils;

namespace Pharmacy.Presentation.Module.Communications.UI.Converters
{
    /// <summary>
    /// Shows the name of a "Name &lt;address&gt;" text, or the address when it has no name.
    /// </summary>
    public class NameAddressToNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return EmailUtils.GetName(value as string);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
