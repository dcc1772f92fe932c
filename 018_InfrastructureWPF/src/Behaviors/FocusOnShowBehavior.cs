/*
 * Moves keyboard focus onward from the element each time it becomes visible.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;
using System.Windows.Threading;

namespace Infrastructure.WPF.Behaviors
{
	public class FocusOnShowBehavior : Behavior<UIElement>
	{
		protected override void OnAttached()
		{
			base.OnAttached();
			base.AssociatedObject.IsVisibleChanged += IsVisibleChanged;
		}

		protected override void OnDetaching()
		{
			base.AssociatedObject.IsVisibleChanged -= IsVisibleChanged;
			base.OnDetaching();
		}

		private void IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// The event also fires when the element is hidden; that case is ignored.
			if (!base.AssociatedObject.IsVisible)
			{
				return;
			}
			Action method = delegate
			{
				base.AssociatedObject.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
			};
			// Loaded priority defers the move until work queued at higher priority, such as
			// layout, has run, so newly shown children can take focus.
			base.AssociatedObject.Dispatcher.BeginInvoke(method, DispatcherPriority.Loaded);
		}
	}
}
