/*
 * Makes a button clear a PasswordBox, and shows the button only while that box holds a password.
 * The PasswordBox is whatever UI.TryFindParent returns for the button, and each handler looks it
 * up again instead of storing it. Click empties the password, and PasswordChanged collapses and
 * disables the button when the password is empty.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using Infrastructure.WPF.Helpers;

namespace Infrastructure.WPF.Behaviors
{
	public class ClearPasswordBoxButtonBehavior : Behavior<Button>
	{
		protected override void OnAttached()
		{
			base.AssociatedObject.Click += AssociatedObject_Click;
			PasswordBox passwordBox = UI.TryFindParent<PasswordBox>(base.AssociatedObject);
			if (passwordBox != null)
			{
				// Without a PasswordBox at attach time no change handler is hooked, so the
				// button's visibility is never adjusted.
				passwordBox.PasswordChanged += parent_PasswordChanged;
			}
		}

		private void parent_PasswordChanged(object sender, RoutedEventArgs e)
		{
			PasswordBox passwordBox = UI.TryFindParent<PasswordBox>(base.AssociatedObject);
			if (passwordBox != null)
			{
				// Setting Password to empty in the click handler raises PasswordChanged, so this
				// branch hides the button right after a clear.
				if (string.IsNullOrEmpty(passwordBox.Password))
				{
					base.AssociatedObject.IsEnabled = false;
					base.AssociatedObject.Visibility = Visibility.Collapsed;
				}
				else
				{
					base.AssociatedObject.IsEnabled = true;
					base.AssociatedObject.Visibility = Visibility.Visible;
				}
			}
		}

		protected override void OnDetaching()
		{
			base.AssociatedObject.Click -= AssociatedObject_Click;
			PasswordBox passwordBox = UI.TryFindParent<PasswordBox>(base.AssociatedObject);
			if (passwordBox != null)
			{
				passwordBox.PasswordChanged -= parent_PasswordChanged;
			}
		}

		private void AssociatedObject_Click(object sender, RoutedEventArgs e)
		{
			PasswordBox passwordBox = UI.TryFindParent<PasswordBox>(base.AssociatedObject);
			if (passwordBox != null)
			{
				passwordBox.Password = string.Empty;
			}
		}
	}
}
