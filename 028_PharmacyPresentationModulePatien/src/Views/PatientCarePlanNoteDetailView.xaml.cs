using System;
using System.Windows;
using System.Windows.Controls;
using Pharmacy.Presentation.Module.Patient.ViewModels;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// The detail of one care plan note, shown in the care plan note screen's detail region; its view model is the
    /// composite's note detail, which the region host hands down.
    /// </summary>
    public partial class PatientCarePlanNoteDetailView : UserControl
    {
        public PatientCarePlanNoteDetailView()
        {
            InitializeComponent();
            DataContextChanged += OnDataContextChanged;
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue is PatientCarePlanNoteDetailViewModel oldViewModel)
            {
                oldViewModel.NoteFocusRequested -= OnNoteFocusRequested;
            }

            if (e.NewValue is PatientCarePlanNoteDetailViewModel newViewModel)
            {
                newViewModel.NoteFocusRequested += OnNoteFocusRequested;
            }
        }

        private void OnNoteFocusRequested(object sender, EventArgs e)
        {
            NoteText.Focus();
        }
    }
}
