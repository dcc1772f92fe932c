/*
 * Marks a view model dirty while the user types into a DatePicker, before the text is committed to
 * SelectedDate. Setting DirtyOnKeyPress to true hooks the picker's Text changes each time it
 * loads. A change is acted on only when SupportDirtyProperty is also true, the text differs from
 * the formatted selected date, and SelectedDate is bound to an IViewModel property whose setter
 * carries NotifyWhenDirtyAttribute. The text is then pushed into SelectedDate and HandleDirtyFlag
 * is called with the bound property name.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Infrastructure.WPF.ViewModelService;
using Infrastructure.WPF.ViewModelService.DirtyFlag;

namespace Infrastructure.WPF.AttachedProperties
{
    /// <remarks>
    /// Dirty flag support for the DatePicker.
    /// Has to be separate as DatePicker is not subclass of TextBoxBase
    /// </remarks>
    public static class DatePickerDirtyProperties
    {
        #region DirtyOnKeyPress

        private static void DirtyOnKeyPressPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var datePicker = dependencyObject as DatePicker;
            if (datePicker == null)
            {
                return;
            }

            // Only a change to true calls Setup. A change back to false unhooks nothing, so the
            // Text handler stays attached and is gated by SupportDirtyProperty alone.
            if ((bool)dependencyPropertyChangedEventArgs.NewValue)
            {
                Setup(datePicker);
            }
        }

        private static void Setup(DatePicker datePicker)
        {
            // Text changes are observed through a property descriptor on DatePicker.TextProperty,
            // added when the picker loads and removed when it unloads.
            var descriptor = DependencyPropertyDescriptor.FromProperty(DatePicker.TextProperty, typeof(DatePicker));
            EventHandler handler = (___, ____) => OnTextChanged(datePicker);
            datePicker.Loaded += (_, __) =>
            {
                // Removing before adding keeps a single subscription per picker when it is loaded
                // again after an unload.
                descriptor.RemoveValueChanged(datePicker, handler);
                descriptor.AddValueChanged(datePicker, handler);
            };
            datePicker.Unloaded += (_, __) => descriptor.RemoveValueChanged(datePicker, handler);
        }

        private static void OnTextChanged(DatePicker datePicker)
        {
            if (!GetSupportDirtyProperty(datePicker))
                return;
            var selectedDate = datePicker.SelectedDate;
            // Rebuilds the text the picker shows for its current selection in the current culture,
            // honouring the short or long format. If the typed text equals it, the change came
            // from the selection rather than from typing, and nothing is marked.
            var currentText = selectedDate.HasValue ? (datePicker.SelectedDateFormat == DatePickerFormat.Short ? selectedDate.Value.ToShortDateString() : selectedDate.Value.ToLongDateString()) : "";
            var text = datePicker.Text ?? "";

            if (currentText == text)
                return;

            var bindingExpression = datePicker.GetBindingExpression(DatePicker.SelectedDateProperty);
            if (bindingExpression == null)
                return;

            var dataSource = bindingExpression.ResolvedSource;
            if (dataSource == null)
                return;

            var viewModel = dataSource as IViewModel;
            if (viewModel == null)
                return;

            var propertyName = bindingExpression.ResolvedSourcePropertyName;
            if (string.IsNullOrEmpty(propertyName))
                return;
            // The property is looked up by name on the view model's runtime type. The attribute
            // search includes inherited attributes, and a view model without a matching public
            // setter is skipped.
            var propertyInfo = viewModel.GetType().GetProperty(propertyName);
            if (propertyInfo == null)
                return;
            var setMethod = propertyInfo.SetMethod;
            if (setMethod == null)
                return;

            if (!setMethod.GetCustomAttributes(typeof(NotifyWhenDirtyAttribute), true).Any())
                return;

            // Text that parses becomes the new SelectedDate and empty text clears it. Unparseable
            // text leaves SelectedDate unchanged, but the dirty flag is raised in all three cases.
            if (DateTime.TryParse(datePicker.Text, out DateTime r))
            {
                datePicker.SelectedDate = r;
            }
            else if (string.IsNullOrEmpty(datePicker.Text))
            {
                datePicker.SelectedDate = null;
            }

            ((IDirtyFlagAware)viewModel).HandleDirtyFlag(propertyName);
        }

        public static void SetDirtyOnKeyPress(UIElement element, bool value)
        {
            element.SetValue(DirtyOnKeyPressProperty, value);
        }

        public static bool GetDirtyOnKeyPress(UIElement element)
        {
            return (bool)element.GetValue(DirtyOnKeyPressProperty);
        }

        public static readonly DependencyProperty DirtyOnKeyPressProperty =
            DependencyProperty.RegisterAttached("DirtyOnKeyPress", typeof(bool), typeof(DatePickerDirtyProperties), new PropertyMetadata(false, DirtyOnKeyPressPropertyChanged));
        #endregion

        public static void SetSupportDirtyProperty(UIElement element, bool value)
        {
            element.SetValue(SupportDirtyPropertyProperty, value);
        }

        public static bool GetSupportDirtyProperty(UIElement element)
        {
            return (bool)element.GetValue(SupportDirtyPropertyProperty);
        }

        /// <summary>
        /// Opt-in gate read on every text change. DirtyOnKeyPress only attaches the handler.
        /// </summary>
        public static readonly DependencyProperty SupportDirtyPropertyProperty =
            DependencyProperty.RegisterAttached("SupportDirtyProperty", typeof(bool), typeof(DatePickerDirtyProperties), new PropertyMetadata(false));
    }
}
