/*
 * Selects the ListBoxItem bound to ListBoxItem whenever the TextBox gets keyboard focus; with none
 * bound, focus changes nothing.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Infrastructure.WPF.Behaviors
{
	public class SelectListBoxItemOnKeyboardFocusBehavior : Behavior<TextBox>
	{
		public static readonly DependencyProperty ListBoxItemProperty = DependencyProperty.Register("ListBoxItem", typeof(ListBoxItem), typeof(SelectListBoxItemOnKeyboardFocusBehavior), new UIPropertyMetadata());

		/// <summary>
		/// Kept so OnDetaching unhooks the same TextBox the handler was added to.
		/// </summary>
		private TextBox _associatedTextBox;

		public ListBoxItem ListBoxItem
		{
			get
			{
				return (ListBoxItem)GetValue(ListBoxItemProperty);
			}
			set
			{
				SetValue(ListBoxItemProperty, value);
			}
		}

		protected override void OnAttached()
		{
			_associatedTextBox = base.AssociatedObject;
			_associatedTextBox.GotKeyboardFocus += AssociatedTextBoxGotKeyboardFocus;
		}

		private void AssociatedTextBoxGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
		{
			// Read at focus time, so a later change of the bound item takes effect without
			// reattaching.
			if (ListBoxItem != null)
			{
				ListBoxItem.IsSelected = true;
			}
		}

		protected override void OnDetaching()
		{
			_associatedTextBox.GotKeyboardFocus -= AssociatedTextBoxGotKeyboardFocus;
		}
	}
}
