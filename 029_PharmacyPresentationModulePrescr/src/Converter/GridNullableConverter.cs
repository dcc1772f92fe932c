/*
 * Shows a grid cell value as culture-formatted text, with null shown as an empty string.
 * Converting back, a lone backspace character or empty text becomes null, and any other value is
 * returned unchanged.
 */
using System;
using System.Globalization;
using System.Windows.Data;

using Pharmacy.Presentation.Module.Prescription.Resources;

namespace Pharmacy.Presentation.Module.Prescription.Converter
{
  public class GridNullableConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      if (value != null)
      {
        return string.Format(culture, "{0}", value);
      }
      return string.Empty;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // The cast fails for a non-string value. A single backspace character is treated as clearing
      // the cell.
      if (((string)value) == "\b")
      {
        value = null;
      }
      // Formatting null gives an empty string. Both null and "" therefore return null, while "12"
      // comes back as the string "12", unparsed.
      if (!string.IsNullOrEmpty(string.Format(culture, "{0}", value)))
      {
        return value;
      }
      return null;
    }
  }
}
