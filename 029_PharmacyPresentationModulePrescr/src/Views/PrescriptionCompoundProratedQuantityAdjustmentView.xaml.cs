using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.ViewModels;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    public partial class PrescriptionCompoundProratedQuantityAdjustmentView : UserControl
    {
        public PrescriptionCompoundProratedQuantityAdjustmentView()
        {
            // No DataContext is set here; it must come from outside, or the cast below yields null
            // and Enter is ignored.
            InitializeComponent();
            Loaded += (a, b) => Dispatcher.BeginInvoke(new Action(() => 
            {
                OkButton.Focus();
            }));

            // Preview phase, so Enter is seen before focused child controls handle it.
            PreviewKeyDown += OnPreviewKeyDown;
        }

        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            var viewModel = DataContext as PrescriptionCompoundProratedQuantityAdjustmentViewModel;

            if (viewModel != null)
            {
                e.Handled = ViewHelper.SaveOnEnter(e, OkButton, viewModel.OkCommand.CanExecute, viewModel.OkCommand.Execute);
            }
        }
    }
}
