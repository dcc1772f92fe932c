/*
 * Keeps the element from handling the mouse wheel itself while still letting the wheel reach its
 * ancestors.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Infrastructure.WPF.Behaviors
{
	public sealed class IgnoreMouseWheelBehavior : Behavior<UIElement>
	{
		protected override void OnAttached()
		{
			base.OnAttached();
			base.AssociatedObject.PreviewMouseWheel += AssociatedObject_PreviewMouseWheel;
		}

		protected override void OnDetaching()
		{
			base.AssociatedObject.PreviewMouseWheel -= AssociatedObject_PreviewMouseWheel;
			base.OnDetaching();
		}

		private void AssociatedObject_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
		{
			// Handling the preview stops the original wheel event; a new MouseWheel event with the
			// same device, timestamp and delta is then raised on the element and bubbles up from
			// it.
			e.Handled = true;
			MouseWheelEventArgs bubblingEventArgs = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta)
			{
				RoutedEvent = UIElement.MouseWheelEvent
			};
			base.AssociatedObject.RaiseEvent(bubblingEventArgs);
		}
	}
}
