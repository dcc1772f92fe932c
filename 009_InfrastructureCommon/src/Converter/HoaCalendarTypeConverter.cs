/*
 * WPF value converter that turns a HoaCalendarType into display text through the GetLocalizedText
 * extension on Enum. Binding back throws NotSupportedException, so it suits only one-way bindings.
 */
using System;
using System.Globalization;
using System.Windows.Data;

using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;

namespace Infrastructure.Common.Converter
{
	public class HoaCalendarTypeConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return GetLocalizeText((HoaCalendarType)value);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}

		public static string GetLocalizeText(HoaCalendarType hoaCalendarType)
		{
			return ((Enum)hoaCalendarType).GetLocalizedText();
		}
	}
}
