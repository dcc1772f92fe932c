/*
 * Provides an attached IsFocused property that, when set to true, moves logical and keyboard focus
 * to the element and selects all text in a non-empty TextBox. Setting false does nothing, and
 * since the callback only runs on a change, focusing again requires resetting the value to false
 * first.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace Pharmacy.Presentation.Module.Workflow.Controls.NotificationControl
{
	public static class NotificationFocusExtensions
	{
		public static readonly DependencyProperty IsFocusedProperty =
			DependencyProperty.RegisterAttached("IsFocused", typeof(bool),
				typeof(NotificationFocusExtensions),
				new UIPropertyMetadata(false, OnIsFocusedPropertyChanged));

		/// <summary>
		/// Invisible elements are skipped entirely, including the TextBox selection.
		/// </summary>
		internal static void SetFocus(UIElement uie)
		{
			if(!uie.IsVisible)
				return;
			uie.Focus();
			var frameworkEle = uie as FrameworkElement;
			if (frameworkEle != null)
			{
				var frEle = frameworkEle;
				// A FrameworkElement that is not loaded yet gets keyboard focus only after Loaded,
				// queued at ContextIdle priority so it runs once pending layout and input work is
				// done.
				if (frEle.IsLoaded)
				{
					Keyboard.Focus(frameworkEle);
				}
				else
					frEle.Loaded += (s, e) => frEle.Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle,
						(Action) delegate { Keyboard.Focus(frEle); });
			}
			else Keyboard.Focus(uie);
			var textBox = uie as TextBox;
			if (textBox != null && !string.IsNullOrEmpty(textBox.Text)) textBox.SelectAll();
		}

		public static bool GetIsFocused(DependencyObject obj)
		{
			return (bool) obj.GetValue(IsFocusedProperty);
		}

		public static void SetIsFocused(DependencyObject obj, bool value)
		{
			obj.SetValue(IsFocusedProperty, value);
		}

		/// <summary>
		/// Only the change to true acts; the cast means the property may only be attached to
		/// UIElements.
		/// </summary>
		private static void OnIsFocusedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var uie = (UIElement) d;
			if ((bool) e.NewValue)
			{
				SetFocus(uie);
				SetFocus(uie);
			}
		}
	}
}
