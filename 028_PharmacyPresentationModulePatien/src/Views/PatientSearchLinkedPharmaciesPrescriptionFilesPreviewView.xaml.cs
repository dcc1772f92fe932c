/*
 * Code-behind for a prescription files preview dialog, tied to its view model through events. On
 * load, and whenever the view model raises FocusOk, keyboard focus goes to the OK button. Escape
 * and Enter presses are routed to the view model's OkCommand.
 */
using System;
using System.Windows.Input;
using Infrastructure.WPF.Extension;
using Pharmacy.Presentation.Module.Patient.ViewModels;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// Interaction logic for PatientSearchLinkedPharmaciesPrescriptionFilesPreviewView.xaml
    /// </summary>
    public partial class PatientSearchLinkedPharmaciesPrescriptionFilesPreviewView
    {
        public PatientSearchLinkedPharmaciesPrescriptionFilesPreviewView()
        {
            InitializeComponent();

            Loaded += (obj, e) => Dispatcher.BeginInvoke(new Action(() => OkButton.Focus()));
            PreviewKeyDown += OnPreviewKeyDown;
            DataContextChanged += OnDataContextChanged;
        }

        private void OnDataContextChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            if(DataContext is PatientSearchLinkedPharmaciesPrescriptionFilesPreviewViewModel viewModel)
            {
                // This handler is attached on each DataContext change to this view model type, so
                // the view model can ask for focus on OK.
                viewModel.FocusOk += FocusOk;
            }
        }

        private void FocusOk()
        {
            Dispatcher.LaunchInUiThread(() => OkButton.Focus());
        }

        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Escape runs OkCommand without checking CanExecute, then returns before the Enter
            // handling below.
            if (e.Key == Key.Escape)
            {
                ((PatientSearchLinkedPharmaciesPrescriptionFilesPreviewViewModel)DataContext).OkCommand.Execute();
                return;
            }

            if (DataContext is PatientSearchLinkedPharmaciesPrescriptionFilesPreviewViewModel viewModel)
            {
                // The value returned by ViewHelper.SaveOnEnter decides whether the key counts as
                // handled.
                e.Handled = Helpers.ViewHelper.SaveOnEnter(e, OkButton, viewModel.OkCommand.CanExecute, viewModel.OkCommand.Execute);
            }
        }
    }
}
