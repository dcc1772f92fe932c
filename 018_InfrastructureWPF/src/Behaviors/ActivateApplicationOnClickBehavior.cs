/*
 * Brings the window to the foreground when it is clicked while the application is inactive. The
 * application's Activated and Deactivated events keep _active in step, and the window's
 * PreviewMouseDown reads it to decide whether to call Activate.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Infrastructure.WPF.Behaviors
{
	public class ActivateApplicationOnClickBehavior : Behavior<Window>
	{
		private bool _active;

		protected override void OnAttached()
		{
			base.OnAttached();
			_active = true;
			Application.Current.Activated += OnApplicationActivated;
			Application.Current.Deactivated += OnApplicationDeactivated;
			base.AssociatedObject.PreviewMouseDown += OnPreviewMouseDown;
		}

		protected override void OnDetaching()
		{
			base.AssociatedObject.PreviewMouseDown -= OnPreviewMouseDown;
			Application.Current.Deactivated -= OnApplicationDeactivated;
			Application.Current.Activated -= OnApplicationActivated;
			base.OnDetaching();
		}

		private void OnApplicationActivated(object sender, EventArgs e)
		{
			_active = true;
		}

		private void OnApplicationDeactivated(object sender, EventArgs e)
		{
			_active = false;
		}

		private void OnPreviewMouseDown(object sender, MouseButtonEventArgs e)
		{
			if (!_active)
			{
				// Set before Activate, so further mouse downs that arrive before Activated fires
				// don't call it again.
				_active = true;
				base.AssociatedObject.Activate();
			}
		}
	}
}
