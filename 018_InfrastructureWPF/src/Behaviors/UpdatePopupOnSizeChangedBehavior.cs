/*
 * Keeps a Popup positioned against an element whose size changes. Each SizeChanged event nudges
 * the Popup's HorizontalOffset and then restores it. Changing the offset makes the Popup recompute
 * its placement, while the offset ends up where it started.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interactivity;

namespace Infrastructure.WPF.Behaviors
{
    public class UpdatePopupOnSizeChangedBehavior : Behavior<FrameworkElement>
    {
        /// <summary>
        /// A regular dependency property on the behavior, so the popup can be supplied through a
        /// binding in markup. It defaults to null, and the size handler does nothing until it is
        /// set.
        /// </summary>
        public static readonly DependencyProperty PopupProperty =
            DependencyProperty.Register("Popup", typeof(Popup), typeof(UpdatePopupOnSizeChangedBehavior), new PropertyMetadata());

        public Popup Popup
        {
            get => (Popup)GetValue(PopupProperty);
            set => SetValue(PopupProperty, value);
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.SizeChanged += AssociatedObjectSizeChanged;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.SizeChanged -= AssociatedObjectSizeChanged;
            base.OnDetaching();
        }

        private void AssociatedObjectSizeChanged(object sender, SizeChangedEventArgs e)
        {
            if(null != Popup)
            {
                var horizontalOffset = Popup.HorizontalOffset;
                // Both assignments are real value changes, so each one is processed; assigning the
                // current value alone would change nothing. For example, an offset of 10 goes to
                // 10.001 and then back to 10.
                Popup.HorizontalOffset = horizontalOffset + 0.001;
                Popup.HorizontalOffset = horizontalOffset;
            }
        }
    }
}
