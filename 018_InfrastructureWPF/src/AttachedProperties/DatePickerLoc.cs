/*
 * Refreshes DatePickers flagged with ForceUpdate when a LanguageChangedEvent arrives, so their
 * displayed text is reformatted. Flagged pickers are held through weak references in a shared
 * static list. The first flag set outside design mode subscribes once, on the UI thread, through
 * the service locator's IEventManager. On each event, the picker's SelectedDate binding is
 * detached, the date is cycled through null and the current time and then restored, and the
 * binding is reattached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Infrastructure.WPF.PrismEvent;
using CommonServiceLocator;
using Infrastructure.WPF.Helpers;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Events;

namespace Infrastructure.WPF.AttachedProperties
{
	public static class DatePickerLoc
	{
		public static readonly DependencyProperty ForceUpdateProperty =
			DependencyProperty.RegisterAttached("ForceUpdate", typeof(bool), typeof(DatePickerLoc), new PropertyMetadata(false, PropertyChangedCallback));

		static DatePickerLoc()
		{
			DatePickersWeakRefs = new List<WeakReference>();
		}
		private static bool Initialized { get; set; }
		/// <summary>
		/// Weak references let flagged pickers be collected without unregistering. Dead entries are
		/// pruned on each language change.
		/// </summary>
		private static List<WeakReference> DatePickersWeakRefs { get; set; }

		private static void PropertyChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
		{
			if (dependencyPropertyChangedEventArgs.OldValue != null && (bool)dependencyPropertyChangedEventArgs.OldValue)
			{
				DatePickersWeakRefs.RemoveAll(s => s.Target == dependencyObject);
			}
			if ((bool)dependencyPropertyChangedEventArgs.NewValue)
			{
				// Prevents a second entry for a picker that is already registered and alive.
				if (!DatePickersWeakRefs.Any(reference => reference.IsAlive && reference.Target == dependencyObject))
				{
					DatePickersWeakRefs.Add(new WeakReference(dependencyObject));
				}

				if (!Initialized)
				{
					// In design mode no subscription is made and Initialized stays false, so a
					// later flag set tries again.
					if (UI.IsInDesignMode)
						return;
					ServiceLocator.Current.GetInstance<IEventManager>().Subscribe<LanguageChangedEvent>(LanguageChanged, ThreadOption.UIThread);
					Initialized = true;
				}
			}
		}

		private static void LanguageChanged(LanguageChangedEvent languageChangedEvent)
		{
			DatePickersWeakRefs.RemoveAll(reference => !reference.IsAlive);
			foreach (var dataPickerRef in DatePickersWeakRefs)
			{
				var datePicker = dataPickerRef.Target as DatePicker;
				if (datePicker != null)
				{
					var selectedDate = datePicker.SelectedDate;
					var dateBinding = BindingOperations.GetBinding(datePicker, DatePicker.SelectedDateProperty);
					// Clearing the binding first keeps the temporary null and current-time values
					// from being written back to the source.
					BindingOperations.ClearBinding(datePicker, DatePicker.SelectedDateProperty);
					datePicker.SetCurrentValue(DatePicker.SelectedDateProperty, null);
					try
					{
						datePicker.SetCurrentValue(DatePicker.SelectedDateProperty, DateTime.Now);
					}
					catch (ArgumentOutOfRangeException)
					{
						// Today is not selectable in this picker; the change from null still applies.
					}
					// Restores the original date, including null, after the forced changes have
					// refreshed the text.
					datePicker.SetCurrentValue(DatePicker.SelectedDateProperty, selectedDate);
					if (dateBinding != null)
					{
						BindingOperations.SetBinding(datePicker, DatePicker.SelectedDateProperty, dateBinding);
					}
				}
			}
		}

		public static void SetForceUpdate(UIElement element, bool value)
		{
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}

			element.SetValue(ForceUpdateProperty, value);
		}

		public static bool GetForceUpdate(UIElement element)
		{
			return (bool)element.GetValue(ForceUpdateProperty);
		}

	}
}
