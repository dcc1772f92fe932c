// Stand-in for the Xceed WPF Toolkit (Xceed.Wpf.Toolkit, Xceed.Wpf.Toolkit.Primitives): MaskedTextBox and
// DropDownButton, written from the callers.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using Xceed.Wpf.Toolkit.Primitives;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]
[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit.Primitives")]
[assembly: XmlnsPrefix("http://schemas.xceed.com/wpf/xaml/toolkit", "xctk")]

namespace Xceed.Wpf.Toolkit.Primitives
{
    /// <summary>
    /// A text box whose Value follows its text.
    /// </summary>
    public class ValueRangeTextBox : TextBox
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(object), typeof(ValueRangeTextBox),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged));

        private bool _updating;

        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            if (_updating)
                return;
            _updating = true;
            Value = ValueFromText(Text);
            _updating = false;
        }

        protected virtual object ValueFromText(string text)
        {
            return text;
        }

        protected virtual string TextFromValue(object value)
        {
            return value == null ? string.Empty : Convert.ToString(value, System.Globalization.CultureInfo.CurrentCulture);
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var textBox = (ValueRangeTextBox)d;
            if (textBox._updating)
                return;
            textBox._updating = true;
            textBox.Text = textBox.TextFromValue(e.NewValue);
            textBox._updating = false;
        }
    }
}

namespace Xceed.Wpf.Toolkit
{
    /// <summary>
    /// A text box with an input mask (0 digit, 9 optional digit, L letter, ? optional letter, A/a letter or digit,
    /// other characters literal). Value is the text without the literals of the mask, or the text when no mask is set.
    /// </summary>
    public class MaskedTextBox : ValueRangeTextBox
    {
        public static readonly DependencyProperty MaskProperty = DependencyProperty.Register(
            "Mask", typeof(string), typeof(MaskedTextBox), new PropertyMetadata(string.Empty));

        public string Mask
        {
            get { return (string)GetValue(MaskProperty); }
            set { SetValue(MaskProperty, value); }
        }

        protected override object ValueFromText(string text)
        {
            if (string.IsNullOrEmpty(Mask) || text == null)
                return base.ValueFromText(text);

            var builder = new System.Text.StringBuilder();
            for (var i = 0; i < text.Length; i++)
            {
                var maskChar = i < Mask.Length ? Mask[i] : 'A';
                if (IsPlaceholder(maskChar) && text[i] != ' ' && text[i] != '_')
                    builder.Append(text[i]);
            }
            return base.ValueFromText(builder.ToString());
        }

        protected override string TextFromValue(object value)
        {
            var raw = base.TextFromValue(value);
            if (string.IsNullOrEmpty(Mask) || string.IsNullOrEmpty(raw))
                return raw;

            var builder = new System.Text.StringBuilder();
            var index = 0;
            foreach (var maskChar in Mask)
            {
                if (index >= raw.Length)
                    break;
                builder.Append(IsPlaceholder(maskChar) ? raw[index++] : maskChar);
            }
            return builder.ToString();
        }

        private static bool IsPlaceholder(char maskChar)
        {
            return maskChar == '0' || maskChar == '9' || maskChar == 'L' || maskChar == '?' || maskChar == 'A' || maskChar == 'a' || maskChar == '&' || maskChar == 'C' || maskChar == '#';
        }
    }

    /// <summary>
    /// A button that opens its DropDownContent in a popup.
    /// </summary>
    public class DropDownButton : ContentControl
    {
        public static readonly DependencyProperty DropDownContentProperty = DependencyProperty.Register(
            "DropDownContent", typeof(object), typeof(DropDownButton), null);

        public static readonly DependencyProperty IsOpenProperty = DependencyProperty.Register(
            "IsOpen", typeof(bool), typeof(DropDownButton), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public object DropDownContent
        {
            get { return GetValue(DropDownContentProperty); }
            set { SetValue(DropDownContentProperty, value); }
        }

        public bool IsOpen
        {
            get { return (bool)GetValue(IsOpenProperty); }
            set { SetValue(IsOpenProperty, value); }
        }
    }
}
