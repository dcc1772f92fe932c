/*
 * Defines an attached bool for TreeViewItem that calls BringIntoView when the value becomes true.
 * The change callback runs only when the value actually changes, so the item scrolls into view on
 * each switch from false to true, not on repeated sets of true.
 */
using System.Windows;
using System.Windows.Controls;

namespace Infrastructure.WPF.Behaviors
{
	public static class TreeViewItemBehavior
	{
		public static readonly DependencyProperty IsBroughtIntoViewWhenSelectedProperty = DependencyProperty.RegisterAttached("IsBroughtIntoViewWhenSelected", typeof(bool), typeof(TreeViewItemBehavior), new UIPropertyMetadata(defaultValue: false, OnIsBroughtIntoViewWhenSelectedChanged));

		public static bool GetIsBroughtIntoViewWhenSelected(TreeViewItem treeViewItem)
		{
			return (bool)treeViewItem.GetValue(IsBroughtIntoViewWhenSelectedProperty);
		}

		public static void SetIsBroughtIntoViewWhenSelected(TreeViewItem treeViewItem, bool value)
		{
			treeViewItem.SetValue(IsBroughtIntoViewWhenSelectedProperty, value);
		}

		private static void OnIsBroughtIntoViewWhenSelectedChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs e)
		{
			// On anything other than a TreeViewItem, the property is stored but does nothing.
			if (!(depObj is TreeViewItem treeViewItem))
			{
				return;
			}
			// A change to false is ignored.
			bool? isBroughtIntoView = e.NewValue as bool?;
			if (isBroughtIntoView.HasValue)
			{
				if (isBroughtIntoView.Value)
				{
					treeViewItem.BringIntoView();
				}
			}
		}
	}
}
