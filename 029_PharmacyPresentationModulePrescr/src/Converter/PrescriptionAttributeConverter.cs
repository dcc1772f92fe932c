/*
 * Maps a PrescriptionAttribute value to its localized label from the Global resources. The static
 * GetLocalizeText holds the mapping, so code outside a binding can reuse it. Only the forward
 * direction is supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;

using Infrastructure.DataContract.Enum;
using Pharmacy.Presentation.Module.Prescription.Resources;

namespace Pharmacy.Presentation.Module.Prescription.Converter
{
  public class PrescriptionAttributeConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // Unboxing cast, so a value that is not a PrescriptionAttribute, or a null, throws.
      return GetLocalizeText((PrescriptionAttribute)value);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // One-way converter: labels are never mapped back to the enum.
      throw new NotImplementedException();
    }

    /// <summary>
    /// Five attributes have a label: Signed, Verbal, OverTheCounter, ReferenceRx and
    /// AdministrativeService. Any other value falls to the default branch.
    /// </summary>
    public static string GetLocalizeText(PrescriptionAttribute prescriptionAttribute)
    {
      switch (prescriptionAttribute)
      {
        case PrescriptionAttribute.Signed:
          return Global.PrescriptionAttributeSigned;
        case PrescriptionAttribute.Verbal:
          return Global.PrescriptionAttributeVerbal;
        case PrescriptionAttribute.OverTheCounter:
          return Global.PrescriptionOverTheCounter;
        case PrescriptionAttribute.ReferenceRx:
          return Global.PrescriptionAttributeReferenceRx;
        case PrescriptionAttribute.AdministrativeService:
          return Global.PrescriptionAttributeAdministrativeService;
        // An unmapped attribute yields null rather than an exception, so callers must handle a
        // missing label.
        default:
          return null;
      }
    }
  }
}
