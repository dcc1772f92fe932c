/*
 * Exposes the scroll offsets of a ScrollViewer as two-way bindable dependency properties, since
 * the built-in HorizontalOffset and VerticalOffset are read-only. Setting either bindable property
 * runs its change callback, which scrolls the viewer to the new value. Every scroll change writes
 * the actual offsets back into both properties, so a bound source both drives the scroll position
 * and follows it.
 */
using System.Windows;
using System.Windows.Controls;

namespace Infrastructure.WPF.PivotGrid
{
    public class PivotGridPartScrollViewer : ScrollViewer
    {
        public static readonly DependencyProperty HorizontalOffsetBindableProperty =
            DependencyProperty.Register("HorizontalOffsetBindable",
                typeof(double),
                typeof(PivotGridPartScrollViewer),
                new FrameworkPropertyMetadata(0.0,
                    FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    HorizontalOffsetBindablePropertyChanged));

        public double HorizontalOffsetBindable
        {
            get { return (double)GetValue(HorizontalOffsetBindableProperty); }
            set { SetValue(HorizontalOffsetBindableProperty, value); }
        }

        /// <summary>
        /// The callback casts the owner to ScrollViewer and scrolls. When the new value came from
        /// OnScrollChanged, it asks for the offset the viewer already has.
        /// </summary>
        private static void HorizontalOffsetBindablePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as ScrollViewer).ScrollToHorizontalOffset((double)e.NewValue);
        }

        public static readonly DependencyProperty VerticalOffsetBindableProperty =
    DependencyProperty.Register("VerticalOffsetBindable",
        typeof(double),
        typeof(PivotGridPartScrollViewer),
        new FrameworkPropertyMetadata(0.0,
            FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
            VerticalOffsetBindablePropertyChanged));

        public double VerticalOffsetBindable
        {
            get { return (double)GetValue(VerticalOffsetBindableProperty); }
            set { SetValue(VerticalOffsetBindableProperty, value); }
        }

        private static void VerticalOffsetBindablePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as ScrollViewer).ScrollToVerticalOffset((double)e.NewValue);
        }

        /// <summary>
        /// Both offsets are copied before the base call on every scroll change, including changes
        /// caused only by a resized extent or viewport.
        /// </summary>
        protected override void OnScrollChanged(ScrollChangedEventArgs e)
        {
            HorizontalOffsetBindable = e.HorizontalOffset;
            VerticalOffsetBindable = e.VerticalOffset;
            base.OnScrollChanged(e);
        }
    }
}
