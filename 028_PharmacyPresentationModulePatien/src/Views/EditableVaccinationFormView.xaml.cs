/*
 * Builds an editable vaccination form control with its view model as data context, then after
 * loading focuses the emergency contact name box and returns the scroll viewer to the top.
 */
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.ViewModels;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// Interaction logic for EditableVaccinationFormView.xaml
    /// </summary>
    public partial class EditableVaccinationFormView : UserControl
    {
        public EditableVaccinationFormView()
        {
            InitializeComponent();

            DataContext = ViewModelCreator.TryCreate<EditableVaccinationFormViewModel>();

            Loaded += (a, b) =>
            {
                Dispatcher.BeginInvoke((Action)(() =>
                {
                    // Queued from inside the outer callback, so the scroll runs after the focus
                    // call below, undoing any scrolling that focusing the text box caused.
                    Dispatcher.BeginInvoke((Action)(() =>
                    {
                        EditableVaccinationFormViewScrollViewer.ScrollToHome();
                    }));

                    EmergencyContactNameTextBox.Focus();
                }));
            };
        }
    }
}
