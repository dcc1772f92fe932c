/*
 * Translates between the RxNumber data type and a nullable long for WPF bindings, and turns edited
 * text back into an RxNumber.
 */
using Pharmacy.DataContract.Prescription;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Pharmacy.Presentation.Module.Prescription.Converter
{
    [ValueConversion(typeof(RxNumber), typeof(long?))]
    public class RxNumberConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null gives null. An RxNumber gives its Value. A long is wrapped in an RxNumber and
            // its Value is read back. Any other type gives null.
            return value == null ? null 
                                 : value is RxNumber ? new long?(((RxNumber)value).Value)
                                 : value is long ? new long?(new RxNumber((long)value).Value) : null;
        }

       
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value is cast to string, so empty or null input clears the bound RxNumber to
            // null.
            if (string.IsNullOrEmpty((string)value))
                return null;
            else
            {
                long rxNumber;
                // Parsing text such as "123" yields RxNumber{Value=123}. Text such as "12a" fails
                // and falls through.
                if (long.TryParse((string)value, out rxNumber))
                {
                    return new RxNumber { Value = rxNumber };
                }
            }

            // UnsetValue tells the binding that no value was produced, so the source is left
            // unchanged.
            return DependencyProperty.UnsetValue;
        }
    }
}
