/*
 * Gives keyboard focus to a tab header when the mouse is pressed on it. PreviewMouseDown tunnels,
 * so the TabControl sees the press before the clicked child does. The handler then walks up the
 * visual tree from the original source to the first TabItem. If no TabItem is found, focus is left
 * unchanged.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;
using System.Windows.Media;

namespace Infrastructure.WPF.Behaviors
{
    public class TabControlFocusOnClickBehavior : Behavior<TabControl>
    {
        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.PreviewMouseDown += PreviewMouseDown;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.PreviewMouseDown -= PreviewMouseDown;

            base.OnDetaching();
        }

        private void PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            var tabItem = GetTabItem(e.OriginalSource as DependencyObject);

            tabItem?.Focus();
        }

        private TabItem GetTabItem(DependencyObject obj)
        {
            switch(obj)
            {
                case null:
                    return null;

                case TabItem _:
                    return obj as TabItem;
            }

            // VisualTreeHelper.GetParent accepts only Visual or Visual3D nodes, so any other
            // source, such as a text Run, ends the search with null.
            if(obj is Visual || obj is System.Windows.Media.Media3D.Visual3D)
            {
                return GetTabItem(VisualTreeHelper.GetParent(obj));
            }

            return null;
        }
    }
}
