namespace Pharmacy.Presentation.Module.Patient.Views
{
    using Infrastructure.Common;
    using Pharmacy.Presentation.Helpers;
    using Pharmacy.Presentation.Module.Patient.ViewModels;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    /// <summary>
    /// Interaction logic for PatientPharmacyLinkEnrollmentEditorView.xaml
    /// </summary>
    public partial class PatientPharmacyLinkEnrollmentEditorView : UserControl
    {
        /// <summary>
        /// Instanciates and initializes a <see cref="PatientPharmacyLinkEnrollmentEditorView"/>
        /// </summary>
        public PatientPharmacyLinkEnrollmentEditorView()
        {
            InitializeComponent();

            // Focus is posted through the dispatcher because on Loaded the first focusable child
            // may not be ready yet; moving focus synchronously here can be ignored.
            this.Loaded += (sender, args) => {
                // By default the registration choice is pairing code, give focus to the patient search box
                this.Dispatcher.BeginInvoke(new Action(() => this.MoveFocus(new TraversalRequest(FocusNavigationDirection.First))));
            };

            this.PreviewKeyDown += OnPreviewKeyDown;
        }

        /// <summary>
        /// Handled KeyDown events on forms
        /// Save if knowing the correct KeyDown combinaison (Enter with valid form)
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">Keyboard event arguments</param>
        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Enter is routed to the OK command only when the data context is the expected view
            // model; otherwise the key is left unhandled and bubbles normally.
            if(this.DataContext is PatientPharmacyLinkEnrollmentEditorViewModel viewModel)
                e.Handled = ViewHelper.SaveOnEnter(e, OKButton, viewModel.OKCommand.CanExecute, viewModel.OKCommand.Execute);
        }
        /// <summary>
        /// Determines the focus based on the login type selection
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Routed event arguments</param>
        private void UserTokenRegistrationRadioButton_Checked(Object sender, RoutedEventArgs e) {
            // The token box is enabled through a binding on the radio button's IsChecked, which
            // may not have updated yet when Checked fires, so the check guards against focusing a
            // disabled box.
            if (UserAccountTokenTextBox.IsVisible && UserAccountTokenTextBox.IsEnabled) {
                // Deferred so focus lands after the binding has enabled the box.
                this.Dispatcher.BeginInvoke(new Action(() => UserAccountTokenTextBox.Focus()));
            }
        }
    }
}
