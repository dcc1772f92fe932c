using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Pharmacy.Presentation.Converter
{
    /// <summary>
    /// The first error message of a validation result list (the second value) or, without one, of
    /// the element itself (the first value), as a tooltip shows it.
    /// </summary>
    public class ValidationResultListToOneErrorConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var error = (values.Length > 1 ? values[1] as IEnumerable : null)?.Cast<object>().FirstOrDefault(e => e != null);
            if (error == null && values.Length > 0 && values[0] is DependencyObject element)
            {
                error = Validation.GetErrors(element).FirstOrDefault();
            }

            switch (error)
            {
                case ValidationError validationError:
                    return validationError.ErrorContent?.ToString();
                case System.ComponentModel.DataAnnotations.ValidationResult validationResult:
                    return validationResult.ErrorMessage;
                default:
                    return error?.ToString();
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
