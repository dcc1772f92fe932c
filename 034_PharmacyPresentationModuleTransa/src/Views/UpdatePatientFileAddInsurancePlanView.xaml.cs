/*
 * When the view loads, keyboard focus goes to RadioButtonYes. Whenever its data context becomes an
 * IUpdatePatientFileAddInsurancePlanViewModel, the view subscribes to that view model's
 * ResetZoomBorder event, which lets the view model reset both insurance card zoom viewers.
 */
using Pharmacy.Presentation.Module.Transaction.ViewModels.Interface;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Transaction.Views
{
    /// <summary>
    ///     Interaction logic for UpdatePatientFileAddInsurancePlanView.xaml
    /// </summary>
    public partial class UpdatePatientFileAddInsurancePlanView
    {
        public UpdatePatientFileAddInsurancePlanView()
        {
            InitializeComponent();

            DataContextChanged += UpdatePatientFileAddInsurancePlanView_DataContextChanged;

            Loaded += (sender, args) =>
            {
                // The focus call is queued on the dispatcher so it runs after the Loaded handler
                // has returned.
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    RadioButtonYes.Focus();
                }));
            };
        }

        private void UpdatePatientFileAddInsurancePlanView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Any other data context, including null, is skipped and adds no subscription.
            if (DataContext is IUpdatePatientFileAddInsurancePlanViewModel viewModel)
            {
                viewModel.ResetZoomBorder += ResetZoomBorder;
            }
        }

        private void ResetZoomBorder()
        {
            // The front and back card viewers are always reset together.
            InsuranceCardFrontsideZoomViewer.Reset();
            InsuranceCardBacksideZoomViewer.Reset();
        }
    }
}
