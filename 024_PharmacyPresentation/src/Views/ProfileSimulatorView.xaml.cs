/*
 * Builds the profile simulator window, binds it to a view model from ViewModelCreator, and gives
 * that view model a way to close the window. The focus handlers tell the view model which height
 * or weight input the user is in by setting paired flags. After any handler runs, exactly one flag
 * of its pair is true. The feet and inches boxes share the single imperial flag.
 */
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;
using System;
using System.Windows;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Interaction logic for ProfileSimulatorView.xaml
    /// </summary>
    public partial class ProfileSimulatorView : Window
    {
        public ProfileSimulatorView()
        {
            InitializeComponent();
            // The result may be null, and the checks below and the DataContext assignment all
            // allow for that.
            ProfileSimulatorViewModel viewModel = ViewModelCreator.TryCreate<ProfileSimulatorViewModel>();

            if (viewModel != null)
            {
                // An existing CloseAction is left in place, so a view model already wired to close
                // something else keeps that behaviour.
                if (viewModel.CloseAction == null)
                    viewModel.CloseAction = new Action(this.Close);
            }

            // This is assigned even when null, which leaves the bindings with no source.
            this.DataContext = viewModel;
        }

        private void HeightFtGotFocus(object sender, RoutedEventArgs e)
        {
            // Each handler does nothing unless the DataContext is the expected view model, which
            // covers a failed creation in the constructor.
            if (this.DataContext is ProfileSimulatorViewModel)
            {
                (this.DataContext as ProfileSimulatorViewModel).ImperialHeightGotFocus = true;
                (this.DataContext as ProfileSimulatorViewModel).MetricHeightGotFocus = false;
            }
        }

        private void HeightInGotFocus(object sender, RoutedEventArgs e)
        {
            if (this.DataContext is ProfileSimulatorViewModel)
            {
                (this.DataContext as ProfileSimulatorViewModel).ImperialHeightGotFocus = true;
                (this.DataContext as ProfileSimulatorViewModel).MetricHeightGotFocus = false;
            }
        }

        private void HeightCmGotFocus(object sender, RoutedEventArgs e)
        {
            if (this.DataContext is ProfileSimulatorViewModel)
            {
                (this.DataContext as ProfileSimulatorViewModel).ImperialHeightGotFocus = false;
                (this.DataContext as ProfileSimulatorViewModel).MetricHeightGotFocus = true;
            }
        }

        private void WeightLbsGotFocus(object sender, RoutedEventArgs e)
        {
            if (this.DataContext is ProfileSimulatorViewModel)
            {
                (this.DataContext as ProfileSimulatorViewModel).WeightKgGotFocus = false;
                (this.DataContext as ProfileSimulatorViewModel).WeightLbsGotFocus = true;
            }
        }

        private void WeightKgGotFocus(object sender, RoutedEventArgs e)
        {
            if (this.DataContext is ProfileSimulatorViewModel)
            {
                (this.DataContext as ProfileSimulatorViewModel).WeightLbsGotFocus = false;
                (this.DataContext as ProfileSimulatorViewModel).WeightKgGotFocus = true;
            }
        }
    }
}
