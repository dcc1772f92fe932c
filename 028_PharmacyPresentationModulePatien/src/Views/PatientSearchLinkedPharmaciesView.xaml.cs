/*
 * Code-behind for a WPF search view. It builds its view model at construction and mostly moves
 * keyboard focus between the search fields. Escape, Enter and button clicks are passed on to the
 * view model's commands. After load, focus goes to the PHN box. Escape moves focus to the shortcut
 * combo box while the prescription files preview is shown, and otherwise runs the cancel command.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.ViewModels;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// Logique d'interaction pour PatientSearchLinkedPharmaciesView.xaml
    /// </summary>
    public partial class PatientSearchLinkedPharmaciesView
    {
        public PatientSearchLinkedPharmaciesView()
        {
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreate<PatientSearchLinkedPharmaciesViewModel>();
            Loaded +=
                (sender, args) =>
                {
                    // Focus is queued on the dispatcher rather than set directly, so it runs only
                    // after the current Loaded handling has finished.
                    Dispatcher.BeginInvoke(
                        new Action(
                            () =>
                                {
                                   SearchPhnTextBox.Focus();
                                }));
                };
        }

        private void SearchByPhnRadioButton_OnClick(object sender, RoutedEventArgs e)
        {
            SearchPhnTextBox.Focus();
        }

        private void SearchByNameRadioButton_OnClick(object sender, RoutedEventArgs e)
        {
            SearchLastNameTextBox.Focus();
        }

        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                var dataContext = (PatientSearchLinkedPharmaciesViewModel)this.DataContext;

                // While the preview is visible, Escape only moves focus and leaves the view open;
                // in every other case it cancels.
                if (dataContext != null && dataContext.IsPrescriptionFilesPreviewVisible)
                {
                    Dispatcher.BeginInvoke(
                        new Action(
                            () =>
                            {
                                QuickShortcutComboBox.Focus();
                            }));
                }
                else
                {
                    ((PatientSearchLinkedPharmaciesViewModel)DataContext).CancelCommand.Execute();
                }
            }
        }

        private void ResetIconButton_OnClick(object sender, RoutedEventArgs e)
        {
            ((PatientSearchLinkedPharmaciesViewModel)DataContext).ResetCommand.Execute();
            // Focus returns to the PHN box after a reset so a new search can be typed at once.
            SearchPhnTextBox.Focus();
        }

        private void ReloadIconButton_OnClick(object sender, RoutedEventArgs e)
        {
           ((PatientSearchLinkedPharmaciesViewModel)DataContext).ReloadCommand.Execute();
        }

        private void LaunchSearch(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                var viewModel = (PatientSearchLinkedPharmaciesViewModel)DataContext;

                // The CanExecute check makes Enter do nothing when the command currently refuses
                // to search.
                if (viewModel.LaunchSearchCommand.CanExecute())
                {
                    viewModel.LaunchSearchCommand.Execute();
                }
            }
        }
    }
}
