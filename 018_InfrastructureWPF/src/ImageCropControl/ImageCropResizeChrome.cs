/*
 * Carries three references from ImageCropResizeAdorner as dependency properties, which makes them
 * bindable from the chrome's style and template: the crop bounds grid, the bordered element whose
 * thickness marks the crop, and the ImageCrop control. It has no logic of its own; its look comes
 * from the default style keyed by its type.
 */
using System.Windows;
using System.Windows.Controls;

namespace Infrastructure.WPF.ImageCropControl
{
    public class ImageCropResizeChrome : Control
    {
        static ImageCropResizeChrome()
        {
            // Without this override the control would fall back to Control's default style instead
            // of one keyed by ImageCropResizeChrome.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ImageCropResizeChrome), new FrameworkPropertyMetadata(typeof(ImageCropResizeChrome)));
        }

        public const string CropDesignerElementPropertyName = "CropDesignerElement";
        public static readonly DependencyProperty CropDesignerElementProperty =
            DependencyProperty.Register(CropDesignerElementPropertyName, typeof(Border), typeof(ImageCropResizeChrome),
            new UIPropertyMetadata(null));

        /// <summary>
        /// The adorner sets this to the outer crop border from ImageCrop's template.
        /// </summary>
        public Border CropDesignerElement
        {
            get { return (Border)GetValue(CropDesignerElementProperty); }
            set { SetValue(CropDesignerElementProperty, value); }
        }

        public const string CropBoundsPropertyName = "CropBounds";
        public static readonly DependencyProperty CropBoundsProperty =
            DependencyProperty.Register(CropBoundsPropertyName, typeof(Grid), typeof(ImageCropResizeChrome),
            new UIPropertyMetadata(null));

        public Grid CropBounds
        {
            get { return (Grid)GetValue(CropBoundsProperty); }
            set { SetValue(CropBoundsProperty, value); }
        }

        public const string CropControlPropertyName = "CropControl";
        public static readonly DependencyProperty CropControlProperty =
            DependencyProperty.Register(CropControlPropertyName, typeof(ImageCrop), typeof(ImageCropResizeChrome),
            new UIPropertyMetadata(null));

        public ImageCrop CropControl
        {
            get { return (ImageCrop)GetValue(CropControlProperty); }
            set { SetValue(CropControlProperty, value); }
        }
    }
}
