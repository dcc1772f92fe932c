/*
 * Decides whether an Enter key press in a dialog should trigger its OK command. The key is left
 * alone when the focused element needs Enter itself: a multi-line text box, a search box showing
 * results, a calendar button, a combo box item, or a tokenized text box with its suggestion popup
 * open. Otherwise, if the command can run, focus moves to the OK button and the command executes.
 */
using System;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Microsoft.Windows.Controls;
using Pharmacy.Presentation.UIExtensions;

namespace Pharmacy.Presentation.Helpers
{
    public static class ViewHelper
    {
        /// <summary>
        /// Adapts commands that take a nullable bool parameter by always passing false, then
        /// delegates to the parameterless overload.
        /// </summary>
        public static bool SaveOnEnter(KeyEventArgs e, Button okButton, Func<bool?, bool> okCommandCanExecute, Action<bool?> okCommandExecute)
        {
            return SaveOnEnter(e,
                okButton,
                () => okCommandCanExecute(false),
                () => okCommandExecute(false));
        }

        public static bool SaveOnEnter(KeyEventArgs e, Button okButton, Func<bool> okCommandCanExecute, Action okCommandExecute)
        {
            // A missing button or command delegate leaves nothing to run, so the key is reported
            // as not handled.
            if (okButton == null || okCommandCanExecute == null || okCommandExecute == null)
            {
                return false;
            }

            if (e.Key == Key.Return || e.Key == Key.Return)
            {
                var op = e.OriginalSource as TextBox;
                if (op != null && op.AcceptsReturn)
                    return false;

                var searchAutoCompleteBox = op?.Parent as SearchAutoCompleteBox;
                // Both result grids are checked, and if either has items Enter is left for picking
                // a search result.
                if ((searchAutoCompleteBox != null && searchAutoCompleteBox.SearchResultDataGrid?.Items.Count > 0) ||
                    (searchAutoCompleteBox != null && searchAutoCompleteBox.ResultContainer.InternalSearchResultDataGrid?.Items.Count > 0))
                {
                    return false;
                }
                var actualOriginalSource = e.OriginalSource as CalendarDayButton;
                var calendarButton = e.OriginalSource as CalendarButton;
                if (actualOriginalSource != null || calendarButton != null)
                {
                    return false;
                }

                if (e.OriginalSource is ComboBoxItem)
                {
                    return false;
                }
                var rtbSource = (e.OriginalSource as RichTextBox);
                var tokenizedTextBox = rtbSource?.TemplatedParent as TokenizedTextBox;
                if (tokenizedTextBox != null)
                {
                    if (tokenizedTextBox.AutoCompletePopup.IsOpen)
                    {
                        return false;
                    }
                }
                if (okCommandCanExecute())
                {
                    // Focusing the OK button first takes focus away from the edited control, so a
                    // binding that updates on lost focus pushes its value before the command runs.
                    okButton.Focus();
                    okCommandExecute();

                    return true;
                }
            }
            return false;
        }
    }
}
