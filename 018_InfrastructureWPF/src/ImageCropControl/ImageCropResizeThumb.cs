/*
 * Turns the drag movement of a resize handle into crop margins. Each drag delta moves one or two
 * sides of the outer crop border's BorderThickness, keeps them inside the bounds grid, and copies
 * the result to the ImageCrop's CropThickness. The thumb's own VerticalAlignment and
 * HorizontalAlignment decide which sides move. A handle aligned Top and Left acts as a corner, and
 * one aligned Top with Stretch moves only the top. Each side of the thickness is a margin measured
 * inward from that side of the bounds.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Infrastructure.WPF.ImageCropControl
{
    public class ImageCropResizeThumb : Thumb
    {
        #region Constructor

        public ImageCropResizeThumb()
        {
            DragStarted += ResizeThumb_DragStarted;
            DragDelta += ResizeThumb_DragDelta;

            PreviewMouseLeftButtonDown += OnPreviewMouseLeftButtonDown;
        }

        #endregion

        public const string CropDesignerElementPropertyName = "CropDesignerElement";
        public static readonly DependencyProperty CropDesignerElementProperty =
            DependencyProperty.Register(CropDesignerElementPropertyName, typeof(Border), typeof(ImageCropResizeThumb),
            new UIPropertyMetadata(null));

        /// <summary>
        /// Must be set before a drag begins; DragDelta reads and writes its BorderThickness.
        /// </summary>
        public Border CropDesignerElement
        {
            get { return (Border)GetValue(CropDesignerElementProperty); }
            set { SetValue(CropDesignerElementProperty, value); }
        }

        public const string CropBoundsPropertyName = "CropBounds";
        public static readonly DependencyProperty CropBoundsProperty =
            DependencyProperty.Register(CropBoundsPropertyName, typeof(Grid), typeof(ImageCropResizeThumb),
            new UIPropertyMetadata(null));

        /// <summary>
        /// Must be set before a drag begins; its ActualWidth and ActualHeight cap the margins.
        /// </summary>
        public Grid CropBounds
        {
            get { return (Grid)GetValue(CropBoundsProperty); }
            set { SetValue(CropBoundsProperty, value); }
        }

        public const string CropControlPropertyName = "CropControl";
        public static readonly DependencyProperty CropControlProperty =
            DependencyProperty.Register(CropControlPropertyName, typeof(ImageCrop), typeof(ImageCropResizeThumb),
            new UIPropertyMetadata(null));

        /// <summary>
        /// Optional: when it is null, a drag changes only the border.
        /// </summary>
        public ImageCrop CropControl
        {
            get { return (ImageCrop)GetValue(CropControlProperty); }
            set { SetValue(CropControlProperty, value); }
        }

        private void OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

        }

        private void ResizeThumb_DragStarted(object sender, DragStartedEventArgs e)
        {

        }

        /// <summary>
        /// Each moved side is clamped to the range 0 to the bounds size. It is then reduced so the
        /// two opposite sides never add up to more than the bounds, which keeps the crop area's
        /// width and height at zero or more. Example: ActualHeight 200, Top 50, Bottom 30, and
        /// VerticalChange +150 on a top handle. Top becomes 200, which passes the cap, but 200+30
        /// exceeds 200, so Top is set to 170.
        /// </summary>
        private void ResizeThumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            Thickness cropThickness = new Thickness(CropDesignerElement.BorderThickness.Left, CropDesignerElement.BorderThickness.Top,
                                                 CropDesignerElement.BorderThickness.Right, CropDesignerElement.BorderThickness.Bottom);

            // Top handles add VerticalChange and bottom handles subtract it, so each margin
            // follows the mouse. Dragging a bottom handle down by 20 (VerticalChange +20) turns
            // Bottom 30 into 10. Center or Stretch leaves both vertical margins unchanged.
            switch (this.VerticalAlignment)
            {
                case VerticalAlignment.Top:
                    // Move the top down by the specified amount
                    cropThickness.Top += e.VerticalChange;

                    // Cap it to make sure the top is not below or above the bounds
                    if (cropThickness.Top <= 0) cropThickness.Top = 0;
                    if (cropThickness.Top > CropBounds.ActualHeight) cropThickness.Top = CropBounds.ActualHeight;

                    // If the bottom has been pushed down too then push it back up with a cap value
                    if (cropThickness.Top + cropThickness.Bottom > CropBounds.ActualHeight)
                        cropThickness.Top = CropBounds.ActualHeight - cropThickness.Bottom;
                    break;
                case VerticalAlignment.Bottom:
                    cropThickness.Bottom -= e.VerticalChange;
                    if (cropThickness.Bottom <= 0) cropThickness.Bottom = 0;
                    if (cropThickness.Bottom > CropBounds.ActualHeight)
                        cropThickness.Bottom = CropBounds.ActualHeight;
                    if (cropThickness.Top + cropThickness.Bottom > CropBounds.ActualHeight)
                        cropThickness.Bottom = CropBounds.ActualHeight - cropThickness.Top;
                    break;
            }

            // Same clamping horizontally against ActualWidth: Left grows as the handle is dragged
            // right, and Right shrinks.
            switch (this.HorizontalAlignment)
            {
                case HorizontalAlignment.Left:
                    cropThickness.Left += e.HorizontalChange;

                    if (cropThickness.Left <= 0) cropThickness.Left = 0;
                    if (cropThickness.Left > CropBounds.ActualWidth) cropThickness.Left = CropBounds.ActualWidth;
                    if (cropThickness.Left + cropThickness.Right > CropBounds.ActualWidth)
                        cropThickness.Left = CropBounds.ActualWidth - cropThickness.Right;
                    break;
                case HorizontalAlignment.Right:
                    cropThickness.Right -= e.HorizontalChange;
                    if (cropThickness.Right <= 0) cropThickness.Right = 0;
                    if (cropThickness.Right > CropBounds.ActualWidth) cropThickness.Right = CropBounds.ActualWidth;
                    if (cropThickness.Left + cropThickness.Right > CropBounds.ActualWidth)
                        cropThickness.Right = CropBounds.ActualWidth - cropThickness.Left;
                    break;
            }

            // The border is updated first, so the visible crop frame moves even when CropControl
            // is null.
            CropDesignerElement.SetValue(Border.BorderThicknessProperty, cropThickness);

            if (CropControl != null)
                CropControl.CropThickness = cropThickness;

            // Marking the routed DragDelta event handled stops it from bubbling to parent
            // elements.
            e.Handled = true;
        }
    }
}
