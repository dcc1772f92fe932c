using System;
using System.Windows;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    public partial class PrescriptionAdminServWaiverFeeForLateRegistrationView : UserControl
    {
        public PrescriptionAdminServWaiverFeeForLateRegistrationView()
        {
            InitializeComponent();

            // Queued through the dispatcher so the focus request runs after Loaded handling has
            // finished, not during it.
            Loaded += (sender, args) => Dispatcher.BeginInvoke(
                new Action(() => NumberOfDispensesToClaimTextBox.Focus()));
        }
    }
}
