/*
 * Maps a bound AdviceTransmissionMode value to localized display text for one-way WPF bindings.
 * ConvertBack always throws NotSupportedException, so the converter cannot write a value back to
 * the source.
 */
using System;
using System.Windows.Data;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using WPFLocalizeExtension.Extensions;
using System.Globalization;

namespace Pharmacy.Presentation.Converter
{
    /// <summary>
    /// Convert <see cref="AdviceTransmissionMode"/> to display form.
    /// </summary>
    public class AdviceModeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            object returnValue;

            // Null gives an empty string rather than null, so the target shows blank text.
            if (value == null)
            {
                returnValue = string.Empty;
            }
            else
            {
                // The unboxing cast throws InvalidCastException when the bound object cannot be
                // unboxed to this enum, for example a string.
                returnValue = EnumHelper<AdviceTransmissionMode>.GetLocalizedText((AdviceTransmissionMode)value, null);
            }
            return returnValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
