namespace Pharmacy.Presentation.Module.Patient.Views
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    using Pharmacy.Presentation.Helpers;
    using Pharmacy.Presentation.Module.Patient.ViewModels;

    /// <summary>
    /// Code-Behind for PatientDetailClinicalProblemEditor Xaml
    /// </summary>
    public partial class PatientDetailClinicalProblemEditorView 
    {
        /// <summary> Constructor </summary>
        public PatientDetailClinicalProblemEditorView()
        {
            this.InitializeComponent();

            // PreviewKeyDown tunnels from the root, so this view sees Enter before the focused
            // child control can consume it.
            this.PreviewKeyDown += this.OnPreviewKeyDown;
        }

        /// <summary>
        /// Catch OnPreviewKeyDown event
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // The same view serves two editor view models; the clinical problem one is tried
            // first, and the return keeps Save from running twice for one key press.
            var clinicalProblemEditorVm = this.DataContext as PatientDetailClinicalProblemEditorViewModel;
            if (clinicalProblemEditorVm != null)
            {
                // Handled takes whatever SaveOnEnter returns, so keys it does not claim still
                // reach the focused control.
                e.Handled = ViewHelper.SaveOnEnter(e, this.ConditionsPatientSaveButton, clinicalProblemEditorVm.SaveCommand.CanExecute, clinicalProblemEditorVm.SaveCommand.Execute);
                return;
            }

            // Fallback for the medical condition editor; with any other DataContext the key passes
            // through untouched.
            var viewModel = this.DataContext as PatientMedicalConditionEditorViewModel;
            if (viewModel != null)
            {
                e.Handled = ViewHelper.SaveOnEnter(e, this.ConditionsPatientSaveButton, viewModel.SaveCommand.CanExecute, viewModel.SaveCommand.Execute);
            }
        }

        /// <summary>
        /// Gets or sets AutoCompleteView.
        /// </summary>
        public Object AutoCompleteView
        {
            get
            {
                return this.AllergenTextBox.AutoCompleteView;
            }

            set
            {
                // A value that is not an ITokenAutoCompleteView sets null here rather than
                // throwing.
                this.AllergenTextBox.AutoCompleteView = value as Infrastructure.WPF.TokenizedTextBox.Implementation.ITokenAutoCompleteView;
            }
        }

        /// <summary>
        /// Gets called when UserControlLoaded.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "In this case methods are more appropriate.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "This method was verified")]
        private void UserControlLoaded(object sender, RoutedEventArgs e)
        {
            // First focus the object, using Dispatcher to process message loop first
            this.Dispatcher.BeginInvoke(
                new Action(
                    () =>
                        {
                            // If first UI control is enabled, then focus it. Otherwise, focus the type combo
                            // if it is visible and enabled. In all other cases, focus the cancel button.
                            if (this.AllergenTextBox.IsEnabled)
                            {
                                this.AllergenTextBox.Focus();
                            }
                            else if (this.ConditionsPatientAllergenTypeCombo.IsVisible && this.ConditionsPatientAllergenTypeCombo.IsEnabled)
                            {
                                this.ConditionsPatientAllergenTypeCombo.Focus();
                            }
                            else
                            {
                                this.ConditionsPatientCancelButton.Focus();
                            }

                            // The tab is reset to Details (index 0), which holds the allergen box
                            // and type combo given focus above.
                            this.AllergiesIntolsTabControl.SelectedIndex = 0;
                        }),
                null);
        }
    }
}
