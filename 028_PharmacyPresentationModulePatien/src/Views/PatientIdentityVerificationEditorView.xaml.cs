/*
 * Code-behind for the identity verification editor that puts keyboard focus on MethodComboBox once
 * the view has loaded.
 */
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.ViewModels;
using System;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// Interaction logic for PatientIdentityVerificationEditorView.xaml
    /// </summary>
    public partial class PatientIdentityVerificationEditorView : UserControl
    {
        public PatientIdentityVerificationEditorView()
        {
            InitializeComponent();

            // The focus call is queued through the Dispatcher rather than run inside Loaded, so it
            // runs after the loading work already queued.
            Loaded += (object sender, System.Windows.RoutedEventArgs args) => 
                        Dispatcher.BeginInvoke(new Action(() 
                            => 
                            {
                                MethodComboBox.Focus();
                            }));
        }
    }
}
