/*
 * Builds a pillbox justification parameter dialog: the constructor sets the view model as data
 * context and puts focus on the OK button once the view loads. It also passes every previewed key
 * to a shared helper, along with that view model's OK command.
 */
using System;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.ViewModels;
using System.Windows;
using System.Windows.Input;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for PillboxJustificationParametersView.xaml
    /// </summary>
    public partial class PillboxJustificationParametersView
    {
        public PillboxJustificationParametersView()
        {
            InitializeComponent();
            // The key handler casts this with "as", so a null or foreign data context just leaves
            // keys unhandled.
            DataContext = ViewModelCreator.TryCreate<PillboxJustificationParametersViewModel>();

            // BeginInvoke queues the focus call instead of running it inside the Loaded handler
            // itself.
            Loaded += (a, b) => Dispatcher.BeginInvoke(new Action(() => OkButton.Focus()));

            PreviewKeyDown += OnPreviewKeyDown;
        }

        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            var viewModel = DataContext as PillboxJustificationParametersViewModel;

            if (viewModel != null)
            {
                // Handled takes the helper's result, so only keys it reports as dealt with stop
                // routing.
                e.Handled = ViewHelper.SaveOnEnter(e, OkButton, viewModel.OkCommand.CanExecute, viewModel.OkCommand.Execute);
            }
        }
    }
}
