using System.Windows.Controls;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.Interface;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// The popup where the patient that the prescriptions are moved to is searched.
    /// </summary>
    public partial class MoveRxParametersView : UserControl
    {
        public MoveRxParametersView()
        {
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreateByInterface<IMoveRxSearchPatientViewModel>();
        }
    }
}
