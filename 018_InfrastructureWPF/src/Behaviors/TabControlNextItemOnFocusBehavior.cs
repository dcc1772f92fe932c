/*
 * Moves a TabControl to its next usable tab when the attached element receives focus. GotFocus
 * bubbles, so focus landing on any descendant of the element also triggers the move. The handler
 * passes the element to UI.TryFindParent<TabControl> and, when that yields a TabControl, calls
 * SetTabIndex on it. SetTabIndex selects the first enabled, visible TabItem after the current
 * selection, and wraps to the first such item when none follows. Any exception raised along the
 * way is swallowed.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using Infrastructure.WPF.Helpers;

namespace Infrastructure.WPF.Behaviors
{
    public class TabControlNextItemOnFocusBehavior : Behavior<UIElement>
    {
        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.GotFocus += AssociatedObject_GotFocus;
        }

        private void AssociatedObject_GotFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                var tabContainer = UI.TryFindParent<TabControl>(AssociatedObject);

                if(tabContainer != null)
                    SetTabIndex(tabContainer);
            }
            catch
            {
                // ignored
            }
        }

        public static void SetTabIndex(TabControl tabControl)
        {
            // Only TabItem objects placed directly in Items are considered, ordered by index, and
            // a candidate must sit after SelectedIndex. For example, with tabs 0 to 3, tab 1
            // selected and tab 2 disabled, tab 3 is chosen. With nothing selected (index -1), the
            // first usable tab is chosen.
            var currentTabItem = tabControl.Items.OfType<TabItem>()
                                           .OrderBy(s => tabControl.Items.IndexOf(s))
                                           .FirstOrDefault(s => tabControl.Items.IndexOf(s) > tabControl.SelectedIndex
                                                                && s.IsEnabled
                                                                && s.Visibility == Visibility.Visible);
            if(currentTabItem != null)
            {
                tabControl.SetValue(TabControl.SelectedIndexProperty, tabControl.Items.IndexOf(currentTabItem));

                return;
            }

            // Wrap-around: when no usable tab follows the current one, the first usable tab from
            // the start is selected, which can be the current tab itself. If there is no usable
            // tab at all, the selection does not change.
            currentTabItem = tabControl.Items.OfType<TabItem>()
                                       .OrderBy(s => tabControl.Items.IndexOf(s))
                                       .FirstOrDefault(s => tabControl.Items.IndexOf(s) >= 0
                                                            && s.IsEnabled
                                                            && s.Visibility == Visibility.Visible);
            if(currentTabItem != null)
            {
                tabControl.SetValue(TabControl.SelectedIndexProperty, tabControl.Items.IndexOf(currentTabItem));
            }
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.GotFocus -= AssociatedObject_GotFocus;
        }
    }
}
