using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.ViewModels;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// Asks whether the patient is invited to the virtual visit.
    /// </summary>
    public partial class VirtualVisitPatientInvitationConfirmationView
    {
        public VirtualVisitPatientInvitationConfirmationView()
        {
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreate<VirtualVisitPatientInvitationConfirmationViewModel>();
        }
    }
}
