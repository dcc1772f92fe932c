using System;
using System.Windows.Controls;

namespace Infrastructure.WPF.Helpers
{
    /// <summary>
    /// Helpers of the text boxes.
    /// </summary>
    public static class TextBoxHelper
    {
        /// <summary>
        /// Called from a TextChanged handler: cuts the text of textBox to maxLines lines and
        /// maxLength characters. The handler is taken off while the text is cut, so the cut does
        /// not call it again.
        /// </summary>
        public static void TextBoxTextChangedWithMax(TextBox textBox, int maxLines, int maxLength, TextChangedEventHandler textChanged)
        {
            var text = textBox.Text ?? string.Empty;
            var limited = text;

            // The line ends of the text are kept: the cut falls on the end of the last line allowed.
            var lineCount = 1;
            for (var i = 0; i < limited.Length; i++)
            {
                if (limited[i] == '\n' && ++lineCount > maxLines)
                {
                    limited = limited.Substring(0, i > 0 && limited[i - 1] == '\r' ? i - 1 : i);
                    break;
                }
            }

            if (maxLength > 0 && limited.Length > maxLength)
            {
                limited = limited.Substring(0, maxLength);
            }

            if (limited == text)
            {
                return;
            }

            var caretIndex = textBox.CaretIndex;
            textBox.TextChanged -= textChanged;
            try
            {
                textBox.Text = limited;
                textBox.CaretIndex = Math.Min(caretIndex, limited.Length);
            }
            finally
            {
                textBox.TextChanged += textChanged;
            }
        }
    }
}
