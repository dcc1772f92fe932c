/*
 * Manages a popup that holds a menu opened from a DropDownButton. On Opened it finds the first
 * Menu in the popup's content and shifts the popup so the menu is centred on the button. It then
 * hooks each MenuItem's Click and moves keyboard focus into the menu. A MenuItem click or keyboard
 * focus leaving the popup closes it, and Closed removes the Click handlers so each opening adds
 * exactly one.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interactivity;
using System.Windows.Media;
using Infrastructure.WPF.Helpers;
using Xceed.Wpf.Toolkit;

namespace Infrastructure.WPF.Behaviors
{
	public class FooterMenuOpenBehavior : Behavior<Popup>
	{
		protected override void OnAttached()
		{
			base.AssociatedObject.Opened += PopupOpened;
			base.AssociatedObject.Closed += RemoveMenuItemClickEvents;
			base.AssociatedObject.IsKeyboardFocusWithinChanged += AssociatedObjectIsKeyboardFocusWithinChanged;
		}

		private void AssociatedObjectIsKeyboardFocusWithinChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			ClosePopupIfLostFocus(e);
		}

		private void ClosePopupIfLostFocus(DependencyPropertyChangedEventArgs e)
		{
			// Only a change to false closes the popup; gaining focus does nothing.
			if (e.NewValue != e.OldValue && !(bool)e.NewValue)
			{
				base.AssociatedObject.IsOpen = false;
			}
		}

		/// <summary>
		/// Undoes the handlers added on open, so reopening does not attach a second one. A popup
		/// without a Menu has nothing to undo.
		/// </summary>
		private void RemoveMenuItemClickEvents(object sender, EventArgs e)
		{
			Menu menu = GetChildOfType<Menu>(base.AssociatedObject.Child);
			if (menu == null)
			{
				return;
			}
			// Only direct MenuItem entries in Items are unhooked, the same ones that are hooked on
			// open.
			foreach (object item in menu.Items)
			{
				if (item is MenuItem menuItem)
				{
					menuItem.Click -= MenuItemClick;
				}
			}
		}

		private void PopupOpened(object sender, EventArgs e)
		{
			Menu menu = GetChildOfType<Menu>(base.AssociatedObject.Child);
			if (menu != null)
			{
				CenterPopupWithToolbarButton(menu);
				FocusFirstMenuItem(menu);
			}
		}

		private void FocusFirstMenuItem(Menu menu)
		{
			int childCount = menu.Items.Count;
			MenuItem firstChild = null;
			for (int i = 0; i < childCount; i++)
			{
				// Click is hooked on each MenuItem, enabled or not, so any of them closes the
				// popup.
				if (menu.Items[i] is MenuItem item)
				{
					item.Click += MenuItemClick;
					if (item != null && item.IsEnabled && item.Visibility == Visibility.Visible)
					{
						firstChild = item;
					}
				}
			}
			// Falls back to the Menu itself when no item is enabled and visible.
			if (firstChild != null)
			{
				Keyboard.Focus(firstChild);
			}
			else
			{
				Keyboard.Focus(menu);
			}
		}

		private void MenuItemClick(object sender, RoutedEventArgs e)
		{
			base.AssociatedObject.IsOpen = false;
		}

		private void CenterPopupWithToolbarButton(Menu menu)
		{
			// Example: a button 80 wide and a menu 200 wide give an overhang of 60, so
			// HorizontalOffset -60 lets the menu stick out 60 on each side of the button.
			double buttonWidth = UI.TryFindParent<DropDownButton>(base.AssociatedObject).ActualWidth;
			double overhang = menu.ActualWidth / 2.0 - buttonWidth / 2.0;
			base.AssociatedObject.HorizontalOffset = 0.0 - overhang;
		}

		/// <summary>
		/// Depth-first search of the visual tree below depObj: child i and its whole subtree are
		/// checked before child i+1, and depObj itself is not tested; returns null when nothing
		/// matches.
		/// </summary>
		public static T GetChildOfType<T>(DependencyObject depObj) where T : DependencyObject
		{
			if (depObj == null)
			{
				return null;
			}
			for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
			{
				DependencyObject child = VisualTreeHelper.GetChild(depObj, i);
				if (!(child is T result))
				{
					result = GetChildOfType<T>(child);
				}
				if (result != null)
				{
					return result;
				}
			}
			return null;
		}

		protected override void OnDetaching()
		{
			base.AssociatedObject.Opened -= PopupOpened;
			base.AssociatedObject.Closed -= RemoveMenuItemClickEvents;
			base.AssociatedObject.IsKeyboardFocusWithinChanged -= AssociatedObjectIsKeyboardFocusWithinChanged;
		}
	}
}
