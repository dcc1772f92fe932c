/*
 * Sets the multi-selection attached flag on each item container of the ListBox rather than on the
 * ListBox itself. Entering and moving turn it on for all generated containers, and leaving turns
 * it off. Because it is re-applied on every move, the flag also reaches containers generated after
 * the pointer entered, such as rows scrolled into view.
 */
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;
using Pharmacy.Presentation.Module.Communications.UI.AttachedProperties;

namespace Pharmacy.Presentation.Module.Communications.UI.Behaviors
{
    /// <summary>
    /// Behavior for <see cref="ListBox"/> which enables multi selection on its items while the mouse is over the <see cref="ListBox"/> and disables it when the mouse leaves.
    /// </summary>
    public class ListboxExtendedSelectionBehavior : Behavior<ListBox>
    {
        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.MouseEnter += AssociatedObjectMouseEnter;
            AssociatedObject.MouseLeave += AssociatedObjectMouseLeave;
            AssociatedObject.MouseMove += AssociatedObjectMouseMove;
        }

        private void AssociatedObjectMouseMove(object sender, MouseEventArgs e)
        {
            SetMultiSelection(true);
        }

        private void AssociatedObjectMouseLeave(object sender, MouseEventArgs e)
        {
            SetMultiSelection(false);
        }

        private void AssociatedObjectMouseEnter(object sender, MouseEventArgs e)
        {
            SetMultiSelection(true);
        }

        private void SetMultiSelection(bool selectionEnabled)
        {
            // Items whose container has not been generated yield null and are filtered out, so
            // those items keep their previous flag value.
            var tvsItems = from object item in AssociatedObject.Items
                           select (ListBoxItem)AssociatedObject.ItemContainerGenerator.ContainerFromItem(item) into listItem
                           where listItem != null
                           select listItem;

            foreach (var item in tvsItems)
            {
                ListboxProperties.SetIsMultiSelectionEnabled(item, selectionEnabled);
            }
        }
    }
}
