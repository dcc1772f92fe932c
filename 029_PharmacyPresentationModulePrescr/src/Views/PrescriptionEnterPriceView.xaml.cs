using System;
using System.Windows;
using System.Windows.Controls;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.ViewModels;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    public partial class PrescriptionEnterPriceView : UserControl
    {
        public PrescriptionEnterPriceView()
        {
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreate<PrescriptionEnterPriceViewModel>();

            // Deferred until after Loaded so the price box reliably receives focus; Enter is not
            // bound to OK here.
            Loaded += (a, b) => Dispatcher.BeginInvoke(new Action(() => 
            {
                RetailCostRxTextBox.Focus();
            }));
        }
    }
}
