/*
 * WPF code-behind for a user control that gives keyboard focus to TypeObservationsTextBlock once
 * the control has loaded.
 */
using System.Windows.Controls;
using Pharmacy.Presentation.Module.Patient.ViewModels;
using System;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    public partial class PatientDetailObservationsEditorView : UserControl
    {
        public PatientDetailObservationsEditorView()
        {
            // This must run first because it builds the XAML tree that creates
            // TypeObservationsTextBlock.
            InitializeComponent();
            
            // Set focus to the observation type selector when the view loads
            Loaded += (sender, e) =>
            {
                // The focus call is queued on the dispatcher, so it runs after this Loaded handler
                // returns.
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    TypeObservationsTextBlock.Focus();
                }));
            };
        }
    }
}
