/*
 * Hosts the care plan editor and manages keyboard focus: when the view loads, and whenever the
 * care plan grid's visibility changes, a deferred call focuses the grid if it is visible and
 * otherwise focuses the cancel button.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.ViewModels;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// Interaction logic for PatientCarePlanEditorView.xaml
    /// </summary>
    public partial class PatientCarePlanEditorView : UserControl
    {
        #region C'tor/D'tor

        public PatientCarePlanEditorView()
        {
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreate<PatientCarePlanEditorViewModel>();

            Loaded += (sender, e) =>
                            {
                                // Queued on the dispatcher so focus is set after the Loaded event
                                // has finished, not from inside it.
                                Dispatcher.BeginInvoke(new Action(() =>
                                                                      {
                                                                          RefreshFocus();
                                                                      }));
                            };
        }

        #endregion

        #region EventHandlers

        private void CarePlanDataGrid_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Deferred for the same reason, so the focus choice reads IsVisible after the change
            // has been handled.
            Dispatcher.BeginInvoke(new Action(() =>
                                                    {
                                                        RefreshFocus();
                                                    }));
        }
        #endregion

        #region Helpers

        private void RefreshFocus()
        {
            // IsVisible is false when the grid or any of its ancestors is hidden, so hiding a
            // parent also sends focus to CancelButton.
            if (CarePlanDataGrid.IsVisible)
            {
                CarePlanDataGrid.Focus();
            }
            else
            {
                CancelButton.Focus();
            }
        }
        #endregion
    }
}
