using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.ViewModels;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    public partial class PrescriptionCompoundBreakdownParametersView : UserControl
    {
        public PrescriptionCompoundBreakdownParametersView()
        {
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreate<PrescriptionCompoundBreakdownParametersViewModel>();

            // Initial focus goes to OK, so Enter confirms with the default options unchanged.
            Loaded += (a, b) => Dispatcher.BeginInvoke(new Action(() => 
            {
                OkButton.Focus();
            }));

            PreviewKeyDown += OnPreviewKeyDown;
        }

        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // The cast yields null when no view model or another type is attached; Enter then
            // passes through unhandled.
            var viewModel = DataContext as PrescriptionCompoundBreakdownParametersViewModel;
            
            if (viewModel != null)
            {
                // Handled takes SaveOnEnter's result, so keys it does not consume still reach
                // other handlers.
                e.Handled = ViewHelper.SaveOnEnter(e, OkButton, viewModel.OkCommand.CanExecute, viewModel.OkCommand.Execute);
            }
        }
    }
}
