/*
 * Lets a group of radio buttons bind to one value. Each button's parameter names the value it
 * stands for: Convert checks whether the bound value matches it, and ConvertBack writes the
 * parameter back only when the button becomes checked.
 */
using System;
using System.Windows.Data;
using Pharmacy.DataContract.Prescription.Enum;

namespace Pharmacy.Presentation.Converter
{
    public class RadioButtonCheckedConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return false;

            // Checks run in this order: BalanceOwingReleaseMode, any other enum, bool, then
            // integer. Enum.Parse throws if the parameter names no member.
            if (value is BalanceOwingReleaseMode && parameter is string)
                return value.Equals(Enum.Parse(typeof(BalanceOwingReleaseMode), (string)parameter));

            if (value is Enum && parameter is string)
                return value.Equals(Enum.Parse(value.GetType(), (string)parameter));

            if (value is bool && parameter is string)
                return value.Equals(System.Convert.ToBoolean(parameter));

            // Example: value 2 with parameter "2" gives true. A value of another numeric type,
            // such as long, never equals the boxed int.
            return value.Equals(System.Convert.ToInt32(parameter));
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Anything but true does nothing, so unchecking one button does not overwrite the
            // value chosen by another.
            if (!value.Equals(true))
                return Binding.DoNothing;

            return parameter;
        }
    }
}
