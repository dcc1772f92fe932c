using System;
using System.Globalization;
using System.Windows.Data;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.Converter
{
    /// <summary>
    /// Converts the pregnancy answer to the localized Yes or No text (empty when undefined) and back.
    /// </summary>
    public class PregnantTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch ((PregnantType)value)
            {
                case PregnantType.Yes:
                    return Resources.Global.Yes;
                case PregnantType.No:
                    return Resources.Global.No;
                default:
                    return string.Empty;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var text = (string)value;
            if (text == Resources.Global.Yes)
            {
                return PregnantType.Yes;
            }
            return text == Resources.Global.No ? PregnantType.No : PregnantType.Undefined;
        }
    }
}
