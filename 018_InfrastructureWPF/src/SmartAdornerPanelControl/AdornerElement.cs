/*
 * Hosts one FrameworkElement as an adorner and places it next to the adorned element, the way a
 * popup is placed against its target, but inside the adorner layer. Placement, offsets and
 * alignment are kept in dependency properties. Their change callbacks, the child's SizeChanged and
 * this adorner's own alignment changes all lead into UpdatePosition. That method turns them into
 * the Left and Top offsets, and GetDesiredTransform applies those as a translation, so a new
 * position only shows once the adorner layer updates. Measuring and arranging pass straight
 * through to the child, with a hook that lets a SmartAdornerPanel parent adjust for going off
 * screen.
 */
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;


namespace Infrastructure.WPF.SmartAdornerPanelControl
{
    public class AdornerElement : Adorner
    {
        /// <summary>
        /// The properties with change callbacks all rerun UpdatePosition. PlacementTarget and
        /// LogicalParent have none, so changing either one does not move the child until
        /// UpdatePosition runs again.
        /// </summary>
        public static readonly DependencyProperty StartFromPlacementCenterProperty = DependencyProperty.Register("StartFromPlacementCenter", typeof(bool), typeof(AdornerElement), new PropertyMetadata(false, (o, args) => ((AdornerElement)o).UpdatePositionPropertyChanged(o, args)));
        public static readonly DependencyProperty PlacementTargetProperty = DependencyProperty.Register("PlacementTarget", typeof(UIElement), typeof(AdornerElement), new PropertyMetadata(null));
        public static readonly DependencyProperty LogicalParentProperty = DependencyProperty.Register("LogicalParent", typeof(FrameworkElement), typeof(AdornerElement), new PropertyMetadata(null));

        /// <summary>
        /// Defaults to Absolute, which UpdatePosition has no case for, so until another mode is set
        /// Left and Top keep whatever values they already hold.
        /// </summary>
        public static readonly DependencyProperty PlacementProperty = DependencyProperty.Register("Placement", typeof(System.Windows.Controls.Primitives.PlacementMode), typeof(AdornerElement), new PropertyMetadata(System.Windows.Controls.Primitives.PlacementMode.Absolute, (o, args) => ((AdornerElement)o).UpdatePositionPropertyChanged(o, args)));

        public static readonly DependencyProperty HorizontalOffsetProperty = DependencyProperty.Register("HorizontalOffset", typeof(double), typeof(AdornerElement), new PropertyMetadata(0D, (o, args) => ((AdornerElement)o).UpdatePositionPropertyChanged(o, args)));

        public static readonly DependencyProperty VerticalOffsetProperty = DependencyProperty.Register("VerticalOffset", typeof(double), typeof(AdornerElement), new PropertyMetadata(0D, (o, args) => ((AdornerElement)o).UpdatePositionPropertyChanged(o, args)));

        /// <summary>
        /// Only read for Center alignment: true centers the child on the target's middle, false
        /// puts the child's leading edge at the target's middle.
        /// </summary>
        public static readonly DependencyProperty CenterSyncronizeProperty = DependencyProperty.Register("CenterSyncronize", typeof(bool), typeof(AdornerElement), new PropertyMetadata(true, (o, args) => ((AdornerElement)o).UpdatePositionPropertyChanged(o, args)));

        /// <summary>
        /// The single hosted visual; the Child setter keeps it joined to the visual and logical
        /// trees and to the size handler.
        /// </summary>
        private FrameworkElement _child;

        /// <summary>
        /// One delegate instance is kept so that the handler registered with the alignment
        /// descriptors can later be removed.
        /// </summary>
        private EventHandler _alignmentChanged;

        /// <summary>
        /// Tracks whether _alignmentChanged is currently registered, so OnVisualParentChanged never
        /// adds or removes it twice.
        /// </summary>
        private bool _alignmentHooked;

        public bool StartFromPlacementCenter
        {
            get { return (bool)GetValue(StartFromPlacementCenterProperty); }
            set { SetValue(StartFromPlacementCenterProperty, value); }
        }

        public FrameworkElement LogicalParent
        {
            get { return (FrameworkElement)GetValue(LogicalParentProperty); }
            set { SetValue(LogicalParentProperty, value); }
        }

        public UIElement PlacementTarget
        {
            get { return (UIElement)GetValue(PlacementTargetProperty);}
            set { SetValue(PlacementTargetProperty, value);}
        } 

        public System.Windows.Controls.Primitives.PlacementMode Placement
        {
            get { return (System.Windows.Controls.Primitives.PlacementMode)GetValue(PlacementProperty); }
            set { SetValue(PlacementProperty, value); }
        }
        public double HorizontalOffset
        {
            get { return (double)GetValue(HorizontalOffsetProperty); }
            set { SetValue(HorizontalOffsetProperty, value); }
        }

        public double VerticalOffset
        {
            get { return (double)GetValue(VerticalOffsetProperty); }
            set { SetValue(VerticalOffsetProperty, value); }
        }

        public bool CenterSyncronize
        {
            get { return (bool)GetValue(CenterSyncronizeProperty); }
            set { SetValue(CenterSyncronizeProperty, value); }
        }

        public AdornerLayer AdornerLayer { get; set; }

        /// <summary>
        /// Top and Left are offsets from the adorned element's top-left corner, read by
        /// GetDesiredTransform; setting them alone moves nothing until the layer updates, for
        /// example through UpdatePosition.
        /// </summary>
        public double Top { get; set; }

        public double Left { get; set; }

        /// <summary>
        /// When true, UpdatePosition leaves Top and Left to the caller and only refreshes the
        /// layer.
        /// </summary>
        public bool ManualPositioning { get; set; }

        public AdornerElement(UIElement adornedElement, AdornerLayer adornerLayer)
            : base(adornedElement)
        {
            AdornerLayer = adornerLayer;
            // The adorned element is the default target, so the placement math measures against it
            // unless another element is set.
            PlacementTarget = adornedElement;
            _alignmentChanged = (sender, args) => UpdatePosition();
            // Registration happens at once and is marked as hooked; OnVisualParentChanged later
            // removes the handlers when the adorner leaves the visual tree and adds them back when
            // it returns.
            System.ComponentModel.DependencyPropertyDescriptor.FromProperty(FrameworkElement.HorizontalAlignmentProperty, typeof(System.Windows.Controls.Control)).AddValueChanged(this, _alignmentChanged); 
            System.ComponentModel.DependencyPropertyDescriptor.FromProperty(FrameworkElement.VerticalAlignmentProperty, typeof(System.Windows.Controls.Control)).AddValueChanged(this, _alignmentChanged);
            _alignmentHooked = true;
        }

        /// <summary>
        /// Registrations made through AddValueChanged stay until removed and hold on to this
        /// adorner, so tying them to having a visual parent lets a detached adorner stop reacting
        /// and be released.
        /// </summary>
        protected override void OnVisualParentChanged(DependencyObject oldParent)
        {
            base.OnVisualParentChanged(oldParent);
            bool hook = VisualParent != null;
            // Returning when the state already matches keeps the handler from being registered
            // twice or removed when absent.
            if (hook == _alignmentHooked) return;
            _alignmentHooked = hook;
            var horizontal = System.ComponentModel.DependencyPropertyDescriptor.FromProperty(FrameworkElement.HorizontalAlignmentProperty, typeof(System.Windows.Controls.Control));
            var vertical = System.ComponentModel.DependencyPropertyDescriptor.FromProperty(FrameworkElement.VerticalAlignmentProperty, typeof(System.Windows.Controls.Control));
            if (hook)
            {
                horizontal.AddValueChanged(this, _alignmentChanged);
                vertical.AddValueChanged(this, _alignmentChanged);
            }
            else
            {
                horizontal.RemoveValueChanged(this, _alignmentChanged);
                vertical.RemoveValueChanged(this, _alignmentChanged);
            }
        }

        protected override int VisualChildrenCount
        {
            get { return 1; }
        }

        protected override Visual GetVisualChild(int index)
        {
            if (index != 0) throw new ArgumentOutOfRangeException();
            return _child;
        }


        public FrameworkElement Child
        {
            get { return _child; }
            set
            {
                // The old child is fully detached, including its size handler, before the new one
                // is attached, so a replaced child stops triggering repositioning and a null value
                // simply empties the slot.
                if (_child != null)
                {
                    RemoveVisualChild(_child);
                    RemoveLogicalChild(_child);
                    _child.SizeChanged -= ChildSizeChanged;
                }

                _child = value;

                if (_child != null)
                {
                    AddVisualChild(_child);
                    AddLogicalChild(_child);

                    // The placement math reads the child's ActualWidth and ActualHeight, so any
                    // size change of the child triggers a reposition.
                    _child.SizeChanged += ChildSizeChanged;
                }
            }

        }

        private void ChildSizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdatePosition();
        }

        /// <summary>
        /// Measures the child with the full constraint and sizes the adorner to the child's desired
        /// size; with no child the base result is used.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            if (_child == null) return base.MeasureOverride(constraint);
            _child.Measure(constraint);

            // Gives a SmartAdornerPanel logical parent a chance to adjust after each child
            // measure; any other parent type is ignored.
            if (LogicalParent is SmartAdornerPanel)
            { (LogicalParent as SmartAdornerPanel).AdjustOffScreen(); }

            return _child.DesiredSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            if ( _child == null ) return base.ArrangeOverride(finalSize);
            // The child fills the arranged area from the origin, because positioning is done by
            // the transform rather than by the arrange rectangle.
            _child.Arrange(new Rect(new Point(0, 0), finalSize));
            return new Size(_child.RenderSize.Width, _child.RenderSize.Height); 
        }

        /// <summary>
        /// The translation is applied after the layer's own transform for the adorned element,
        /// shifting the child by Left and Top; with no child the base transform is returned
        /// unchanged.
        /// </summary>
        public override GeneralTransform GetDesiredTransform(GeneralTransform transform)
        {
            if (_child == null) return base.GetDesiredTransform(transform);
            return new GeneralTransformGroup()
                      {
                          Children =
                              {
                                  base.GetDesiredTransform(transform),
                                  new TranslateTransform(Left, Top)
                              }
                      };
        }

        /// <summary>
        /// Recomputes Top and Left from Placement, the offsets and the alignment helpers, then asks
        /// the layer to query GetDesiredTransform again. For Bottom with a 100×40 target, a 60-wide
        /// child, Center alignment and CenterSyncronize true, Top = VerticalOffset + 40 and Left =
        /// HorizontalOffset + 20, which centers the child under the target.
        /// </summary>
        public void UpdatePosition()
        {
            if (!ManualPositioning)
            {
                switch (Placement)
                {
                    case System.Windows.Controls.Primitives.PlacementMode.Bottom:
                        Top = VerticalOffset + PlacementTarget.RenderSize.Height; 
                        Left = HorizontalOffset + CalculateHorizontalPopupAlignmentOffset();
                        // StartFromPlacementCenter moves the start to the target's middle. With
                        // Left alignment the child's left edge lands at x = 50 on a 100-wide
                        // target. With Right alignment and a 60-wide child, the offset 40 becomes
                        // -10, so the child's right edge lands at 50.
                        if(StartFromPlacementCenter && HorizontalAlignment == HorizontalAlignment.Left)
                        { Left += PlacementTarget.RenderSize.Width/2; }
                        if (StartFromPlacementCenter && HorizontalAlignment == HorizontalAlignment.Right)
                        { Left -= PlacementTarget.RenderSize.Width / 2; }
                        break;
                    // Right mode puts the child's left edge at the target's right edge plus
                    // HorizontalOffset, and the vertical alignment decides Top.
                    case System.Windows.Controls.Primitives.PlacementMode.Right:
                        Top = VerticalOffset + CalculateVerticalPopupAlignmentOffset(); 
                        Left = PlacementTarget.RenderSize.Width + HorizontalOffset;
                        if(StartFromPlacementCenter && VerticalAlignment == VerticalAlignment.Top)
                        { Top += PlacementTarget.RenderSize.Height / 2; }
                        if (StartFromPlacementCenter && VerticalAlignment == VerticalAlignment.Bottom)
                        { Top -= PlacementTarget.RenderSize.Height / 2; }
                        break;
                    case System.Windows.Controls.Primitives.PlacementMode.Left:
                        Top = VerticalOffset + CalculateVerticalPopupAlignmentOffset();
                        // The child's own width is subtracted so its right edge meets the target's
                        // left edge; a positive HorizontalOffset moves it further left, mirroring
                        // Right mode.
                        Left = -Child.ActualWidth - HorizontalOffset;
                        if (StartFromPlacementCenter && VerticalAlignment == VerticalAlignment.Top)
                        { Top += PlacementTarget.RenderSize.Height / 2; }
                        if (StartFromPlacementCenter && VerticalAlignment == VerticalAlignment.Bottom)
                        { Top -= PlacementTarget.RenderSize.Height / 2; }
                        break;
                    case System.Windows.Controls.Primitives.PlacementMode.Top:
                        // The child's height is subtracted so its bottom meets the target's top,
                        // and a positive VerticalOffset lifts it higher.
                        Top = -VerticalOffset - Child.ActualHeight;
                        Left = HorizontalOffset+CalculateHorizontalPopupAlignmentOffset();
                        if (StartFromPlacementCenter && HorizontalAlignment == HorizontalAlignment.Left)
                        { Left += PlacementTarget.RenderSize.Width / 2; }
                        if (StartFromPlacementCenter && HorizontalAlignment == HorizontalAlignment.Right)
                        { Left -= PlacementTarget.RenderSize.Width / 2; }
                        break;
                    case System.Windows.Controls.Primitives.PlacementMode.Center:
                        // Center uses the same Top as Bottom, below the target, and
                        // StartFromPlacementCenter adds another half of the target's height
                        // instead of reading the vertical alignment.
                        Top = VerticalOffset + PlacementTarget.RenderSize.Height;
                        Left = HorizontalOffset + CalculateHorizontalPopupAlignmentOffset();
                        if (StartFromPlacementCenter)
                        { Top += PlacementTarget.RenderSize.Height/2; }
                        break;
                }

            }
            // The layer is only asked to update while it holds adorners for the adorned element,
            // so calls made before this adorner is added or after it is removed just store Top and
            // Left.
            if (AdornerLayer.GetAdorners(AdornedElement) != null)
            {
                AdornerLayer.Update(AdornedElement);
            }
        }

        /// <summary>
        /// Horizontal shift of the child from the target's left edge for the current
        /// HorizontalAlignment. Center gives (targetWidth - childWidth) / 2 with CenterSyncronize,
        /// for example (100 - 60) / 2 = 20, or targetWidth / 2 without it. Right gives targetWidth
        /// - childWidth, which lines up the right edges. Left, Stretch and a null PlacementTarget
        /// give 0.
        /// </summary>
        double CalculateHorizontalPopupAlignmentOffset()
        {
            double resultOffset = 0;
            switch (HorizontalAlignment)
            {
                case HorizontalAlignment.Center:
                    if (PlacementTarget != null)
                    {
                        if (CenterSyncronize)
                        { resultOffset = -((Child.ActualWidth / 2) - (PlacementTarget.RenderSize.Width / 2)); }
                        else
                        { resultOffset = PlacementTarget.RenderSize.Width / 2; }
                    }
                    break;
                case HorizontalAlignment.Right:
                    if (PlacementTarget != null)
                    { resultOffset = -(Child.ActualWidth - PlacementTarget.RenderSize.Width); }
                    break;
                case HorizontalAlignment.Left:
                    break;
            }
            return resultOffset;
        }

        /// <summary>
        /// Vertical counterpart used by Right and Left placement. Center gives (targetHeight -
        /// childHeight) / 2 or targetHeight / 2, and Bottom lines up the bottom edges. Top, Stretch
        /// or a null target give 0.
        /// </summary>
        double CalculateVerticalPopupAlignmentOffset()
        {
            double resultOffset = 0;
            switch (VerticalAlignment)
            {
                case VerticalAlignment.Center:
                    if (PlacementTarget != null)
                    {
                        if (CenterSyncronize)
                        { resultOffset = -((Child.ActualHeight / 2) - (PlacementTarget.RenderSize.Height / 2)); }
                        else
                        { resultOffset = PlacementTarget.RenderSize.Height / 2; }
                    }
                    break;
                case VerticalAlignment.Bottom:
                    if (PlacementTarget != null)
                    { resultOffset = -(Child.ActualHeight - PlacementTarget.RenderSize.Height); }
                    break;
                case VerticalAlignment.Top:
                    break;
            }
            return resultOffset;
        }

        #region Dependency Properties Handlers
        /// <summary>
        /// Shared change callback for the positioning dependency properties; its arguments are
        /// unused, and every change reruns the full position calculation.
        /// </summary>
        private void UpdatePositionPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            UpdatePosition();
        }
        #endregion
    }
}
