using System.Windows;
using System.Windows.Media.Animation;

namespace Pharmacy.Presentation.Module.Communications.Resources.Controls
{
	/// <summary>
	///     Control that resizes as content controls with the splitter button when visible or collapsed 
	/// </summary>
	[System.Windows.Markup.ContentProperty("ControlContent")]
	public partial class ResizeableContentControl
	{
		public const string CollapsedPropertyName = "Collapsed";

		public const string ControlContentPropertyName = "ControlContent";

		// Using a DependencyProperty as the backing store for Collapsed.  This enables animation, styling, binding, etc...
		public static readonly DependencyProperty CollapsedProperty =
			DependencyProperty.Register("Collapsed", typeof (bool), typeof (ResizeableContentControl),
				new UIPropertyMetadata(false,
					HandleCollapseChangeStatic));

		// Using a DependencyProperty as the backing store for ControlContent.  This enables animation, styling, binding, etc...
		public static readonly DependencyProperty ControlContentProperty =
			DependencyProperty.Register("ControlContent", typeof (object), typeof (ResizeableContentControl),
				new UIPropertyMetadata(null));

		private double _currentWidth;

		public ResizeableContentControl()
		{
			InitializeComponent();
			SizeChanged += ResizeableContentControlSizeChanged;
		}

		public bool Collapsed { get { return (bool) GetValue(CollapsedProperty); } set { SetValue(CollapsedProperty, value); } }

		public object ControlContent { get { return GetValue(ControlContentProperty); } set { SetValue(ControlContentProperty, value); } }


		private static void HandleCollapseChangeStatic(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			((ResizeableContentControl) d).HandleCollapseChange();
		}

		/// <summary>
		/// Animates Width over 500 ms from the actual width to 0 when collapsing, or back to the
		/// cached expanded width. Size tracking is detached so in-between widths are not cached,
		/// and Completed reattaches it.
		/// </summary>
		private void HandleCollapseChange()
		{
			// cache current width (unbinding would make this moot)
			SizeChanged -= ResizeableContentControlSizeChanged;

			double currentActualWith = double.IsNaN(ActualWidth) ? 0 : ActualWidth;
			// size control back to current value
			var collapsedwidth = _currentWidth;
			var targetWidth = Collapsed? 0 : collapsedwidth;

			var animation =
				new DoubleAnimation {
					To = Collapsed ? 0 : collapsedwidth, From = currentActualWith, Duration = new Duration(System.TimeSpan.FromMilliseconds(500))
				};
			// FillBehavior.Stop drops the animated value at the end. Completed must set the local
			// Width, or the control jumps back to its old size.
			var storyboard = new Storyboard { FillBehavior = FillBehavior.Stop };
			Storyboard.SetTarget(animation, this);
			Storyboard.SetTargetProperty(animation, new PropertyPath(FrameworkElement.WidthProperty));
			storyboard.Children.Add(animation);
			storyboard.Completed += (s, e) => {
				Width = targetWidth; SizeChanged += ResizeableContentControlSizeChanged;
			};
			storyboard.Begin(this);
		}

		private void ThumbDragDelta(object sender, System.Windows.Controls.Primitives.DragDeltaEventArgs e) {
			// clamp width to at least some minimum
			var newWidth = ActualWidth + e.HorizontalChange;
			// Width never drops below 4, the thumb's own width, so the grip stays reachable. For
			// example, 10 with a change of -8 gives 4.
			Width = newWidth > 4? newWidth : 4;
			// While collapsed, dragging keeps the width at 0.
			if (Collapsed) { Width = 0; } // See below for why this is here
		}

		private void ResizeableContentControlSizeChanged(object sender, SizeChangedEventArgs e) {
			// cache *current* width (only if not collapsed!)
			// (collapse animation shrinks width *after* we'd like to record the width, and re-sizing it has some anomalies with MinWidth)
			if (!Collapsed) { _currentWidth = double.IsNaN(ActualWidth) ? 0 : ActualWidth; }
		}
	}
}
