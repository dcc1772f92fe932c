using System;
using System.Windows;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Transaction.Views
{
    /// <summary>
    /// Interaction logic for the update patient file addresses view.
    /// </summary>
    public partial class UpdatePatientFileAddressesView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UpdatePatientFileAddressesView" /> class.
        /// </summary>
        public UpdatePatientFileAddressesView()
        {
            InitializeComponent();

            // Focus is requested once the view is loaded, so that the apply-all checkbox exists in
            // the visual tree; calling it from the constructor would have no effect.
            Loaded += (a, b) =>
                {
                    // Deferring the call through the dispatcher lets the pending layout finish
                    // first, so another control cannot take focus back.
                    Dispatcher.BeginInvoke(new Action(() => ApplyAllRequestedChangesCheckBox.Focus()));
                };
        }
    }
}
