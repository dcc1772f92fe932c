/*
 * Editor control that forwards its auto-complete view to the allergen token box and sets starting
 * focus. On load it collapses the reported-by expander, then queues a focus choice: the allergen
 * box if enabled, else the allergen-type combo.
 */
using Microsoft.Windows.Controls;
using Infrastructure.WPF.TokenizedTextBox.Implementation;
using System;
using System.Windows;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    public partial class PatientProfileSimulatorClinicalProblemEditorView
    {
        public object AutoCompleteView
        {
            get { return AllergenTextBox.AutoCompleteView; }
            // The as cast stores null for any value that is not an ITokenAutoCompleteView.
            set { AllergenTextBox.AutoCompleteView = value as ITokenAutoCompleteView; }
        }

        public PatientProfileSimulatorClinicalProblemEditorView()
        {
            InitializeComponent();
        }

        private void UserControlLoaded(object sender, RoutedEventArgs e)
        {
            ReportedBySPExpander.IsExpanded = false;
            // BeginInvoke defers focusing until after this handler returns, instead of running it
            // inline.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                if (AllergenTextBox.IsEnabled)
                {
                    AllergenTextBox.Focus();
                }
                else
                {
                    ConditionsPatientAllergenTypeSPCombo.Focus();
                }
            }));
        }
    }
}
