/*
 * Shows a TextBox's ToolTip only when the text does not fit. After every text or size change, the
 * box is measured with unlimited space. The tooltip is made visible when the desired width exceeds
 * the actual width, and collapsed otherwise.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace Infrastructure.WPF.Behaviors
{
    public class LongTextToolTipBehavior : Behavior<TextBox>
    {
        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.TextChanged += AssociatedObjectTextChanged;
            AssociatedObject.SizeChanged += AssociatedObjectSizeChanged;
        }

        private void AssociatedObjectTextChanged(object sender, TextChangedEventArgs e)
        {
            UpdateToolTip();
        }

        private void AssociatedObjectSizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateToolTip();
        }

        private void UpdateToolTip()
        {
            // Only a ToolTip object is handled; a tooltip given as a plain string or other content
            // is left as it is.
            if(!(AssociatedObject.ToolTip is ToolTip toolTip))
            {
                return;
            }

            // With infinite space, DesiredSize.Width is the width the content needs unclipped. For
            // example, an ActualWidth of 120 and a desired width of 180 make the tooltip visible.
            AssociatedObject.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));

            toolTip.Visibility = AssociatedObject.ActualWidth < AssociatedObject.DesiredSize.Width
                                 ? Visibility.Visible
                                 : Visibility.Collapsed;
        }
    }
}
