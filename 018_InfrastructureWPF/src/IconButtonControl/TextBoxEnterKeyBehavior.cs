using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Infrastructure.WPF.IconButtonControl
{
    /// <summary>
    /// On Enter, pushes the text box's Text to its binding source first, so the default
    /// IconButton that Enter presses works on the text just typed.
    /// </summary>
    public class TextBoxEnterKeyBehavior : Behavior<TextBox>
    {
        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.PreviewKeyDown += OnPreviewKeyDown;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.PreviewKeyDown -= OnPreviewKeyDown;
            base.OnDetaching();
        }

        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Enter && e.Key != Key.Return)
                return;

            var binding = AssociatedObject.GetBindingExpression(TextBox.TextProperty);
            if (binding != null)
                binding.UpdateSource();
        }
    }
}
