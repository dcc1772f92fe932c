using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.ViewModels;
using System;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// Interaction logic for PatientCompliancePackNoteEditorView.xaml
    /// </summary>
    public partial class PatientCompliancePackNoteEditorView : UserControl
    {
        public PatientCompliancePackNoteEditorView()
        {
            // The view model is set before InitializeComponent so the bindings have their source
            // from the start.
            DataContext = ViewModelCreator.TryCreate<PatientCompliancePackNoteEditorViewModel>();

            InitializeComponent();

            // Queued on the dispatcher so the text box takes focus after loading completes rather
            // than during the Loaded handler.
            Loaded += (a, b) => 
                Dispatcher.BeginInvoke(new Action(() => 
                    {
                        // set focus directly to the text box as we are in a popup window
                        //  that will behave differently than the rest of the UI.
                        NoteTextBox.Focus();
                    })
                );
        }
    }
}
