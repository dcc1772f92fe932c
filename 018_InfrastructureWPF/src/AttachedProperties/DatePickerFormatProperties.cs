/*
 * Lets users type a date without separators into a DatePicker. On each key release, the text is
 * parsed against the current culture's short date pattern with its separators stripped, and a
 * match becomes the selected date.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Infrastructure.WPF.AttachedProperties
{
	public static class DatePickerFormatProperties
	{
		public static readonly DependencyProperty AutoFormatInputProperty =
			DependencyProperty.RegisterAttached("AutoFormatInput", typeof(bool), typeof(DatePickerFormatProperties), new PropertyMetadata(false, PropertyChangedCallback));

		public static void SetAutoFormatInput(UIElement element, bool value)
		{
			element.SetValue(AutoFormatInputProperty, value);
		}

		public static bool GetAutoFormatInput(UIElement element)
		{
			return (bool)element.GetValue(AutoFormatInputProperty);
		}

		/// <summary>
		/// Unhooking before hooking keeps at most one KeyUp handler, whatever sequence of values is
		/// set.
		/// </summary>
		private static void PropertyChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
		{
			((DatePicker)dependencyObject).KeyUp -= DatePickerKeyUp;

			if ((bool)dependencyPropertyChangedEventArgs.NewValue)
			{
				((DatePicker)dependencyObject).KeyUp += DatePickerKeyUp;
			}
		}

		private static void DatePickerKeyUp(object sender, KeyEventArgs e)
		{
			var datepicker = (DatePicker)sender;
			var input = datepicker.Text;

			if (string.IsNullOrWhiteSpace(input))
			{
				return;
			}

			var currentCultureShortDatePattern = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
			// A pattern containing slashes loses them; otherwise dashes are removed. For example,
			// "dd/MM/yyyy" becomes "ddMMyyyy", so eight typed digits can match. Other separators,
			// such as dots, stay in the pattern.
			var pattern = currentCultureShortDatePattern.Contains("/")
				? currentCultureShortDatePattern.Replace("/", string.Empty)
				: currentCultureShortDatePattern.Replace("-", string.Empty);

			DateTime parsedDate;

			// A null provider means the current culture. SetCurrentValue updates SelectedDate
			// without replacing a binding on it.
			if (DateTime.TryParseExact(input, pattern, null, DateTimeStyles.None, out parsedDate))
			{
				datepicker.SetCurrentValue(DatePicker.SelectedDateProperty, parsedDate);
			}
		}
	} 
}
