/*
 * Hosts one ImageCropResizeChrome control as the only visual child of an adorner placed on the
 * crop's inner border, and hands it the bounds grid, the outer border and the owning ImageCrop.
 * The VisualCollection puts the chrome into the visual tree. The child count, indexer and arrange
 * overrides let layout and rendering reach it.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace Infrastructure.WPF.ImageCropControl
{
    public class ImageCropResizeAdorner : Adorner
    {
        private readonly VisualCollection _visuals;
        private readonly ImageCropResizeChrome _chrome;

        protected override int VisualChildrenCount
        {
            get
            {
                return _visuals.Count;
            }
        }

        public ImageCropResizeAdorner(ImageCrop cropControl, System.Windows.Controls.Border cropInnerBorder,
            System.Windows.Controls.Border cropOuterBorder, System.Windows.Controls.Grid bounds) : base(cropInnerBorder)
        {
            SnapsToDevicePixels = true;
            _chrome = new ImageCropResizeChrome
            {
                CropBounds = bounds,
                CropDesignerElement = cropOuterBorder,
                CropControl = cropControl
            };

            _visuals = new VisualCollection(this)
                       {
                           _chrome
                       };
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            // The chrome is stretched over the whole arranged area, which an adorner by default
            // measures to the adorned inner border's render size.
            _chrome.Arrange(new Rect(arrangeBounds));
            return arrangeBounds;
        }

        protected override Visual GetVisualChild(int index)
        {
            return _visuals[index];
        }
    }
}
