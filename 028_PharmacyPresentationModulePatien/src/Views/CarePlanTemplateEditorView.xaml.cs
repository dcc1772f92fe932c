namespace Pharmacy.Presentation.Module.Patient.Views
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    using Microsoft.Practices.ObjectBuilder2;

    using Pharmacy.Presentation.Module.Patient.ViewModels;
    using Pharmacy.Presentation.Helpers;

    using Telerik.Windows.Documents.Base;
    using Telerik.Windows.Documents.FormatProviders.Html;
    using Telerik.Windows.Documents.FormatProviders.Rtf;
    using Telerik.Windows.Documents.FormatProviders.Txt;
    using Telerik.Windows.Documents.RichTextBoxCommands;
    using Telerik.Windows.Controls.RichTextBoxUI.Menus;

    /// <summary>
    /// Interaction logic for CarePlanTemplateEditorView.xaml
    /// </summary>
    public partial class CarePlanTemplateEditorView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CarePlanTemplateEditorView"/> class.
        /// </summary>
        public CarePlanTemplateEditorView()
        {
            // Images already in the body cannot be dragged, resized or rotated through the
            // selection handles, so their layout can only change through the text.
            this.InitializeComponent();

            // Set the initial focus.
            this.Loaded += (a, b) => this.Dispatcher.BeginInvoke(
                new Action(
                    () =>
                    {
                        // Move focus to the first focusable element in the view.
                        this.MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
                    }));

            this.TextRichTextBox.ImageSelectionAdornerSettings.CanDrag = false;
            this.TextRichTextBox.ImageSelectionAdornerSettings.CanResize = false;
            this.TextRichTextBox.ImageSelectionAdornerSettings.CanRotate = false;

            // Removes the built-in Save binding so Ctrl+S inside the editor does not run the
            // control's own save.
            this.TextRichTextBox.RegisteredApplicationCommands.Remove(ApplicationCommands.Save);
            this.TextRichTextBox.CommandExecuting += this.TextRichTextBox_CommandExecuting;

            // Second guard: Ctrl+S is also swallowed at key level, before the editor acts on the
            // key press.
            this.TextRichTextBox.PreviewEditorKeyDown += (sender, e) =>
            {
                if (Keyboard.IsKeyDown(Key.LeftCtrl) && e.Key == Key.S)
                {
                    e.SuppressDefaultAction = true;
                }
            };

            // Hard cast: it throws if the menu is another type, and a null menu fails on the next
            // line.
            var contextMenu = (Telerik.Windows.Controls.RichTextBoxUI.ContextMenu)this.TextRichTextBox.ContextMenu;
            contextMenu.Showing += this.TextRichTextBox_ContextMenuShowing;

            // ClipboardHandlers is reached through the type, so it is shared static state.
            // Clearing before adding keeps repeated construction from stacking duplicate handlers.
            ClipboardEx.ClipboardHandlers.Clear();

            ClipboardHandler rtfHandler = new ClipboardHandler
            {
                ClipboardDataFormat = DataFormats.Rtf,
                DocumentFormatProvider = new RtfFormatProvider(),
            };

            ClipboardHandler htmlHandler = new ClipboardHandler
            {
                ClipboardDataFormat = DataFormats.Html,
                DocumentFormatProvider = new HtmlFormatProvider(),
                ClipboardStringFilter = ClipboardEx.StripHtmlClipboardFormatHeaders
            };

            ClipboardHandler txtHandler = new ClipboardHandler
            {
                ClipboardDataFormat = DataFormats.Text,
                DocumentFormatProvider = new TxtFormatProvider()
            };

            ClipboardEx.ClipboardHandlers.Add(rtfHandler);
            ClipboardEx.ClipboardHandlers.Add(htmlHandler);
            ClipboardEx.ClipboardHandlers.Add(txtHandler);
        }

        /// <summary>
        /// Modifies the base paste behavior. When the clipboard holds HTML, its text is inserted directly
        /// instead of the default paste. Audio, file drop lists and images are not pasted at all.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event arguments.</param>
        private void TextRichTextBox_CommandExecuting(object sender, CommandExecutingEventArgs e)
        {
            if (e.Command is PasteCommand)
            {
                // GetText() without a format returns the Unicode text, not the HTML markup. Cancel
                // stops the default paste so the content is not inserted twice.
                if (Clipboard.ContainsText(TextDataFormat.Html))
                {
                    string html = Clipboard.GetText();
                    this.TextRichTextBox.Insert(html);
                    e.Cancel = true;
                }

                // Checked independently of the HTML branch, so a clipboard holding HTML and an
                // image still gets its text inserted.
                if (Clipboard.ContainsAudio() || Clipboard.ContainsFileDropList() || Clipboard.ContainsImage())
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// This modifies what is displayed when the right-click context menu is shown. Only the clipboard
        /// command group is kept; all other groups are removed.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event arguments.</param>
        private void TextRichTextBox_ContextMenuShowing(object sender, Telerik.Windows.Controls.RichTextBoxUI.Menus.ContextMenuEventArgs e)
        {
            // Groups are gathered first because removing from e.ContextMenuGroupCollection while
            // enumerating it would break the enumeration.
            ContextMenuGroupCollection groupCollection = new ContextMenuGroupCollection();

            // Collect the ContextMenuGroups that do not deal with Paste.
            foreach (var item in e.ContextMenuGroupCollection)
            {
                if (item.Type != ContextMenuGroupType.ClipboardCommands)
                {
                    groupCollection.Add(item);
                }
            }

            // Remove the groups that are not Paste related.
            groupCollection.ForEach((ContextMenuGroup item) => e.ContextMenuGroupCollection.Remove(item));
        }
    }
}
