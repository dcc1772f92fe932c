/*
 * Draws one styled Control over an element as an adorner. The Control is its only visual child; it
 * is measured to the element's rendered size and arranged across the adorner's full area. The
 * adorner is unclipped, ignores hit tests and is disabled, so it sits purely on top of the element
 * without taking clicks or focus.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using Infrastructure.WPF.Helpers;

namespace Infrastructure.WPF.OverlayControl
{
    /// <summary>
    /// Adorner that visualizes the keyboard focus and related UIElements.
    /// </summary>
    class OverlayVisualAdorner : Adorner
    {
        /// <summary>
        /// The single visual child; its look comes entirely from the supplied style.
        /// </summary>
        private readonly System.Windows.UIElement _adorderChild;
        private Style _focusVisualStyle;

        public OverlayVisualAdorner(UIElement adornedElement, Style focusVisualStyle) : base(adornedElement)
        {
            _focusVisualStyle = focusVisualStyle;
            UIElement adorderChild = new System.Windows.Controls.Control()
            {
                Style= _focusVisualStyle
            };
            _adorderChild = adorderChild;

            // Disabling hit testing lets mouse events fall through to the adorned element, so the
            // overlay never triggers the element's own MouseLeave. Turning off clipping lets the
            // style draw past the element's bounds.
            IsClipEnabled = false;
            IsHitTestVisible = false;
            IsEnabled = false;

            AddVisualChild(_adorderChild);
        }

        /// <summary>
        /// Must stay in step with GetVisualChild, which serves only index 0.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get { return 1; }
        }

        /// <summary>
        /// The child is measured with the given constraint, but the adorner reports the adorned
        /// element's RenderSize. The overlay therefore matches the element; for example, a 120x30
        /// element yields a 120x30 adorner.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            _adorderChild.Measure(constraint);
            return AdornedElement.RenderSize;
        }

        protected override Size ArrangeOverride(Size size)
        {
            var finalSize = base.ArrangeOverride(size);
            // The child is placed at the adorner's origin and given the whole arranged size.
            _adorderChild.Arrange(new Rect(new Point(0,0), finalSize));
            return finalSize;
        }

        protected override Visual GetVisualChild(int index)
        {
            if (index != 0)
                throw new System.ArgumentOutOfRangeException("index");
            return _adorderChild;
        }
    }
}
