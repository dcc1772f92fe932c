/*
 * Scrolls a ListBox so that the selected item is visible, once when the list first loads and again
 * on every selection change. Both paths share BringIntoView, where a null event args means the
 * current SelectedItem is used.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace Pharmacy.Presentation.Module.Communications.UI.Behaviors
{
    public class ListBoxBringIntoViewBehavior : Behavior<ListBox>
    {
        private bool _isLoaded;

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.SelectionChanged += BringIntoView;
            AssociatedObject.Loaded += OnAssociatedObjectOnLoaded;
        }

        private void OnAssociatedObjectOnLoaded(object sender, RoutedEventArgs args)
        {
            // Loaded can be raised more than once, and the flag limits the initial scroll to the
            // first time.
            if (_isLoaded)
            {
                return;
            }
            BringIntoView(null, null);
            _isLoaded = true;
        }

        private void BringIntoView(object sender, SelectionChangedEventArgs args)
        {
            var generator = AssociatedObject.ItemContainerGenerator;
            DependencyObject container = null;
            if (args == null)
            {
                container = generator.ContainerFromItem(AssociatedObject.SelectedItem);
            }
            else
            {
                // Only the first newly selected item is scrolled to. A change with no added items,
                // such as a pure deselection, does nothing.
                if (args.AddedItems.Count > 0)
                {
                    container = generator.ContainerFromItem(args.AddedItems[0]);
                }
            }

            // ContainerFromItem gives null when no container exists for the item yet, for example
            // a virtualized row, so no scroll happens in that case.
            if (container == null)
            {
                return;
            }

            var listBoxItem = container as ListBoxItem;
            if (listBoxItem == null)
            {
                return;
            }

            listBoxItem.BringIntoView();
        }
    }
}
