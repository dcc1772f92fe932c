/*
 * Moves keyboard focus into a ListBox when an attached flag turns true: to the selected item's
 * container if there is a selection, otherwise to the list box itself. Nothing happens on other
 * element types, when the flag turns false, or when the target is not visible.
 */
using System.Windows;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Scan.AttachedProperties
{
    public static class FocusSelectedItem
    {
        public static readonly DependencyProperty FocusSelectedItemProperty =
            DependencyProperty.RegisterAttached("FocusSelectedItem", typeof(bool), typeof(FocusSelectedItem),
                                                new PropertyMetadata(false, PropertyChangedCallback));

        public static bool GetFocusSelectedItem(DependencyObject obj)
        {
            return (bool)obj.GetValue(FocusSelectedItemProperty);
        }


        public static void SetFocusSelectedItem(DependencyObject obj, bool value)
        {
            obj.SetValue(FocusSelectedItemProperty, value);
        }

        private static void PropertyChangedCallback(DependencyObject dependencyObject,
                                                    DependencyPropertyChangedEventArgs
                                                        dependencyPropertyChangedEventArgs)
        {
            // The callback fires only on a change of value, so the flag must go back to false
            // before setting it to true refocuses.
            if ((bool)dependencyPropertyChangedEventArgs.NewValue)
            {
                var listBox = dependencyObject as ListBox;

                if (listBox != null)
                {
                    if (listBox.SelectedIndex >= 0)
                    {
                        // ContainerFromIndex returns null for an item whose container is not
                        // generated. In that case no focus is set at all, not even on the list
                        // box.
                        var listBoxItem =
                            listBox.ItemContainerGenerator.ContainerFromIndex(listBox.SelectedIndex) as ListBoxItem;

                        if (listBoxItem != null)
                            SetFocus(listBoxItem);
                    }
                    else
                    {
                        SetFocus(listBox);
                    }
                }
            }
        }

        private static void SetFocus(UIElement uie)
        {
            if (!uie.IsVisible)
                return;

            uie.Focus();
        }
    }
}
