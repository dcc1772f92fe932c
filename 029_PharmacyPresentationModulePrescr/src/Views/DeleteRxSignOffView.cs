/*
 * User control that sets its view model, builds its markup, then focuses the reason text box once
 * loaded.
 */
using System;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.ViewModels;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    public partial class DeleteRxSignOffView : UserControl
    {
        public DeleteRxSignOffView()
        {
            // Set before InitializeComponent, so bindings created by the markup already find the
            // view model.
            DataContext = ViewModelCreator.TryCreate<DeleteRxSignOffViewModel>();
            InitializeComponent();
            Loaded += (a, b) =>
            {
                Dispatcher.BeginInvoke(new Action(() => ReasonTextBox.Focus()));
            };
        }
    }
}
