/*
 * Defines an attached Boolean property whose change makes a CheckBox re-read its IsChecked
 * binding, or a TextBlock its Text binding, from the source. Only a real change fires the
 * callback, so a binding must flip the value, e.g. false to true, to force a refresh.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Controls.Primitives;

namespace Pharmacy.Presentation.Helpers
{
    public class RefreshBindingHelper
    {
        /// <summary>
        /// Defaults to false; OnRefreshBindingPropertyChanged runs on each change.
        /// </summary>
        public static readonly DependencyProperty RefreshBindingProperty = DependencyProperty.RegisterAttached("RefreshBinding", typeof(Boolean), typeof(RefreshBindingHelper), new UIPropertyMetadata(false, OnRefreshBindingPropertyChanged));

        public static Boolean GetRefreshBinding(DependencyObject obj)
        {
            return (Boolean)obj.GetValue(RefreshBindingProperty);
        }

        public static void SetRefreshBinding(DependencyObject obj, Boolean value)
        {
            obj.SetValue(RefreshBindingProperty, value);
        }

        private static void OnRefreshBindingPropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs ea)
        {
            // Other element types ignore the property, as do elements with no binding on that
            // property.
            if (o is CheckBox)
            {
                CheckBox checkBox = o as CheckBox;
                if (checkBox != null)
                {
                    BindingExpression isCheckedBindingExpression = checkBox.GetBindingExpression(ToggleButton.IsCheckedProperty);
                    if (isCheckedBindingExpression != null)
                    {
                        // UpdateTarget copies the current source value into the control.
                        isCheckedBindingExpression.UpdateTarget();
                    }
                }
            }
            else if (o is TextBlock)
            {

                TextBlock textBlock = o as TextBlock;
                if(textBlock != null)
                {
                    BindingExpression binding = textBlock.GetBindingExpression(TextBlock.TextProperty);
                    if (binding != null)
                    {
                        binding.UpdateTarget();
                    }
                }
            }
        }
    }
}
