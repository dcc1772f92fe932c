using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Pharmacy.Presentation.Controls
{
    /// <summary>
    /// Border whose child zooms with the mouse wheel (around the pointer) and pans with the left
    /// button held down. Reset returns the child to its original size and place.
    /// </summary>
    public class ZoomBorder : Border
    {
        #region Fields

        private UIElement _child;
        private Point _origin;
        private Point _start;

        #endregion

        #region Properties

        public override UIElement Child
        {
            get { return base.Child; }
            set
            {
                if (value != null && value != Child)
                {
                    Initialize(value);
                }
                base.Child = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns the child to scale 1 and no offset.
        /// </summary>
        public void Reset()
        {
            if (_child == null)
            {
                return;
            }

            var scaleTransform = GetScaleTransform(_child);
            scaleTransform.ScaleX = 1.0;
            scaleTransform.ScaleY = 1.0;

            var translateTransform = GetTranslateTransform(_child);
            translateTransform.X = 0.0;
            translateTransform.Y = 0.0;
        }

        private void Initialize(UIElement element)
        {
            _child = element;

            var group = new TransformGroup();
            group.Children.Add(new ScaleTransform());
            group.Children.Add(new TranslateTransform());
            _child.RenderTransform = group;
            _child.RenderTransformOrigin = new Point(0.0, 0.0);

            MouseWheel += ChildMouseWheel;
            MouseLeftButtonDown += ChildMouseLeftButtonDown;
            MouseLeftButtonUp += ChildMouseLeftButtonUp;
            MouseMove += ChildMouseMove;
        }

        private static ScaleTransform GetScaleTransform(UIElement element)
        {
            return ((TransformGroup)element.RenderTransform).Children.OfType<ScaleTransform>().First();
        }

        private static TranslateTransform GetTranslateTransform(UIElement element)
        {
            return ((TransformGroup)element.RenderTransform).Children.OfType<TranslateTransform>().First();
        }

        private void ChildMouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (_child == null)
            {
                return;
            }

            var scaleTransform = GetScaleTransform(_child);
            var translateTransform = GetTranslateTransform(_child);

            var zoom = e.Delta > 0 ? .2 : -.2;
            // No zooming out past the original size.
            if (e.Delta <= 0 && (scaleTransform.ScaleX < .4 || scaleTransform.ScaleY < .4))
            {
                return;
            }

            // Keeps the point under the pointer in place while the scale changes.
            var relative = e.GetPosition(_child);
            var absoluteX = relative.X * scaleTransform.ScaleX + translateTransform.X;
            var absoluteY = relative.Y * scaleTransform.ScaleY + translateTransform.Y;

            scaleTransform.ScaleX += zoom;
            scaleTransform.ScaleY += zoom;

            translateTransform.X = absoluteX - relative.X * scaleTransform.ScaleX;
            translateTransform.Y = absoluteY - relative.Y * scaleTransform.ScaleY;
        }

        private void ChildMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (_child == null)
            {
                return;
            }

            var translateTransform = GetTranslateTransform(_child);
            _start = e.GetPosition(this);
            _origin = new Point(translateTransform.X, translateTransform.Y);
            Cursor = Cursors.Hand;
            _child.CaptureMouse();
        }

        private void ChildMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (_child == null)
            {
                return;
            }

            _child.ReleaseMouseCapture();
            Cursor = Cursors.Arrow;
        }

        private void ChildMouseMove(object sender, MouseEventArgs e)
        {
            if (_child == null || !_child.IsMouseCaptured)
            {
                return;
            }

            var translateTransform = GetTranslateTransform(_child);
            var vector = _start - e.GetPosition(this);
            translateTransform.X = _origin.X - vector.X;
            translateTransform.Y = _origin.Y - vector.Y;
        }

        #endregion
    }
}
