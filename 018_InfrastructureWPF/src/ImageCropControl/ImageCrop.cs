/*
 * Shows a cropping adorner over the control's template while ShowCropAdorner is true, and removes
 * it when that turns false. Loaded, ShowCropAdorner changes and ImageSource changes all lead to
 * ShowAdorner or HideAdorner, which share the single _adorner field. ShowAdorner only works after
 * loading and once the template holds the outer border, the inner border and the bounds grid. The
 * adorner sits on the inner border and receives the outer border and the grid. CropThickness has
 * no change handler here; ImageCropResizeThumb writes it during drags.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Documents;

namespace Infrastructure.WPF.ImageCropControl
{
    public class ImageCrop : Control
    {
        #region Constructor
        static ImageCrop()
        {
            // Makes WPF apply the default style keyed by ImageCrop, whose template must supply the
            // three PART_ elements that ShowAdorner looks up.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ImageCrop), new FrameworkPropertyMetadata(typeof(ImageCrop)));
        }

        public ImageCrop()
        {
            Loaded -= ImageCrop_Loaded;
            // Loaded re-applies ShowCropAdorner because ShowAdorner ignores property changes that
            // arrive before the control is loaded.
            Loaded += ImageCrop_Loaded;
        }

        #endregion

        #region Public Properties
        public const string ImageSourcePropertyName = "ImageSource";
        public static readonly DependencyProperty ImageSourceProperty =
            DependencyProperty.Register(ImageSourcePropertyName, typeof(BitmapImage), typeof(ImageCrop),
            new UIPropertyMetadata(null, OnImageSourceChangedStatic));

        public BitmapImage ImageSource
        {
            get { return (BitmapImage)GetValue(ImageSourceProperty); }
            set { SetValue(ImageSourceProperty, value); }
        }

        static void OnImageSourceChangedStatic(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var ctl = (d as ImageCrop);

            ctl.OnImageSourceChanged();
        }
        #endregion

        public const string ShowCropAdornerPropertyName = "ShowCropAdorner";
        public static readonly DependencyProperty ShowCropAdornerProperty =
            DependencyProperty.Register(ShowCropAdornerPropertyName, typeof(bool), typeof(ImageCrop),
            new UIPropertyMetadata(false, OnShowAdornerChangedStatic));

        public bool ShowCropAdorner
        {
            get { return (bool)GetValue(ShowCropAdornerProperty); }
            set { SetValue(ShowCropAdornerProperty, value); }
        }

        static void OnShowAdornerChangedStatic(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var ctl = (d as ImageCrop);

            ctl.OnShowAdornerChanged();
        }

        public const string CropThicknessPropertyName = "CropThickness";
        public static readonly DependencyProperty CropThicknessProperty =
            DependencyProperty.Register(CropThicknessPropertyName, typeof(Thickness), typeof(ImageCrop),
            new UIPropertyMetadata(new Thickness(0)));

        public Thickness CropThickness
        {
            get { return (Thickness)GetValue(CropThicknessProperty); }
            set { SetValue(CropThicknessProperty, value); }
        }

        private Adorner _adorner;

        /// <summary>
        /// A new image resets the crop. If the adorner is shown, it is rebuilt with reset true,
        /// which clears the outer border's thickness to zero.
        /// </summary>
        void OnImageSourceChanged()
        {
            if (ShowCropAdorner)
            {
                ShowAdorner(true);
            }
        }

        void OnShowAdornerChanged()
        {
            if (ShowCropAdorner)
            {
                ShowAdorner(true);
            }
            else
            {
                HideAdorner();
            }
        }


        /// <summary>
        /// With reset true, the outer border's BorderThickness is zeroed before the new adorner is
        /// built; the Loaded path passes false and keeps the thickness already set. A missing
        /// template part returns after the previous adorner has been removed, so no adorner is
        /// shown afterwards.
        /// </summary>
        private void ShowAdorner(bool reset = false)
        {
            // Put the Adorner on the image.
            if (!IsLoaded) return;

            // The layer is searched for upward from this control; without an enclosing adorner
            // layer, such as the one a Window provides, nothing is shown.
            AdornerLayer l = AdornerLayer.GetAdornerLayer(this as Visual);
            if (l == null) return;

            // Remove the last instance of the Adorner
            if (_adorner != null) l.Remove(_adorner);

            Border outerBorder = GetTemplateChild("PART_OuterCropBorder") as Border;
            if (outerBorder == null) return;

            if (reset)
                outerBorder.BorderThickness = new Thickness(0);

            Border innerBorder = GetTemplateChild("PART_InnerCropBorder") as Border;
            if (innerBorder == null) return;

            Grid bounds = GetTemplateChild("PART_CropBounds") as Grid;
            if (bounds == null) return;


            // Create a new Adorner and add it to the AdornerLayer
            _adorner = new ImageCropResizeAdorner(this, innerBorder, outerBorder, bounds);
            l.Add(_adorner);
            _adorner.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Removes the adorner from the layer but keeps the reference in _adorner; the next
        /// ShowAdorner removes it again and replaces it.
        /// </summary>
        private void HideAdorner()
        {
            // If exist remove the Adorner.
            AdornerLayer l = AdornerLayer.GetAdornerLayer(this as Visual);
            if (l == null) return;

            if (this._adorner != null) l.Remove(this._adorner);
        }

        private void ImageCrop_Loaded(object sender, RoutedEventArgs e)
        {
            if (ShowCropAdorner)
                ShowAdorner();
            else
                HideAdorner();
        }
    }
}
