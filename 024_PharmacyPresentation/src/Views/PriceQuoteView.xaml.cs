/*
 * Code-behind for the price quote window: it sets the view model's CloseAction to this window's
 * Close unless one is already set, and puts focus on the product search after loading.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.Helpers;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Interaction logic for PriceQuoteView.xaml
    /// </summary>
    public partial class PriceQuoteView
    {
        public PriceQuoteView()
        {
            this.InitializeComponent();

            var viewModel = ViewModelCreator.TryCreate<PriceQuoteViewModel>();
            if (viewModel != null && viewModel.CloseAction == null)
                viewModel.CloseAction = Close;
            this.DataContext = viewModel;
            // Focus is posted through the dispatcher so it runs after the Loaded handlers have
            // returned.
            this.Loaded += (a, b) => Dispatcher.BeginInvoke((Action)(() => ProductSearch.Focus()));
        }

        private void DaysSupplyTextBoxTextChanged(object sender, TextChangedEventArgs e)
        {
            // Only exactly seven zeros collapses to a single 0; any other text, such as 00, is
            // left as typed.
            if (this.DaysSupplyTextBox.Text == "0000000")
                this.DaysSupplyTextBox.Text = "0";
        }

    }
}
