/*
 * Shared logic for the line spacing commands, which either steps a paragraph's LineSpacing within
 * 1 to 3 or sets an exact value inside that range. Both paths pick paragraphs the same way: the
 * caret's paragraph when nothing is selected, otherwise the selected paragraphs minus empty ones
 * that are not list items. After editing, they refresh the editor layout and then search the
 * visual tree under the text box's parent for an HtmlDataProvider, which is asked to update its
 * string so HTML bound through it reflects the change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Telerik.Windows.Controls;
using Telerik.Windows.Documents.FormatProviders.Html;
using Telerik.Windows.Documents.Model;
using Telerik.Windows.Documents.RichTextBoxCommands;

namespace Infrastructure.WPF.RichTextBoxToolbar
{
    public abstract class LineSpacingCommandBase : RichTextBoxCommandBase
    {
        /// <summary>
        /// These are the bounds for LineSpacing: AddSpacing clamps to them, and SetSpacing drops
        /// any value outside them.
        /// </summary>
        const double minLineSpacing = 1;
        const double maxLineSpacing = 3;

        protected LineSpacingCommandBase(RadRichTextBox radRichTextBox)
            : base(radRichTextBox)
        {
        }

        protected void AddSpacing(double value)
        {
            IEnumerable<Paragraph> paragraphs = LineSpacingCommandBase.GetSelectedParagraphs(this.AssociatedRichTextBox.Document);

            //do not consider the empty paragraphs when there are selected content
            if (!this.AssociatedRichTextBox.Document.Selection.IsEmpty)
            {
                paragraphs = from paragraph in paragraphs
                             where !paragraph.IsEmpty || paragraph.IsInList
                             select paragraph;
            }

            foreach (Paragraph paragraph in paragraphs)
            {
                // A step only touches paragraphs that have not reached the bound it moves toward,
                // and the result is clamped. For example, 1.05 minus 0.1 gives 1, and 2.95 plus
                // 0.1 gives 3. A step of zero changes nothing.
                if (value < 0 && paragraph.LineSpacing > minLineSpacing)
                {
                    paragraph.LineSpacing = Math.Max(paragraph.LineSpacing + value, minLineSpacing);
                }
                else if (value > 0 && paragraph.LineSpacing < maxLineSpacing)
                {
                    paragraph.LineSpacing = Math.Min(paragraph.LineSpacing + value, maxLineSpacing);
                }
            }

            this.AssociatedRichTextBox.UpdateEditorLayout();
            this.ForceRaisePropertyChanged(this.AssociatedRichTextBox);
        }

        protected void SetSpacing(double value)
        {
            // Out-of-range values are ignored without notice, while the bounds 1 and 3 themselves
            // are accepted.
            if (value < minLineSpacing || value > maxLineSpacing)
                return;
            IEnumerable<Paragraph> paragraphs = LineSpacingCommandBase.GetSelectedParagraphs(this.AssociatedRichTextBox.Document);

            //do not consider the empty paragraphs when there are selected content
            if (!this.AssociatedRichTextBox.Document.Selection.IsEmpty)
            {
                paragraphs = from paragraph in paragraphs
                             where !paragraph.IsEmpty || paragraph.IsInList
                             select paragraph;
            }

            foreach (Paragraph paragraph in paragraphs)
            {
                paragraph.LineSpacing = value;
            }

            this.AssociatedRichTextBox.UpdateEditorLayout();
            this.ForceRaisePropertyChanged(this.AssociatedRichTextBox);
        }

        private void ForceRaisePropertyChanged(RadRichTextBox associatedRichTextBox)
        {
            var htmlDataProvder = FindHtmlDataProvider(this.AssociatedRichTextBox.Parent);

            if (htmlDataProvder != null)
            {
                htmlDataProvder.UpdateString();
            }
        }

        /// <summary>
        /// This is a depth-first search that tests each child before descending into its subtree,
        /// so the first match in that order wins. It returns null when nothing matches.
        /// </summary>
        private HtmlDataProvider FindHtmlDataProvider(DependencyObject parent)
        {
            int childrenCount = VisualTreeHelper.GetChildrenCount(parent);

            for (int i = 0; i < childrenCount; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);

                var htmlDataProvder = child as HtmlDataProvider;
                if (htmlDataProvder != null)
                {
                    return htmlDataProvder;
                }

                htmlDataProvder = FindHtmlDataProvider(child);
                if (htmlDataProvder != null)
                {
                    return htmlDataProvder;
                }
            }

            return null;
        }

        public static IEnumerable<Paragraph> GetSelectedParagraphs(RadDocument document)
        {
            // With no selection, the caret's paragraph is wrapped as a one-item sequence, so
            // callers handle both cases alike.
            if (document.Selection.IsEmpty)
                return Enumerable.Repeat(document.CaretPosition.GetCurrentParagraphBox().AssociatedParagraph, 1);

            return document.Selection.GetSelectedParagraphs();
        }
    }
}
