/*
 * Shows modal message boxes for the IPrompt contract and is exported to MEF under that interface.
 * Each method parents the box to the caller's window when the owner is a Window and otherwise
 * shows it unowned, captions it with the product name, and applies right-to-left reading when the
 * current UI culture needs it. The two question methods turn the clicked button into a nullable or
 * plain bool, and the other three only differ in icon.
 */
using System.ComponentModel.Composition;
using System.Windows;

namespace Pharmacy.Presentation.Module.Communications.Mvvm.DialogServices
{
    [Export(typeof(IPrompt))]
    public class MessageBoxPrompt : IPrompt
    {
        /// <summary>
        /// Default result passed to the informational boxes, which offer only OK.
        /// </summary>
        private static MessageBoxResult MessageBoxResult
        {
            get { return MessageBoxResult.None; }
        }

        private static MessageBoxOptions MessageBoxOptions
        {
            get
            {
                // Checked on every show, so a change of UI culture takes effect on the next box.
                return System.Globalization.CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft
                           ? MessageBoxOptions.RtlReading
                           : MessageBoxOptions.None;
            }
        }

        #region Implementation of IPrompt

        public void ShowMessage(object owner, string message)
        {
            // Any owner that is not a Window, including null, falls through to the unowned
            // overload.
            var window = owner as Window;
            if (window != null)
            {
                MessageBox.Show(window, message, ApplicationInfo.ProductName, MessageBoxButton.OK,
                    MessageBoxImage.None, MessageBoxResult, MessageBoxOptions);
            }
            else
            {
                MessageBox.Show(message, ApplicationInfo.ProductName, MessageBoxButton.OK,
                    MessageBoxImage.None, MessageBoxResult, MessageBoxOptions);
            }
        }

        public void ShowWarning(object owner, string message)
        {
            var window = owner as Window;
            if (window != null)
            {
                // Exclamation gives the warning icon; the layout is otherwise the same as
                // ShowMessage.
                MessageBox.Show(window, message, ApplicationInfo.ProductName, MessageBoxButton.OK,
                    MessageBoxImage.Exclamation, MessageBoxResult, MessageBoxOptions);
            }
            else
            {
                MessageBox.Show(message, ApplicationInfo.ProductName, MessageBoxButton.OK,
                    MessageBoxImage.Exclamation, MessageBoxResult, MessageBoxOptions);
            }
        }

        public void ShowError(object owner, string message)
        {
            var window = owner as Window;
            if (window != null)
            {
                // Hand is the stop-sign icon used for errors.
                MessageBox.Show(window, message, ApplicationInfo.ProductName, MessageBoxButton.OK,
                    MessageBoxImage.Hand, MessageBoxResult, MessageBoxOptions);
            }
            else
            {
                MessageBox.Show(message, ApplicationInfo.ProductName, MessageBoxButton.OK,
                    MessageBoxImage.Hand, MessageBoxResult, MessageBoxOptions);
            }
        }

        public bool? ShowQuestion(object owner, string message)
        {
            var window = owner as Window;
            MessageBoxResult result;
            if (window != null)
            {
                // Three buttons with Cancel as the default result.
                result = MessageBox.Show(window, message, ApplicationInfo.ProductName, MessageBoxButton.YesNoCancel,
                    MessageBoxImage.Question, MessageBoxResult.Cancel, MessageBoxOptions);
            }
            else
            {
                result = MessageBox.Show(message, ApplicationInfo.ProductName, MessageBoxButton.YesNoCancel,
                    MessageBoxImage.Question, MessageBoxResult.Cancel, MessageBoxOptions);
            }

            // Yes maps to true and No to false; Cancel or any other result gives null, so callers
            // must handle all three states.
            if (result == MessageBoxResult.Yes) return true;
            if (result == MessageBoxResult.No) return false;

            return null;
        }

        public bool ShowYesNoQuestion(object owner, string message)
        {
            var window = owner as Window;
            MessageBoxResult result;
            if (window != null)
            {
                // No is the default result here.
                result = MessageBox.Show(window, message, ApplicationInfo.ProductName, MessageBoxButton.YesNo,
                    MessageBoxImage.Question, MessageBoxResult.No, MessageBoxOptions);
            }
            else
            {
                result = MessageBox.Show(message, ApplicationInfo.ProductName, MessageBoxButton.YesNo,
                    MessageBoxImage.Question, MessageBoxResult.No, MessageBoxOptions);
            }
            // Any result other than Yes counts as false.
            return result == MessageBoxResult.Yes;
        }

        #endregion
    }
}
