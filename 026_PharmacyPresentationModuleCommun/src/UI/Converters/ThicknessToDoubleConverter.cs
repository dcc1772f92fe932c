/*
 * Extracts one side of a Thickness as a double, chosen by the Extract property, so that one side
 * can be bound to a numeric property; conversion works in one direction only.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Pharmacy.Presentation.Module.Communications.UI.Converters
{
    [ValueConversion(typeof (Thickness), typeof (double))]
    public class ThicknessToDoubleConverter : IValueConverter
    {
        public enum ThicknessToDoubleExtractValue
        {
            Left,
            Right,
            Top,
            Bottom
        }

        #region Public Properties

        /// <summary>
        /// Defaults to Left, the enum's zero value, when it is not set.
        /// </summary>
        public ThicknessToDoubleExtractValue Extract { get; set; }

        #endregion

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxing cast: a value that is not a boxed Thickness throws instead of converting.
            var thickness = (Thickness) value;

            switch (Extract)
            {
                case ThicknessToDoubleExtractValue.Left:
                    return thickness.Left;

                case ThicknessToDoubleExtractValue.Right:
                    return thickness.Right;

                case ThicknessToDoubleExtractValue.Top:
                    return thickness.Top;

                case ThicknessToDoubleExtractValue.Bottom:
                    return thickness.Bottom;
                default:
                    // Reached only for Extract values outside the four named members, such as an
                    // integer cast to the enum.
                    throw new ArgumentOutOfRangeException();
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
