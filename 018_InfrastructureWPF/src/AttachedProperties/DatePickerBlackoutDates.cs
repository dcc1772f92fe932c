/*
 * Lets a DatePicker's blackout dates be bound as an array of CalendarDateRange. Each new array
 * replaces every range in the picker's BlackoutDates collection.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Infrastructure.WPF.AttachedProperties;

namespace Infrastructure.WPF.AttachedProperties
{
	/// <summary>
	/// Ref http://stackoverflow.com/a/14501836
	/// Usage
	/// <tkControls:DatePicker cmd:DatePickerBlackoutDates.BlackoutDates="{Binding Dates}" />
	/// 
	/// VM
	/// 
	/// public CalendarDateRange[] Dates
	/// {
	///		get
	///		{
	///			return BlackoutDates.ToArray();
	///		}
	/// }
	/// </summary>
	public class DatePickerBlackoutDates : DependencyObject
	{
		public static System.Windows.DependencyProperty BlackoutDatesProperty =
			DependencyProperty.RegisterAttached(
				"BlackoutDates",
				typeof(CalendarDateRange[]),
				typeof(DatePickerBlackoutDates),
				new PropertyMetadata(null, OnBlackoutDatesChanged));

		public static void SetBlackoutDates(DependencyObject d, CalendarDateRange[] value)
		{
			d.SetValue(BlackoutDatesProperty, value);
		}
		public static CalendarDateRange[] GetBlackoutDates(DependencyObject d)
		{
			return (CalendarDateRange[])d.GetValue(BlackoutDatesProperty);
		}

		private static void OnBlackoutDatesChanged(DependencyObject sender,
												DependencyPropertyChangedEventArgs e)
		{
			// Targets that are not a DatePicker are ignored.
			var datePicker = sender as DatePicker;
			if (datePicker == null) { return; }
			// Clearing first makes the bound array the complete set. A null array leaves the
			// picker with no blackout dates.
			datePicker.BlackoutDates.Clear();
			var ranges = e.NewValue as CalendarDateRange[];
			if (ranges == null) { return; }
			foreach (var range in ranges)
			{
				// Adding a range that covers the current selection throws
				// ArgumentOutOfRangeException. The selection is cleared and the add is retried, so
				// the blackout range wins over the selected date.
				try
				{
					datePicker.BlackoutDates.Add(range);
				}
				catch (ArgumentOutOfRangeException)
				{
					datePicker.SelectedDate = null;
					datePicker.BlackoutDates.Add(range);
				}
			}
		}
	}
}
