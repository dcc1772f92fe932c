/*
 * Selects all text in the TextBox each time it receives keyboard focus, however focus arrives.
 */
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Infrastructure.WPF.Behaviors
{
	public class SelectTextOnKeyboardFocusBehavior : Behavior<TextBox>
	{
		protected override void OnAttached()
		{
			base.OnAttached();
			base.AssociatedObject.GotKeyboardFocus += OnGotKeyboardFocus;
		}

		protected override void OnDetaching()
		{
			base.AssociatedObject.GotKeyboardFocus -= OnGotKeyboardFocus;
			base.OnDetaching();
		}

		private void OnGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
		{
			base.AssociatedObject.SelectAll();
		}
	}
}
