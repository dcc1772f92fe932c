/*
 * Makes a button empty the TextBox that UI.TryFindParent returns for it, and skips read-only
 * boxes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using Infrastructure.WPF.Helpers;

namespace Infrastructure.WPF.Behaviors
{
	public class ClearTextBoxButtonBehavior : Behavior<Button>
	{
		protected override void OnAttached()
		{
			base.AssociatedObject.Click += AssociatedObject_Click;
		}

		protected override void OnDetaching()
		{
			base.AssociatedObject.Click -= AssociatedObject_Click;
		}

		private void AssociatedObject_Click(object sender, RoutedEventArgs e)
		{
			TextBox textBox = UI.TryFindParent<TextBox>(base.AssociatedObject);
			if (textBox != null && !textBox.IsReadOnly)
			{
				// MaskedTextBox content is cleared through ValueProperty with SetCurrentValue,
				// which keeps any binding on that property; other boxes get empty Text.
				if (textBox is Xceed.Wpf.Toolkit.MaskedTextBox)
				{
					textBox.SetCurrentValue(Xceed.Wpf.Toolkit.Primitives.ValueRangeTextBox.ValueProperty, string.Empty);
				}
				else
				{
					textBox.Text = string.Empty;
					textBox.SelectAll();
				}
			}
		}
	}
}
