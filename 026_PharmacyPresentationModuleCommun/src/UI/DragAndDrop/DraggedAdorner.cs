using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace Pharmacy.Presentation.Module.Communications.UI.DragAndDrop
{
    /// <summary>
    /// The preview of the dragged data, drawn with the element's template selector in the adorner
    /// layer of the dragged element and moved with the mouse until it is detached.
    /// </summary>
    public class DraggedAdorner : Adorner
    {
        private readonly ContentPresenter _contentPresenter;
        private readonly AdornerLayer _adornerLayer;
        private double _left;
        private double _top;

        public DraggedAdorner(object dragDropData, DataTemplateSelector dragDropTemplateSelector, UIElement adornedElement, AdornerLayer adornerLayer)
            : base(adornedElement)
        {
            _adornerLayer = adornerLayer;
            _contentPresenter = new ContentPresenter { Content = dragDropData, ContentTemplateSelector = dragDropTemplateSelector };
            AddVisualChild(_contentPresenter);
            IsHitTestVisible = false;
            _adornerLayer?.Add(this);
        }

        /// <summary>
        /// Moves the preview to the given offset from the dragged element.
        /// </summary>
        public void SetPosition(double left, double top)
        {
            _left = left;
            _top = top;
            _adornerLayer?.Update(AdornedElement);
        }

        /// <summary>
        /// Removes the preview from its adorner layer.
        /// </summary>
        public void Detach()
        {
            _adornerLayer?.Remove(this);
        }

        protected override Size MeasureOverride(Size constraint)
        {
            _contentPresenter.Measure(constraint);
            return _contentPresenter.DesiredSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            _contentPresenter.Arrange(new Rect(finalSize));
            return finalSize;
        }

        protected override Visual GetVisualChild(int index)
        {
            return _contentPresenter;
        }

        protected override int VisualChildrenCount => 1;

        public override GeneralTransform GetDesiredTransform(GeneralTransform transform)
        {
            var result = new GeneralTransformGroup();
            result.Children.Add(base.GetDesiredTransform(transform));
            result.Children.Add(new TranslateTransform(_left, _top));
            return result;
        }
    }
}
