/*
 * Stops a TreeView from taking keyboard focus when a button inside it is pressed. PreviewMouseDown
 * sets _cancelGotFocus when VisualHelper.Instance.TryFindParent finds a ButtonBase for the pressed
 * element. While that flag holds, PreviewGotKeyboardFocus swallows focus that comes from outside
 * the tree, and PreviewMouseUp clears the flag.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interactivity;
using Infrastructure.WPF.Helpers;

namespace Infrastructure.WPF.Behaviors
{
	public class DisableBringIntoViewBehavior : Behavior<TreeView>
	{
		private bool _cancelGotFocus;

		protected override void OnAttached()
		{
			base.OnAttached();
			base.AssociatedObject.PreviewMouseDown += PreviewMouseDown;
			base.AssociatedObject.PreviewGotKeyboardFocus += PreviewGotKeyboardFocus;
			base.AssociatedObject.PreviewMouseUp += PreviewMouseUp;
		}

		protected override void OnDetaching()
		{
			base.AssociatedObject.PreviewMouseDown -= PreviewMouseDown;
			base.AssociatedObject.PreviewGotKeyboardFocus -= PreviewGotKeyboardFocus;
			base.AssociatedObject.PreviewMouseUp -= PreviewMouseUp;
			base.OnDetaching();
		}

		private void PreviewMouseDown(object sender, MouseButtonEventArgs e)
		{
			_cancelGotFocus = VisualHelper.Instance.TryFindParent<ButtonBase>(e.OriginalSource as DependencyObject) != null;
		}

		private void PreviewGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
		{
			// Focus moving within this tree is allowed; only focus arriving from elsewhere, or
			// with no previous focus, is blocked.
			if (_cancelGotFocus && !IsInAssociatedObject(e.OldFocus as DependencyObject))
			{
				e.Handled = true;
			}
		}

		private bool IsInAssociatedObject(DependencyObject obj)
		{
			if (obj == null)
			{
				return false;
			}
			// Climbs from obj through each TreeView that VisualHelper.Instance.TryFindParent
			// returns, so an element inside a nested tree still counts; the walk ends true at the
			// associated tree or false at null.
			return obj == base.AssociatedObject || IsInAssociatedObject(VisualHelper.Instance.TryFindParent<TreeView>(obj));
		}

		private void PreviewMouseUp(object sender, MouseButtonEventArgs e)
		{
			_cancelGotFocus = false;
		}
	}
}
