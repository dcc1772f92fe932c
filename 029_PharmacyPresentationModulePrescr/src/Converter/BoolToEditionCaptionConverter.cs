/*
 * Turns a boolean into a caption for binding: false gives the edit caption and true gives the save
 * caption. It only converts one way.
 */
using System;
using System.Globalization;
using System.Windows.Data;

using Pharmacy.Presentation.Module.Prescription.Resources;

namespace Pharmacy.Presentation.Module.Prescription.Converter
{
  public class BoolToEditionCaptionConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // Unboxing cast, so a null or non-bool value throws instead of choosing a caption.
      if (!(bool)value)
      {
        return Global.EditCaption;
      }
      return Global.SaveCaption;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // One-way only: binding back from the caption is not supported.
      throw new NotImplementedException();
    }
  }
}
