/*
 * Collapses a TextBlock to zero height while its Text is empty and restores automatic height (NaN)
 * otherwise, re-checking on each Text change.
 */
using System;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace Pharmacy.Presentation.Module.Communications.UI.Behaviors
{
    public class TextBlockHeightAutoBehavior : Behavior<TextBlock>
    {
        readonly BindingHelper _helper = new BindingHelper();

        protected override void OnAttached()
        {
            base.OnAttached();
            // Subscribed before Monitor so that the initial text also sets the height.
            _helper.MonitoredPropertyChanged += (oldV,newV) => UpdateHeight();
            _helper.Monitor(AssociatedObject, TextBlock.TextProperty.Name);
        }

        private void UpdateHeight()
        {
            AssociatedObject.Height = String.IsNullOrEmpty(AssociatedObject.Text) ? 0d: Double.NaN;
        }
    }
}
