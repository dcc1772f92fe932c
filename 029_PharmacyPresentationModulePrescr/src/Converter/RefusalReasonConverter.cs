/*
 * Maps an RxRefusalReason value to its localized label from the Global resources. The static
 * GetLocalizeText holds the mapping so other code can reuse it. It only converts forward.
 */
using System;
using System.Globalization;
using System.Windows.Data;

using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.Presentation.Module.Prescription.Resources;

namespace Pharmacy.Presentation.Module.Prescription.Converter
{
  public class RefusalReasonConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // Unboxing cast, so a null or a value of another type throws before any lookup.
      return GetLocalizeText((RxRefusalReason)value);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // One-way converter: a label cannot be turned back into a refusal reason.
      throw new NotImplementedException();
    }

    /// <summary>
    /// Six reasons have a label: OrderStopped, StaleDatedOrder, IncompleteData, ProductUnavailable,
    /// EthicalReligious and UnableToProvideCare. For example, StaleDatedOrder returns
    /// Global.RefusalReasonStaleDatedOrder.
    /// </summary>
    public static string GetLocalizeText(RxRefusalReason refusalReason)
    {
      switch (refusalReason)
      {
        case RxRefusalReason.OrderStopped:
          return Global.RefusalReasonOrderStopped;
        case RxRefusalReason.StaleDatedOrder:
          return Global.RefusalReasonStaleDatedOrder;
        case RxRefusalReason.IncompleteData:
          return Global.RefusalReasonIncompleteData;
        case RxRefusalReason.ProductUnavailable:
          return Global.RefusalReasonProductUnavailable;
        case RxRefusalReason.EthicalReligious:
          return Global.RefusalReasonEthicalReligious;
        case RxRefusalReason.UnableToProvideCare:
          return Global.RefusalReasonUnableToProvideCare;
        // Any reason without a case, including values added later to the enum, returns null
        // instead of a label.
        default:
          return null;
      }
    }
  }
}
