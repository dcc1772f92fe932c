using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Infrastructure.WPF.IconButtonControl
{
    /// <summary>
    /// Icon drawn from a geometry resource, filled with Fill and stretched uniformly into its size.
    /// </summary>
    public class PathIcon : Shape
    {
        public static readonly DependencyProperty GeometryProperty =
            DependencyProperty.Register("Geometry", typeof(Geometry), typeof(PathIcon),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsRender));

        static PathIcon()
        {
            StretchProperty.OverrideMetadata(typeof(PathIcon), new FrameworkPropertyMetadata(Stretch.Uniform));
        }

        public Geometry Geometry
        {
            get { return (Geometry)GetValue(GeometryProperty); }
            set { SetValue(GeometryProperty, value); }
        }

        protected override Geometry DefiningGeometry
        {
            get { return Geometry ?? Geometry.Empty; }
        }
    }
}
