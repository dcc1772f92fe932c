/*
 * Lets Ctrl+Tab pressed anywhere inside the element act on a bound TabControl. The key is caught
 * in the tunnelling PreviewKeyDown and marked handled, and
 * TabControlNextItemOnFocusBehavior.SetTabIndex runs later on the dispatcher.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;
using System.Windows.Threading;

namespace Infrastructure.WPF.Behaviors
{
	public class ControlTabBehavior : Behavior<FrameworkElement>
	{
		public static readonly DependencyProperty TabControlProperty = DependencyProperty.Register("TabControl", typeof(TabControl), typeof(ControlTabBehavior), new PropertyMetadata(null));

		public TabControl TabControl
		{
			get
			{
				return (TabControl)GetValue(TabControlProperty);
			}
			set
			{
				SetValue(TabControlProperty, value);
			}
		}

		protected override void OnAttached()
		{
			base.OnAttached();
			base.AssociatedObject.PreviewKeyDown += PreviewKeyDown;
		}

		protected override void OnDetaching()
		{
			base.AssociatedObject.PreviewKeyDown -= PreviewKeyDown;
			base.OnDetaching();
		}

		private void PreviewKeyDown(object sender, KeyEventArgs e)
		{
			// Modifiers must be exactly Control, so Ctrl+Shift+Tab passes through untouched; with
			// no TabControl bound the key is left alone.
			if (e.Key == Key.Tab && Keyboard.Modifiers == ModifierKeys.Control && TabControl != null)
			{
				e.Handled = true;
				Action method = delegate
				{
					TabControlNextItemOnFocusBehavior.SetTabIndex(TabControl);
				};
				// Queued at Input priority so the call runs after the current key event has
				// finished, not inside it.
				base.Dispatcher.BeginInvoke(method, DispatcherPriority.Input);
			}
		}
	}
}
