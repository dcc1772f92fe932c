/*
 * Turns a boolean into the text of the folder-pane toggle button, ">" for true and "<" for false.
 * Converting back gives true only for the exact string ">" and false for anything else, including
 * null.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Pharmacy.Presentation.Module.Communications.UI.Converters
{
    [ValueConversion(typeof(bool), typeof(string))]
    public class BooleanToFolderVisibilityButtonContentConverter : IValueConverter
    {

        /// <summary>
        /// The value must be a non-null bool, because the unboxing cast throws for null or any
        /// other type.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // if value == true --> return >
            // if value == false --> return <

            return true == (bool)value ? ">" : "<";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Equals(value, ">");
        }
    }
}
