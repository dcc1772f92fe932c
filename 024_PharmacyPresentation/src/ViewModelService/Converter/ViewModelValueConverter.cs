/*
 * Converts a bound value through TypeDescriptor converters, and acts as its own markup extension
 * so XAML can use it inline. For a target of type object, the converter of the value's own type is
 * tried first. Otherwise, or when that converter declines, the target type's converter does the
 * conversion. Conversion back is not supported.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace Pharmacy.Presentation.ViewModelService.Converter
{
    /// <summary>
    /// Typeconverter does not work with data bindings.
    /// http://social.msdn.microsoft.com/Forums/en/wpf/thread/8FC98116-4C06-44BD-94B6-44EE9CDDC99C
    /// </summary>
    public class ViewModelValueConverter : MarkupExtension, IValueConverter
    {
        public ViewModelValueConverter()
        {
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return null;

            // A target of object gives no type to convert to, so the value's own converter, such
            // as ViewModelConverter, decides the result.
            if (targetType == typeof(object))
            {
                TypeConverter converter = TypeDescriptor.GetConverter(value.GetType());

                if (converter.CanConvertFrom(value.GetType()))
                {
                    return converter.ConvertFrom(value);
                }
            }

            // Also reached when the source converter cannot convert from the value's type.
            return TypeDescriptor.GetConverter(targetType).ConvertFrom(value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
