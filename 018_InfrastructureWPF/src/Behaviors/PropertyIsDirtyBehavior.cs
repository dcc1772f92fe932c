/*
 * Marks a control as dirty when the property path it is bound to appears in a list of property
 * names. When DirtyProperties is assigned, the callback picks the binding of the control's main
 * value property according to the control type. It then sets IsDirty to whether that binding's
 * Path text is in the list. No CollectionChanged handler is added, so adding or removing items in
 * the same collection does not recompute IsDirty; only assigning the property again does.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Xceed.Wpf.Toolkit;
using Xceed.Wpf.Toolkit.Primitives;
using ComboBox = System.Windows.Controls.ComboBox;
using DatePicker = System.Windows.Controls.DatePicker;

namespace Infrastructure.WPF.Behaviors
{
    public class PropertyIsDirtyBehavior
    {
        /// <summary>
        /// Defaults to null. Entries are matched against binding paths by exact string comparison.
        /// </summary>
        public static readonly DependencyProperty DirtyPropertiesProperty = DependencyProperty.RegisterAttached("DirtyProperties",
                                                                                                                  typeof(ObservableCollection<string>),
                                                                                                                  typeof(PropertyIsDirtyBehavior),
                                                                                                                  new FrameworkPropertyMetadata(null,
                                                                                                                                                OnDirtyPropertiesChanged));

        public static readonly DependencyProperty IsDirtyProperty = DependencyProperty.RegisterAttached("IsDirty",
                                                                                                        typeof(bool),
                                                                                                        typeof(PropertyIsDirtyBehavior),
                                                                                                        new PropertyMetadata(false));

        public static ObservableCollection<string> GetDirtyProperties(DependencyObject target)
        {
            return (ObservableCollection<string>)target.GetValue(DirtyPropertiesProperty);
        }

        public static void SetDirtyProperties(DependencyObject target, ObservableCollection<string> value)
        {
            target.SetValue(DirtyPropertiesProperty, value);
        }

        private static void OnDirtyPropertiesChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            if(!(sender is Control control))
            {
                return;
            }

            // A null or non-IList value returns early and leaves the existing IsDirty value
            // unchanged instead of clearing it.
            if(!(e.NewValue is IList<string> dirtyProperties))
            {
                return;
            }

            // Controls of an unlisted type, or without a binding on the chosen property, keep
            // their current IsDirty.
            var bindingExpression = GetBindingExpression(control);
            if(bindingExpression == null)
            {
                return;
            }

            // The whole Path text is compared. For example, a binding to "Customer.Name" matches
            // the entry "Customer.Name" but not "Name".
            var isDirty = dirtyProperties.Contains(bindingExpression.ParentBinding.Path.Path);
            SetIsDirty(control, isDirty);
        }

        private static BindingExpression GetBindingExpression(Control control)
        {
            switch(control)
            {
                // Cases are tried in order, so this case is placed before the TextBox case; for a
                // MaskedTextBox, the bound value is ValueProperty rather than Text.
                case MaskedTextBox _:
                    return control.GetBindingExpression(ValueRangeTextBox.ValueProperty);

                case TextBox _:
                    return control.GetBindingExpression(TextBox.TextProperty);

                // For a ListBox, the bound collection itself (ItemsSource) is what gets compared.
                case ListBox _:
                    return control.GetBindingExpression(ListBox.ItemsSourceProperty);

                case CheckBox _:
                    return control.GetBindingExpression(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty);

                case ComboBox _:
                    // The first binding found wins: SelectedValue, then SelectedItem, then Text.
                    return control.GetBindingExpression(System.Windows.Controls.Primitives.Selector.SelectedValueProperty)
                           ?? control.GetBindingExpression(System.Windows.Controls.Primitives.Selector.SelectedItemProperty)
                           ?? control.GetBindingExpression(ComboBox.TextProperty);

                case DatePicker _:
                    return control.GetBindingExpression(DatePicker.SelectedDateProperty);

                case RadDateTimePicker _:
                    return control.GetBindingExpression(RadDateTimePicker.SelectedValueProperty);

                // Returning null stops the callback before IsDirty is set.
                default:
                    return null;
            }
        }

        public static void SetIsDirty(UIElement element, bool value)
        {
            element.SetValue(IsDirtyProperty, value);
        }

        public static bool GetIsDirty(UIElement element)
        {
            return (bool)element.GetValue(IsDirtyProperty);
        }
    }
}
