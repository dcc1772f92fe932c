using System;
using System.Windows.Data;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.Presentation.Module.Prescription.Converter
{
    /// <summary>
    /// Shows a prescription filter type as localized text.
    /// </summary>
    public class PrescriptionFilterTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return GetLocalizeText((PrescriptionFilterType)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // One-way only: the text is never turned back into a filter type.
            return Binding.DoNothing;
        }

        public static string GetLocalizeText(PrescriptionFilterType prescriptionFilterType)
        {
            switch (prescriptionFilterType)
            {
                case PrescriptionFilterType.ClinicalRelevant:
                    return Pharmacy.Presentation.Module.Prescription.Resources.Global.PrescriptionFilterTypeClinicalRelevant;
                case PrescriptionFilterType.All:
                    return Pharmacy.Presentation.Module.Prescription.Resources.Global.PrescriptionFilterTypeAll;
            }
            // A filter value with no case here shows no text.
            return null;
        }
    }
}
