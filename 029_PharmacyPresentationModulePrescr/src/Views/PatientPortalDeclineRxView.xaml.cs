using System.Windows;
using System.Windows.Controls;
using Pharmacy.Common;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.ViewModels;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    public partial class PatientPortalDeclineRxView : UserControl
    {
        public PatientPortalDeclineRxView()
        {
            InitializeComponent();
            // Attaches the view model only; this dialog sets no initial focus and has no Enter
            // handling.
            DataContext = ViewModelCreator.TryCreate<PatientPortalDeclineRxViewModel>();
        }
    }
}
