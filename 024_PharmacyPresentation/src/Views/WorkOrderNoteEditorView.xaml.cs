/*
 * A WPF user control that gets its view model from ViewModelCreator and, once loaded, puts
 * keyboard focus in the note text box.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Views
{
    public partial class WorkOrderNoteEditorView : UserControl
    {
        public WorkOrderNoteEditorView()
        {
            DataContext = ViewModelCreator.TryCreate<WorkOrderNoteEditorViewModel>();

            InitializeComponent();

            Loaded += (sender, e) =>
            {
                // Focus is queued on the dispatcher rather than set inside Loaded, so it runs
                // after the work still pending at load time.
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    NoteTextBox.Focus();

                }));
            };
        }
    }
}
