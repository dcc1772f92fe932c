namespace Eltarel.Common
{
    using System.Globalization;
    using System.Windows.Forms;

    /// <summary>
    /// Lets a text box take only a number: digits, a leading minus sign when IsNegative and one
    /// decimal separator of the current culture when IsDecimal. Control keys pass.
    /// </summary>
    public class NumericTextBox
    {
        private TextBox _textBox;

        /// <summary>
        /// A field, so a handler can change it by reference.
        /// </summary>
        public bool IsNegative;

        public bool IsDecimal;

        public NumericTextBox(TextBox textBox, bool isNegative, bool isDecimal)
        {
            IsNegative = isNegative;
            IsDecimal = isDecimal;
            TextBox = textBox;
        }

        /// <summary>
        /// The text box checked; setting another moves the key check to it, null detaches it.
        /// </summary>
        public TextBox TextBox
        {
            get
            {
                return _textBox;
            }
            set
            {
                if (_textBox != null)
                {
                    _textBox.KeyPress -= TextBox_KeyPress;
                }
                _textBox = value;
                if (_textBox != null)
                {
                    _textBox.KeyPress += TextBox_KeyPress;
                }
            }
        }

        private void TextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !IsAllowed(e.KeyChar);
        }

        private bool IsAllowed(char key)
        {
            if (char.IsControl(key) || char.IsDigit(key))
            {
                return true;
            }
            string text = _textBox.Text;
            string rest = text.Remove(_textBox.SelectionStart, _textBox.SelectionLength);
            var format = CultureInfo.CurrentCulture.NumberFormat;
            if (IsNegative && key.ToString() == format.NegativeSign)
            {
                return _textBox.SelectionStart == 0 && !rest.StartsWith(format.NegativeSign);
            }
            if (IsDecimal && key.ToString() == format.NumberDecimalSeparator)
            {
                return !rest.Contains(format.NumberDecimalSeparator);
            }
            return false;
        }
    }
}
