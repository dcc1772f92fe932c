// Stand-in for Telerik UI for WPF (RadRichTextBox and its commands, menus, clipboard and composition types):
// plain WPF elements over the flow document, written from the callers.
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using Telerik.Windows.Controls.RichTextBoxUI.Menus;
using Telerik.Windows.Documents.FormatProviders;
using Telerik.Windows.Documents.FormatProviders.Html;
using Telerik.Windows.Documents.Model;
using Telerik.Windows.Documents.RichTextBoxCommands;
using Telerik.Windows.Documents.UI.Extensibility;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Documents.FormatProviders.Html")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls.RichTextBoxUI")]

namespace Telerik.Windows.Controls
{
    /// <summary>
    /// How images in the editor may be changed through their selection handles.
    /// </summary>
    public class ImageSelectionAdornerSettings
    {
        public bool CanDrag { get; set; } = true;

        public bool CanResize { get; set; } = true;

        public bool CanRotate { get; set; } = true;
    }

    public class PreviewEditorKeyEventArgs : EventArgs
    {
        public PreviewEditorKeyEventArgs(Key key)
        {
            Key = key;
        }

        public Key Key { get; private set; }

        public bool SuppressDefaultAction { get; set; }
    }

    /// <summary>
    /// A rich text editor over a RadDocument (a plain control here: it keeps the document and its commands).
    /// </summary>
    public class RadRichTextBox : Control
    {
        public static readonly DependencyProperty DocumentProperty = DependencyProperty.Register(
            "Document", typeof(RadDocument), typeof(RadRichTextBox), new PropertyMetadata(null, OnDocumentChanged));

        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register(
            "IsReadOnly", typeof(bool), typeof(RadRichTextBox), new PropertyMetadata(false));

        public RadRichTextBox()
        {
            Document = new RadDocument();
            Commands = new RichTextBoxCommands(this);
            ImageSelectionAdornerSettings = new ImageSelectionAdornerSettings();
            RegisteredApplicationCommands = new List<RoutedCommand> { ApplicationCommands.Copy, ApplicationCommands.Cut, ApplicationCommands.Paste, ApplicationCommands.Save, ApplicationCommands.Undo, ApplicationCommands.Redo };
            ContextMenu = new RichTextBoxUI.ContextMenu();
        }

        public event EventHandler<CommandExecutingEventArgs> CommandExecuting;

        public event EventHandler<PreviewEditorKeyEventArgs> PreviewEditorKeyDown;

        public event EventHandler DocumentChanged;

        public event EventHandler DocumentContentChanged;

        public RadDocument Document
        {
            get { return (RadDocument)GetValue(DocumentProperty); }
            set { SetValue(DocumentProperty, value); }
        }

        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        public RichTextBoxCommands Commands { get; private set; }

        public ImageSelectionAdornerSettings ImageSelectionAdornerSettings { get; private set; }

        public List<RoutedCommand> RegisteredApplicationCommands { get; private set; }

        public new IContextMenu ContextMenu { get; set; }

        /// <summary>
        /// Inserts the text at the end of the document, line by line, unless a CommandExecuting handler cancels it.
        /// </summary>
        public void Insert(string text)
        {
            if (IsReadOnly || text == null)
                return;

            var section = Document.EnsureSection();
            var lines = text.Replace("\r\n", "\n").Split('\n');
            for (var i = 0; i < lines.Length; i++)
            {
                Paragraph paragraph;
                if (i == 0 && section.Blocks.Count > 0)
                {
                    paragraph = section.Blocks[section.Blocks.Count - 1];
                }
                else
                {
                    paragraph = new Paragraph();
                    section.Blocks.Add(paragraph);
                }
                paragraph.Inlines.Add(new Span(lines[i]));
            }
            DocumentContentChanged?.Invoke(this, EventArgs.Empty);
        }

        public void UpdateEditorLayout()
        {
            InvalidateMeasure();
            DocumentContentChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises PreviewEditorKeyDown; true when a handler suppressed the key's default action.
        /// </summary>
        protected internal bool RaisePreviewEditorKeyDown(Key key)
        {
            var args = new PreviewEditorKeyEventArgs(key);
            PreviewEditorKeyDown?.Invoke(this, args);
            return args.SuppressDefaultAction;
        }

        internal bool RaiseCommandExecuting(RichTextBoxCommandBase command, object parameter)
        {
            var args = new CommandExecutingEventArgs(command, parameter);
            CommandExecuting?.Invoke(this, args);
            return !args.Cancel;
        }

        private static void OnDocumentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((RadRichTextBox)d).DocumentChanged?.Invoke(d, EventArgs.Empty);
        }
    }
}

namespace Telerik.Windows.Documents.RichTextBoxCommands
{
    using Telerik.Windows.Controls;

    /// <summary>
    /// Base of the editor commands: raises CommandExecuting, then runs ExecuteOverride.
    /// </summary>
    public abstract class RichTextBoxCommandBase : ICommand
    {
        protected RichTextBoxCommandBase(RadRichTextBox editor)
        {
            AssociatedRichTextBox = editor;
        }

        public RadRichTextBox AssociatedRichTextBox { get; private set; }

        public event EventHandler CanExecuteChanged;

        public virtual bool CanExecute(object parameter)
        {
            return AssociatedRichTextBox != null && !AssociatedRichTextBox.IsReadOnly;
        }

        public void Execute(object parameter)
        {
            if (!CanExecute(parameter))
                return;
            if (AssociatedRichTextBox.RaiseCommandExecuting(this, parameter))
                ExecuteOverride(parameter);
        }

        public void Execute()
        {
            Execute(null);
        }

        protected abstract void ExecuteOverride(object parameter);

        protected void OnCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Pastes the clipboard text into the editor.
    /// </summary>
    public class PasteCommand : RichTextBoxCommandBase
    {
        public PasteCommand(RadRichTextBox editor)
            : base(editor)
        {
        }

        protected override void ExecuteOverride(object parameter)
        {
            if (Clipboard.ContainsText())
                AssociatedRichTextBox.Insert(Clipboard.GetText());
        }
    }

    /// <summary>
    /// The commands of one editor.
    /// </summary>
    public class RichTextBoxCommands
    {
        public RichTextBoxCommands(RadRichTextBox associatedRichTextBox)
        {
            AssociatedRichTextBox = associatedRichTextBox;
            PasteCommand = new PasteCommand(associatedRichTextBox);
        }

        public RadRichTextBox AssociatedRichTextBox { get; private set; }

        public PasteCommand PasteCommand { get; private set; }
    }

    public class CommandExecutingEventArgs : EventArgs
    {
        public CommandExecutingEventArgs(ICommand command, object parameter)
        {
            Command = command;
            CommandParameter = parameter;
        }

        public ICommand Command { get; private set; }

        public object CommandParameter { get; private set; }

        public bool Cancel { get; set; }
    }
}

namespace Telerik.Windows.Documents.FormatProviders.Html
{
    using Telerik.Windows.Controls;

    /// <summary>
    /// Binds an HTML string to an editor: setting Html fills the editor's document, UpdateString writes it back.
    /// </summary>
    public class HtmlDataProvider : FrameworkElement
    {
        public static readonly DependencyProperty HtmlProperty = DependencyProperty.Register(
            "Html", typeof(string), typeof(HtmlDataProvider), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnHtmlChanged));

        public static readonly DependencyProperty RichTextBoxProperty = DependencyProperty.Register(
            "RichTextBox", typeof(RadRichTextBox), typeof(HtmlDataProvider), new PropertyMetadata(null, OnRichTextBoxChanged));

        private bool _updating;

        public HtmlDataProvider()
        {
            FormatProvider = new HtmlFormatProvider();
        }

        public HtmlFormatProvider FormatProvider { get; set; }

        public string Html
        {
            get { return (string)GetValue(HtmlProperty); }
            set { SetValue(HtmlProperty, value); }
        }

        public RadRichTextBox RichTextBox
        {
            get { return (RadRichTextBox)GetValue(RichTextBoxProperty); }
            set { SetValue(RichTextBoxProperty, value); }
        }

        /// <summary>
        /// Writes the editor's document to Html.
        /// </summary>
        public void UpdateString()
        {
            if (RichTextBox == null)
                return;
            _updating = true;
            Html = FormatProvider.Export(RichTextBox.Document);
            _updating = false;
        }

        private void UpdateDocument()
        {
            if (RichTextBox == null || _updating)
                return;
            RichTextBox.Document = string.IsNullOrEmpty(Html) ? new RadDocument() : FormatProvider.Import(Html);
        }

        private static void OnHtmlChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((HtmlDataProvider)d).UpdateDocument();
        }

        private static void OnRichTextBoxChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var provider = (HtmlDataProvider)d;
            if (e.OldValue is RadRichTextBox oldEditor)
                oldEditor.DocumentContentChanged -= provider.OnDocumentContentChanged;
            if (e.NewValue is RadRichTextBox newEditor)
                newEditor.DocumentContentChanged += provider.OnDocumentContentChanged;
            provider.UpdateDocument();
        }

        private void OnDocumentContentChanged(object sender, EventArgs e)
        {
            UpdateString();
        }
    }
}

namespace Telerik.Windows.Documents.Base
{
    /// <summary>
    /// How clipboard data of one format becomes a document.
    /// </summary>
    public class ClipboardHandler
    {
        public string ClipboardDataFormat { get; set; }

        public IDocumentFormatProvider DocumentFormatProvider { get; set; }

        public Func<string, string> ClipboardStringFilter { get; set; }
    }

    /// <summary>
    /// The clipboard handlers of the editors, and the filter that strips the header of clipboard HTML.
    /// </summary>
    public static class ClipboardEx
    {
        public static List<ClipboardHandler> ClipboardHandlers { get; } = new List<ClipboardHandler>();

        /// <summary>
        /// Keeps the HTML between the StartHTML and EndHTML offsets of the clipboard header, or the text as is.
        /// </summary>
        public static string StripHtmlClipboardFormatHeaders(string clipboardText)
        {
            if (string.IsNullOrEmpty(clipboardText))
                return clipboardText;

            var start = ReadOffset(clipboardText, "StartHTML:");
            var end = ReadOffset(clipboardText, "EndHTML:");
            if (start < 0 || start >= clipboardText.Length)
                return clipboardText;
            if (end < start || end > clipboardText.Length)
                end = clipboardText.Length;
            return clipboardText.Substring(start, end - start);
        }

        private static int ReadOffset(string text, string name)
        {
            var index = text.IndexOf(name, StringComparison.Ordinal);
            if (index < 0)
                return -1;
            index += name.Length;
            var endIndex = index;
            while (endIndex < text.Length && char.IsDigit(text[endIndex]))
                endIndex++;
            return int.TryParse(text.Substring(index, endIndex - index), out var value) ? value : -1;
        }
    }
}

namespace Telerik.Windows.Documents.UI.Extensibility
{
    /// <summary>
    /// A context menu of the editor.
    /// </summary>
    public interface IContextMenu
    {
        event EventHandler<Telerik.Windows.Controls.RichTextBoxUI.Menus.ContextMenuEventArgs> Showing;

        event EventHandler Closed;

        void Show(Point position, RadRichTextBoxBase editor);
    }

    /// <summary>
    /// Marker base of the editors that menus are shown for.
    /// </summary>
    public abstract class RadRichTextBoxBase
    {
    }

    /// <summary>
    /// The parts (providers, menus, dialogs) that editors compose.
    /// </summary>
    public static class RadCompositionInitializer
    {
        public static ComposablePartCatalog Catalog { get; set; }
    }
}

namespace Telerik.Windows.Controls.RichTextBoxUI
{
    using Telerik.Windows.Documents.UI.Extensibility;

    /// <summary>
    /// The editor's context menu: Showing lets handlers change its groups.
    /// </summary>
    public class ContextMenu : IContextMenu
    {
        public event EventHandler<Telerik.Windows.Controls.RichTextBoxUI.Menus.ContextMenuEventArgs> Showing;

        public event EventHandler Closed;

        public void Show(Point position, RadRichTextBoxBase editor)
        {
            var groups = new ContextMenuGroupCollection
            {
                new ContextMenuGroup(ContextMenuGroupType.ClipboardCommands),
                new ContextMenuGroup(ContextMenuGroupType.TextEditCommands)
            };
            Showing?.Invoke(this, new Telerik.Windows.Controls.RichTextBoxUI.Menus.ContextMenuEventArgs(groups));
        }

        protected void OnClosed()
        {
            Closed?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace Telerik.Windows.Controls.RichTextBoxUI.Dialogs
{
    /// <summary>
    /// The find and replace dialog of the editor (a plain window here).
    /// </summary>
    public class FindReplaceDialog : Window
    {
    }
}

namespace Telerik.Windows.Controls.RichTextBoxUI.Menus
{
    public enum ContextMenuGroupType
    {
        ClipboardCommands,
        TextEditCommands,
        TableCommands,
        HyperlinkCommands,
        SpellCheckingCommands,
        ImageCommands,
        FloatingBlockCommands,
        TrackChangesCommands,
        CustomCommands
    }

    /// <summary>
    /// A group of items of the context menu.
    /// </summary>
    public class ContextMenuGroup : List<object>
    {
        public ContextMenuGroup(ContextMenuGroupType type)
        {
            Type = type;
        }

        public ContextMenuGroupType Type { get; private set; }
    }

    public class ContextMenuGroupCollection : List<ContextMenuGroup>
    {
    }

    public class ContextMenuEventArgs : EventArgs
    {
        public ContextMenuEventArgs(ContextMenuGroupCollection contextMenuGroupCollection)
        {
            ContextMenuGroupCollection = contextMenuGroupCollection;
        }

        public ContextMenuGroupCollection ContextMenuGroupCollection { get; private set; }
    }
}
