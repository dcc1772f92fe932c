/*
 * Extends the WPF value converter with a separate conversion for lost focus, a reported converter
 * type, and switches for nullable sources and for skipping the current string.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Infrastructure.WPF.Converters
{
    public interface INumericCultureConverter : IValueConverter
    {
        Type ConverterType { get; }

        object ConvertAtLostFocus(object value, Type targetType, object parameter, CultureInfo culture);

        bool IsNullableSource { get; set; }

        bool SkipCurrentString { get; set; }
    }
}
