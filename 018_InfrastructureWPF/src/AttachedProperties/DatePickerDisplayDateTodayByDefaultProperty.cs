/*
 * When the attached flag is true, opening a DatePicker's calendar with nothing selected moves the
 * calendar to show the current date. A picker with a selected date keeps showing that date.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Infrastructure.WPF.AttachedProperties
{
	public class DatePickerDisplayDateTodayByDefaultProperty
	{
		public static readonly DependencyProperty DisplayDateTodayByDefaultProperty =
			DependencyProperty.RegisterAttached(
				"DisplayDateTodayByDefault", typeof(Boolean),
				typeof(DatePickerDisplayDateTodayByDefaultProperty),
				new FrameworkPropertyMetadata(false, OnDisplayDateTodayByDefaultPropertyChanged));

		public static bool GetDisplayDateTodayByDefault(DependencyObject obj)
		{
			return (bool)obj.GetValue(DisplayDateTodayByDefaultProperty);
		}

		public static void SetDisplayDateTodayByDefault(DependencyObject obj, bool value)
		{
			obj.SetValue(DisplayDateTodayByDefaultProperty, value);
		}

		/// <summary>
		/// The handler is detached when the old value was true and attached when the new one is
		/// true, so toggling the flag leaves at most one subscription.
		/// </summary>
		public static void OnDisplayDateTodayByDefaultPropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			var datePicker = (DatePicker)sender;

			var oldState = e.OldValue as bool?;
			var newState = e.NewValue as bool?;

			if (oldState != null && oldState.Value)
			{
				datePicker.CalendarOpened -= CalendarOpened;
			}

			if (newState != null && newState.Value)
			{
				datePicker.CalendarOpened += CalendarOpened;
			}
		}

		private static void CalendarOpened(object sender, RoutedEventArgs e)
		{
			var datePicker = (DatePicker)sender;

			if (datePicker.SelectedDate == null)
			{
				// Only DisplayDate changes, so opening the calendar selects nothing.
				datePicker.DisplayDate = DateTime.Now;
			}
		}
	}
}
