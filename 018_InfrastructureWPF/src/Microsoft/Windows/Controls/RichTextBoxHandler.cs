using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace Microsoft.Windows.Controls
{
    /// <summary>
    /// Works the RichTextBox of a TokenizedTextBox template: the text typed around the caret and
    /// the inline containers that hold the tokens.
    /// </summary>
    public class RichTextBoxHandler
    {
        #region Constructor

        /// <summary>
        /// contentHost is the template part PART_ContentHost; anything but a RichTextBox leaves the
        /// handler without a box, and it then does nothing.
        /// </summary>
        public RichTextBoxHandler(DependencyObject contentHost)
        {
            RichTextBox = contentHost as RichTextBox;
        }

        #endregion

        #region Properties

        public RichTextBox RichTextBox { get; }

        public bool IsFocussed => RichTextBox != null && RichTextBox.IsKeyboardFocusWithin;

        #endregion

        #region Events

        public event RoutedEventHandler RichTextBoxLoadEventHandler
        {
            add { if (RichTextBox != null) RichTextBox.Loaded += value; }
            remove { if (RichTextBox != null) RichTextBox.Loaded -= value; }
        }

        public event RoutedEventHandler RichTextBoxUnloadEventHandler
        {
            add { if (RichTextBox != null) RichTextBox.Unloaded += value; }
            remove { if (RichTextBox != null) RichTextBox.Unloaded -= value; }
        }

        public event KeyEventHandler RichTextBoxPreviewKeyDownEventHandler
        {
            add { if (RichTextBox != null) RichTextBox.PreviewKeyDown += value; }
            remove { if (RichTextBox != null) RichTextBox.PreviewKeyDown -= value; }
        }

        public event TextChangedEventHandler RichTextBoxTextChangedEventHandler
        {
            add { if (RichTextBox != null) RichTextBox.TextChanged += value; }
            remove { if (RichTextBox != null) RichTextBox.TextChanged -= value; }
        }

        #endregion

        #region Text

        /// <summary>
        /// The text between the caret and the next token or line edge in that direction; the
        /// document is not changed.
        /// </summary>
        public string ExtractText(LogicalDirection direction)
        {
            return RichTextBox?.CaretPosition.GetTextInRun(direction) ?? string.Empty;
        }

        public string GetTextBeforeCurrentPosition()
        {
            return ExtractText(LogicalDirection.Backward);
        }

        /// <summary>
        /// True when text, not a token or a line edge, is next to the caret in that direction.
        /// </summary>
        public bool IsOnText(LogicalDirection direction)
        {
            return RichTextBox != null && RichTextBox.CaretPosition.GetPointerContext(direction) == TextPointerContext.Text;
        }

        public void Focus()
        {
            RichTextBox?.Focus();
        }

        /// <summary>
        /// Empties the document, leaving one empty paragraph to type in.
        /// </summary>
        public void ClearDocument()
        {
            if (RichTextBox == null)
                return;

            RichTextBox.Document.Blocks.Clear();
            RichTextBox.Document.Blocks.Add(new Paragraph());
        }

        #endregion

        #region Tokens

        /// <summary>
        /// Puts the token in the document at the caret, in place of the text typed there, and
        /// moves the caret after it.
        /// </summary>
        public void CreateInlineTokenContainer(TokenItem tokenItem)
        {
            if (RichTextBox == null || tokenItem == null || tokenItem.Parent != null)
                return;

            var caret = RichTextBox.CaretPosition;
            InlineUIContainer container;
            if (caret.Parent is Run run && run.Parent is Paragraph runParagraph)
            {
                // The run holds the text typed since the last token: the token replaces it.
                container = new InlineUIContainer(tokenItem);
                runParagraph.Inlines.InsertBefore(run, container);
                runParagraph.Inlines.Remove(run);
            }
            else if (caret.Paragraph != null)
            {
                container = new InlineUIContainer(tokenItem, caret);
            }
            else
            {
                // No paragraph at the caret (an empty document): the token starts a new one.
                var paragraph = new Paragraph();
                RichTextBox.Document.Blocks.Add(paragraph);
                container = new InlineUIContainer(tokenItem);
                paragraph.Inlines.Add(container);
            }

            container.BaselineAlignment = BaselineAlignment.Center;
            RichTextBox.CaretPosition = container.ElementEnd;
        }

        /// <summary>
        /// Takes a token's container out of the document; the token collection then drops the
        /// token.
        /// </summary>
        public void DeleteInlineUIContainer(InlineUIContainer container)
        {
            container?.SiblingInlines?.Remove(container);
        }

        /// <summary>
        /// The nearest token before the caret on its line, or null.
        /// </summary>
        public TokenItem GetTokeItemBeforeCurrentCarretLocation()
        {
            var position = RichTextBox?.CaretPosition;
            while (position != null)
            {
                var context = position.GetPointerContext(LogicalDirection.Backward);
                if (context == TextPointerContext.None)
                    return null;

                if (context == TextPointerContext.ElementEnd
                    && position.GetAdjacentElement(LogicalDirection.Backward) is InlineUIContainer container)
                    return container.Child as TokenItem;

                if (context == TextPointerContext.ElementStart && position.Parent is Paragraph)
                    return null;

                position = position.GetNextContextPosition(LogicalDirection.Backward);
            }

            return null;
        }

        #endregion
    }
}
