/*
 * Runs a bound command whenever the selector's list is scrolled to its bottom. The ScrollViewer
 * inside the selector is looked up on every SizeChanged rather than at attach. Its ScrollChanged
 * handler compares the vertical offset with the scrollable height.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interactivity;
using System.Windows.Media;

namespace Infrastructure.WPF.Behaviors
{
	public class ScrollReachedEndOfListBehavior : Behavior<Selector>
	{
		public static readonly DependencyProperty CommandProperty = DependencyProperty.Register("Command", typeof(ICommand), typeof(ScrollReachedEndOfListBehavior));

		public ICommand Command
		{
			get
			{
				return (ICommand)GetValue(CommandProperty);
			}
			set
			{
				SetValue(CommandProperty, value);
			}
		}

		protected override void OnDetaching()
		{
			base.AssociatedObject.SizeChanged -= AssociatedObjectOnSizeChanged;
		}

		protected override void OnAttached()
		{
			base.AssociatedObject.SizeChanged += AssociatedObjectOnSizeChanged;
		}

		private void AssociatedObjectOnSizeChanged(object sender, SizeChangedEventArgs sizeChangedEventArgs)
		{
			ScrollViewer scrollViewer = GetFirstChildOfType<ScrollViewer>(base.AssociatedObject);
			if (scrollViewer != null)
			{
				// Removing before adding keeps one subscription per ScrollViewer, however often
				// the size changes.
				scrollViewer.ScrollChanged -= ScrollViewerScrollChanged;
				scrollViewer.ScrollChanged += ScrollViewerScrollChanged;
			}
		}

		private void ScrollViewerScrollChanged(object sender, ScrollChangedEventArgs e)
		{
			// Example: with ScrollableHeight 500, an offset of 500 runs the command and 499.5 does
			// not. When the content fits, both values are 0, so any scroll change runs it. The
			// command always gets a null parameter.
			if (sender is ScrollViewer scrollViewer && scrollViewer.VerticalOffset == scrollViewer.ScrollableHeight && Command != null && Command.CanExecute(null))
			{
				Command.Execute(null);
			}
		}

		/// <summary>
		/// Depth-first: returns the first T met, and the starting object itself is not tested.
		/// </summary>
		private static T GetFirstChildOfType<T>(DependencyObject dependencyObject) where T : DependencyObject
		{
			if (dependencyObject == null)
			{
				return null;
			}
			for (int i = 0; i < VisualTreeHelper.GetChildrenCount(dependencyObject); i++)
			{
				DependencyObject child = VisualTreeHelper.GetChild(dependencyObject, i);
				if (!(child is T result))
				{
					result = GetFirstChildOfType<T>(child);
				}
				if (result != null)
				{
					return result;
				}
			}
			return null;
		}
	}
}
