/*
 * Draws a border around an adorned element, padded outward on each side, and shifts it by an
 * offset set from outside. Measure and arrange compute the same padded rectangle, which starts at
 * minus the left and top padding so the border reaches past the element. UpdatePosition stores a
 * new offset and asks the hosting adorner layer to update, which brings GetDesiredTransform's
 * translation into effect.
 */
namespace Infrastructure.WPF.KeyTips
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Media;

    public class KeyTipsHighlightAdorner : Adorner
    {
        public KeyTipsHighlightAdorner(UIElement adornedElement, Thickness padding, Brush borderBrush, Thickness highlightBorderThickness,CornerRadius highlightBorderCornerRadius)
            : base(adornedElement)
        {
            _padding = padding;
            // This single Border is the adorner's only visual child; its brush, thickness and
            // corner radius are fixed at construction.
            _elementToShow = new Border {BorderBrush = borderBrush, BorderThickness = highlightBorderThickness ,CornerRadius = highlightBorderCornerRadius};
        }

        #region Overrides of Adorner

        protected override Size MeasureOverride(Size constraint)
        {
            var element = AdornedElement as FrameworkElement;

            // A FrameworkElement uses its rendered ActualWidth and ActualHeight, and any other
            // element falls back to DesiredSize. For example, a 100x20 element with a padding of 2
            // on every side gives a rect at (-2,-2) sized 104x24.
            var border = element != null
                ? new Rect(
                    x: -_padding.Left,
                    y: -_padding.Top,
                    width: element.ActualWidth + (_padding.Left + _padding.Right),
                    height: element.ActualHeight + (_padding.Top + _padding.Bottom))
                : new Rect(
                    x: -_padding.Left,
                    y: -_padding.Top,
                    width: AdornedElement.DesiredSize.Width + (_padding.Left + _padding.Right),
                    height: AdornedElement.DesiredSize.Height + (_padding.Top + _padding.Bottom));

            _elementToShow.Measure(new Size(border.Width, border.Height));
            return new Size(border.Width, border.Height);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            var element = AdornedElement as FrameworkElement;

            var border = element != null
                ? new Rect(
                    x: -_padding.Left,
                    y: -_padding.Top,
                    width: element.ActualWidth + (_padding.Left + _padding.Right),
                    height: element.ActualHeight + (_padding.Top + _padding.Bottom))
                : new Rect(
                    x: -_padding.Left,
                    y: -_padding.Top,
                    width: AdornedElement.DesiredSize.Width + (_padding.Left + _padding.Right),
                    height: AdornedElement.DesiredSize.Height + (_padding.Top + _padding.Bottom));

            _elementToShow.Arrange(border);
            return new Size(border.Width, border.Height);
        }

        protected override Visual GetVisualChild(int index)
        {
            // The index is ignored because VisualChildrenCount is always 1.
            return _elementToShow;
        }

        protected override int VisualChildrenCount
        {
            get { return 1; }
        }

        public override GeneralTransform GetDesiredTransform(GeneralTransform transform)
        {
            var result = new GeneralTransformGroup();
            result.Children.Add(transform);
            // The stored offset comes after the layer's own transform, so it moves the border in
            // layer coordinates.
            result.Children.Add(new TranslateTransform(_position.X, _position.Y));

            return result;
        }

        public void UpdatePosition(Point point)
        {
            _position = point;
            // Before the adorner is added to a layer, Parent is not an AdornerLayer, so only the
            // stored position changes until a later update.
            var adornerLayer = Parent as AdornerLayer;
            if (adornerLayer != null)
            {
                adornerLayer.Update(AdornedElement);
            }
        }

        #endregion

        private Point _position;
        private readonly Thickness _padding;
        private readonly Border _elementToShow;
    }
}
