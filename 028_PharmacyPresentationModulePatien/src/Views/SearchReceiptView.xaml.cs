/*
 * Binds a SearchReceiptViewModel, loads the markup, and focuses the search box once the view is
 * loaded.
 */
using System;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.ViewModels;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    public partial class SearchReceiptView
    {
        public SearchReceiptView()
        {
            DataContext = ViewModelCreator.TryCreate<SearchReceiptViewModel>();
            InitializeComponent();
            // Focus is queued on the dispatcher, so it runs after the Loaded handler returns.
            Loaded += (sender, e) => Dispatcher.BeginInvoke(new Action(() => SearchTextTextBox.Focus()));
        }
    }
}
