/*
 * Extends the WPF TextBox into a numeric entry field that holds digits and at most one decimal
 * separator, taken from the shared decimal format provider. Typed characters pass through
 * OnPreviewTextInput, which allows digits only, and OnKeyDown, which handles the separator and
 * Escape. Pastes pass through CheckPasteValue. Every resulting text change is checked in
 * OnTextChanged against MinValue and MaxValue. On focus loss, a bound INumericCultureConverter
 * reparses and reformats the text, which is then pushed to the binding source. OnGotFocus stores
 * the text so Escape can restore it.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Infrastructure.Common.Extension;
using Infrastructure.WPF.Converters;
using Infrastructure.WPF.Enums;
using TextBox = System.Windows.Controls.TextBox;

namespace Infrastructure.WPF.NumericTextBoxControl
{
    public class NumericTextBox : TextBox
    {
        public static readonly DependencyProperty NumberOfDigitsProperty =
            DependencyProperty.Register("NumberOfDigits", typeof(NumberOfDigits), typeof(NumericTextBox));

        public static readonly DependencyProperty IsNullableSourceProperty =
            DependencyProperty.Register("IsNullableSource", typeof(bool), typeof(NumericTextBox));

        public static readonly DependencyProperty SkipCurrentStringProperty =
            DependencyProperty.Register("SkipCurrentString", typeof(bool), typeof(NumericTextBox));

        /// <summary>
        /// Defaults to true, so Escape restores the text from when focus was gained unless this is
        /// turned off.
        /// </summary>
        public static readonly DependencyProperty ResetValueOnEscapeProperty =
            DependencyProperty.Register("ResetValueOnEscape", typeof(bool), typeof(NumericTextBox),
                new PropertyMetadata(true));

        /// <summary>
        /// Null means no lower bound; setting it clamps the current text through
        /// MinValuePropertyChanged.
        /// </summary>
        public static readonly DependencyProperty MinValueProperty =
            DependencyProperty.Register("MinValue", typeof(double?), typeof(NumericTextBox),
                new PropertyMetadata(null, MinValuePropertyChanged));

        public static readonly DependencyProperty MaxValueProperty =
            DependencyProperty.Register("MaxValue", typeof(double?), typeof(NumericTextBox),
                new PropertyMetadata(null, MaxValuePropertyChanged));

        /// <summary>
        /// Registers the paste filter for this instance; typed input is filtered by the overrides
        /// below.
        /// </summary>
        public NumericTextBox()
        {
            DataObject.AddPastingHandler(this, CheckPasteValue);
        }

        public NumberOfDigits NumberOfDigits
        {
            get => (NumberOfDigits) GetValue(NumberOfDigitsProperty);
            set => SetValue(NumberOfDigitsProperty, value);
        }

        public bool IsNullableSource
        {
            get => (bool) GetValue(IsNullableSourceProperty);
            set => SetValue(IsNullableSourceProperty, value);
        }

        public bool SkipCurrentString
        {
            get => (bool) GetValue(SkipCurrentStringProperty);
            set => SetValue(SkipCurrentStringProperty, value);
        }

        public bool ResetValueOnEscape
        {
            get => (bool) GetValue(ResetValueOnEscapeProperty);
            set => SetValue(ResetValueOnEscapeProperty, value);
        }

        public double? MinValue
        {
            get => (double?) GetValue(MinValueProperty);
            set => SetValue(MinValueProperty, value);
        }

        public double? MaxValue
        {
            get => (double?) GetValue(MaxValueProperty);
            set => SetValue(MaxValueProperty, value);
        }

        /// <summary>
        /// Captured in OnGotFocus and written back by OnKeyDown on Escape.
        /// </summary>
        private string OnFocusValue { get; set; }

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            // Reformatting only happens when the Text binding's converter is an
            // INumericCultureConverter; with no binding or another converter the text is left
            // unchanged.
            var textBinding = BindingOperations.GetBinding(this, TextProperty);

            string value = null;
            var needRefresh = false;

            if (textBinding is not null &&
                textBinding.Converter is INumericCultureConverter converter)
            {
                // SkipCurrentString is saved here and restored after the conversion, while
                // IsNullableSource stays set to this box's value afterwards.
                var skipStringTemp = converter.SkipCurrentString;
                converter.IsNullableSource = IsNullableSource;
                converter.SkipCurrentString = SkipCurrentString;
                var v = Text;
                // Both '.' and ',' become the culture's separator, e.g. "1,5" becomes "1.5" when
                // the separator is '.'.
                v = v.Replace(".", DecimalMark)
                    .Replace(",", DecimalMark);

                // Each branch parses to the converter's numeric type with NumberOfDigits as
                // parameter, then formats that value back to a display string.
                if (converter.ConverterType == typeof(float))
                {
                    var valueConverted = (float?)converter.ConvertBack(v, typeof(float), NumberOfDigits, GetCurrentCultureInfo());
                    value = (string)converter.ConvertAtLostFocus(valueConverted, typeof(string), NumberOfDigits, GetCurrentCultureInfo());
                    needRefresh = true;
                }
                else if (converter.ConverterType == typeof(decimal))
                {
                    var valueConverted = (decimal?)converter.ConvertBack(v, typeof(decimal), NumberOfDigits, GetCurrentCultureInfo());
                    value = (string)converter.ConvertAtLostFocus(valueConverted, typeof(string), NumberOfDigits, GetCurrentCultureInfo());
                    needRefresh = true;
                }
                else if (converter.ConverterType == typeof(double))
                {
                    var valueConverted = (double?)converter.ConvertBack(v, typeof(double), NumberOfDigits, GetCurrentCultureInfo());
                    value = (string)converter.ConvertAtLostFocus(valueConverted, typeof(string), NumberOfDigits, GetCurrentCultureInfo());
                    needRefresh = true;
                }
                else if (converter.ConverterType == typeof(short))
                {
                    // Short values get no digit parameter, and if ConvertBack yields anything
                    // other than null or a short, the text is left as typed.
                    var valueConverted = converter.ConvertBack(v, typeof(short), null, GetCurrentCultureInfo());
                    if (valueConverted is null || valueConverted is short)
                    {
                        value = (string)converter.ConvertAtLostFocus(valueConverted, typeof(string), null, GetCurrentCultureInfo());
                        needRefresh = true;
                    }
                }

                converter.SkipCurrentString = skipStringTemp;
            }

            // Text and source are written only when the reformatted string differs, avoiding a
            // redundant text change and source update.
            if (needRefresh && Text != value)
            {
                Text = value;
                // Pushes the new text to the binding source before base focus handling runs.
                UpdateSource();
            }

            base.OnLostFocus(e);
        }

        protected override void OnTextChanged(TextChangedEventArgs textChangedEventArgs)
        {
            // Runs after every edit, including edits made by SetText from this method, so each
            // correction raises another pass.
            base.OnTextChanged(textChangedEventArgs);

            var resultValue = Text;
            resultValue = resultValue.Replace(".", DecimalMark)
                .Replace(",", DecimalMark);

            // A lone separator is read as "0" plus the separator, so typing the mark first is not
            // treated as unparseable.
            if (resultValue == DecimalMark)
            {
                resultValue = $"0{resultValue}";
            }

            // The parse uses no format provider, so it follows the thread's current culture.
            if (double.TryParse(resultValue, out var val))
            {
                // An out-of-range value replaces the whole text with the single character at the
                // first change's offset, or the last character when the offset is at or past the
                // end; e.g. with MaxValue 100, typing '0' after "50" gives "500" at offset 2, so
                // the text becomes "0".
                if ((MinValue != null && val < MinValue) || (MaxValue != null && val > MaxValue))
                {
                    var offSet = textChangedEventArgs
                        .Changes
                        .First()
                        .Offset;

                    SetText(offSet >= Text.Length
                        ? Text[Text.Length - 1].ToString(CultureInfo.InvariantCulture)
                        : Text[offSet].ToString(CultureInfo.InvariantCulture));
                }
            }
            else if (IsNullableSource == false)
            {
                // Unparseable text, including an empty box, becomes "0" when the source can't be
                // null and empty otherwise.
                SetText("0");
            }
            else
            {
                SetText(string.Empty);
            }
        }

        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            // Only compositions made entirely of digits get through; the decimal mark reaches the
            // box through OnKeyDown instead.
            if (e.Text.All(char.IsDigit))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }

            base.OnPreviewTextInput(e);
        }

        /// <summary>
        /// Lets a paste through when it is non-empty text that is all digits, or any non-empty text
        /// when NumberOfDigits isn't None; otherwise the paste is cancelled. Non-numeric text let
        /// through is then reset by OnTextChanged.
        /// </summary>
        private void CheckPasteValue(object sender, DataObjectPastingEventArgs e)
        {
            // Checks to make sure the pasted string is a number
            if (e.SourceDataObject.GetDataPresent(DataFormats.Text, true))
            {
                var pastedText = e.SourceDataObject.GetData(DataFormats.Text) as string;
                if (string.IsNullOrEmpty(pastedText) == false &&
                    (NumberOfDigits != NumberOfDigits.None || pastedText.All(char.IsDigit)))
                {
                    var pasteDigit = pastedText.Replace(".", DecimalMark)
                        .Replace(",", DecimalMark);

                    // The data object is swapped only when separators were rewritten; otherwise
                    // the original paste proceeds.
                    if (pastedText != pasteDigit)
                    {
                        var data = new DataObject();
                        data.SetData(DataFormats.Text, pasteDigit);
                        e.DataObject = data;
                    }
                    return;
                }
            }

            e.CancelCommand();
        }

        private static void MinValuePropertyChanged(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            // Clamps existing text up to the new minimum, e.g. text "5" with MinValue set to 10
            // becomes "10"; empty text is left alone.
            if (dependencyObject is NumericTextBox text &&
                !string.IsNullOrEmpty(text.Text))
            {
                var val = double.Parse(text.Text);

                if (val < text.MinValue)
                {
                    text.SetText(text.MinValue.ToString());
                }
            }
        }

        private static void MaxValuePropertyChanged(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            // Clamps existing text down to the new maximum, e.g. "150" with MaxValue set to 100
            // becomes "100".
            if (dependencyObject is NumericTextBox text &&
                !string.IsNullOrEmpty(text.Text))
            {
                var val = double.Parse(text.Text);

                if (val > text.MaxValue)
                {
                    text.SetText(text.MaxValue.ToString());
                }
            }
        }

        /// <summary>
        /// Replaces the text while keeping the caret at its old index, or at the end if it was at
        /// the end before.
        /// </summary>
        private void SetText(string text)
        {
            // Leaving identical text alone keeps an unchanged value from raising another
            // TextChanged.
            if (Text == text)
            {
                return;
            }

            var caretIndex = CaretIndex;
            var isCaretAtEnd = caretIndex == Text.Length;
            Text = text;
            // int.MaxValue keeps the caret at the end of the new text when it was there before the
            // change.
            CaretIndex = isCaretAtEnd
                ? int.MaxValue
                : caretIndex;
        }

        private void UpdateSource()
        {
            GetBindingExpression(TextProperty)?.UpdateSource();
        }

        protected override void OnGotFocus(RoutedEventArgs e)
        {
            OnFocusValue = Text;
            base.OnGotFocus(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Only key presses are handled; a KeyDown whose key is not down is ignored.
            if(e.IsDown == false)
            {
                return;
            }

            switch (e.Key)
            {
                case Key.OemPeriod:
                case Key.Decimal:
                case Key.OemComma:
                    // The raw key is always swallowed, so the only separator that can enter is the
                    // culture's mark inserted below.
                    e.Handled = true;

                    // A separator is inserted only if neither '.' nor ',' remains once the
                    // selected text is removed, so typing over a selection that holds the mark is
                    // allowed.
                    if (Text.Remove(SelectionStart, SelectionLength).Count(i => i is '.' or ',') != 0 || Keyboard.PrimaryDevice is null)
                    {
                        break;
                    }

                    // The mark is raised as a TextInput event rather than PreviewTextInput, so the
                    // digit-only check in OnPreviewTextInput does not reject it.
                    var textInput = new TextCompositionEventArgs(Keyboard.PrimaryDevice,
                        new TextComposition(InputManager.Current, Keyboard.FocusedElement, DecimalMark))
                    {
                        RoutedEvent = TextInputEvent
                    };

                    InputManager.Current.ProcessInput(textInput);
                    break;
                case Key.Escape when Text != OnFocusValue && ResetValueOnEscape:
                    Text = OnFocusValue;
                    break;
            }
        }

        /// <summary>
        /// Uses the same provider as the shared decimal helpers, so the separator here matches that
        /// formatting.
        /// </summary>
        private static CultureInfo GetCurrentCultureInfo()
        {
            return DecimalExtensions.GetDecimalFormatProvider() as CultureInfo;
        }

        private static string DecimalMark => $"{GetCurrentCultureInfo().NumberFormat.NumberDecimalSeparator}";
    }
}
