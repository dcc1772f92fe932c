using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace Infrastructure.WPF
{
    /// <summary>
    /// Visible when every bound value is true (for example a virtual visit whose period includes
    /// today), Collapsed otherwise. Used in XAML as a markup extension: {shared:VisibilityConverter}.
    /// </summary>
    public class VisibilityConverter : MarkupExtension, IMultiValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            return values != null && values.Length > 0 && values.All(value => value is bool b && b)
                ? Visibility.Visible
                : Visibility.Collapsed;
        }

        /// <summary>
        /// A visibility cannot be split back into its conditions, so the sources are left unchanged.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return targetTypes.Select(t => Binding.DoNothing).ToArray();
        }
    }
}
