/*
 * Code-behind for the professional-service notes screen, which hosts a NoteView and decides where
 * keyboard focus lands when it loads. The constructor registers a Telerik composition catalog
 * holding the HTML format provider, the rich text context menu and the find/replace dialog. On
 * Loaded, if the ProfessionalServiceNoteViewModel reports that notes exist, focus either moves to
 * the next element, as a Tab press would, when no notes are active, or it is queued onto the first
 * list row. The close-alerts button gets focus back whenever it becomes visible.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Windows.Controls.Primitives;
using Telerik.Windows.Documents.UI.Extensibility;
using Telerik.Windows.Documents.FormatProviders.Html;
using Telerik.Windows.Controls.RichTextBoxUI;
using Telerik.Windows.Controls.RichTextBoxUI.Dialogs;
using Pharmacy.Presentation.Module.Note.ContainerViewModels;

namespace Pharmacy.Presentation.Module.Note.Views
{
    /// <summary>
    /// Interaction logic for ProfessionalServiceNoteView.xaml
    /// </summary>
    public partial class ProfessionalServiceNoteView : UserControl
    {

        public ProfessionalServiceNoteView()
        {
            InitializeComponent();
            // Catalog is set through the type rather than an instance, so each construction of
            // this view assigns it again, always with the same three types.
            RadCompositionInitializer.Catalog = new TypeCatalog(typeof(HtmlFormatProvider), typeof(Telerik.Windows.Controls.RichTextBoxUI.ContextMenu), typeof(FindReplaceDialog));

            Loaded += delegate
            {
                if (this.BrowserModel != null && !this.BrowserModel.IsNoNotes)
                {
                    if (this.BrowserModel.IsNoActiveNotes)
                    {
                        // BeginInvoke defers the move until loading has finished, so the elements
                        // after this one can accept focus.
                        this.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            // skip the new note button and focus on nav next simulating tab
                            this.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                        }));
                    }
                    else
                    {
                        // Both branches are skipped when there is no model or when IsNoNotes is
                        // true, and focus is then left where it was.
                        this.Dispatcher.BeginInvoke(new Action(SetFocusOnFirstItem));
                    }
                }
            };
        }

        private void SetFocusOnFirstItem()
        {
            // When the model shows the edit-new state, focus is left alone.
            if (this.BrowserModel != null && this.BrowserModel.ShowEditNew)
            {
                return;
            }

            this.NoteView.NotesList.Focus();

            if (NoteView.NotesList.HasItems)
            {
                // ContainerFromIndex returns null when row 0 has no generated container yet. In
                // that case only the list itself keeps focus.
                var lvi = NoteView.NotesList.ItemContainerGenerator.ContainerFromIndex(0) as ListViewItem;

                if (lvi != null)
                {
                    lvi.Focus();
                    // Clearing the selection first means that setting index 0 always counts as a
                    // change, even when row 0 was already selected.
                    this.NoteView.NotesList.SelectedItem = null; // reset
                    this.NoteView.NotesList.SelectedIndex = 0;
                }
            }
        }

        ProfessionalServiceNoteViewModel BrowserModel
        {
            get
            {
                return DataContext as ProfessionalServiceNoteViewModel;
            }
        }

        Button _buttonNewNotes;
        private void ButtonNewNotes_OnLoaded(object sender, RoutedEventArgs e)
        {
            // If sender is not a Button, the field is set to null.
            _buttonNewNotes = sender as Button;
        }


        private void CloseAlertsButton_OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // This is the same deferred focus logic as in NoteView: it runs at Input priority and
            // is skipped if the button has been hidden again by the time it runs.
            Action setFocus = () =>
            {
                UIElement ui = sender as UIElement;

                if (ui != null && ui.IsVisible)
                {
                    ui.Focus();
                }
            };

            // ensure after alert is dismissed that we put focus back to button
            Dispatcher.BeginInvoke(setFocus, System.Windows.Threading.DispatcherPriority.Input);

           
        }
    }
}
