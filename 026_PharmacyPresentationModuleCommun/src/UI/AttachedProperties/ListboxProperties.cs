/*
 * Defines an attached boolean, IsMultiSelectionEnabled, for UI elements. Setting it on a ListBox
 * through the static setter also copies the value onto the ListBox's item containers.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Communications.UI.AttachedProperties
{
    public static class ListboxProperties
    {
        /// <summary>
        /// Defaults to false; AffectsRender makes a change trigger a re-render.
        /// </summary>
        public static readonly DependencyProperty IsMultiSelectionEnabledProperty = DependencyProperty.RegisterAttached(  "IsMultiSelectionEnabled",  typeof(bool),  typeof(ListboxProperties),   new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender)   );

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [AttachedPropertyBrowsableForType(typeof(UIElement))]
        public static void SetIsMultiSelectionEnabled(UIElement element, bool value)
        {
            element.SetValue(IsMultiSelectionEnabledProperty, value);

            // Only a ListBox passes the value on; a ListBoxItem just stores it, so the recursion
            // through SetMultiSelection stops after one level.
            if (element is ListBox)
            {
                var lb = element as ListBox;

                SetMultiSelection(lb, GetIsMultiSelectionEnabled(element));
            }
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [AttachedPropertyBrowsableForType(typeof(UIElement))]
        public static bool GetIsMultiSelectionEnabled(UIElement element)
        {
            return (bool)element.GetValue(IsMultiSelectionEnabledProperty);
        }

        static void SetMultiSelection(ListBox AssociatedObject, bool selectionEnabled)
        {
            // Items whose container has not been generated yet return null and are skipped, so
            // only realized items receive the value.
            var listBoxItems = AssociatedObject.Items.Cast<object>().Select(item => (ListBoxItem)AssociatedObject.ItemContainerGenerator.ContainerFromItem(item)).Where(listItem => listItem != null);

            foreach (var item in listBoxItems)
            {
                SetIsMultiSelectionEnabled(item, selectionEnabled);
            }
        }

    }
}
