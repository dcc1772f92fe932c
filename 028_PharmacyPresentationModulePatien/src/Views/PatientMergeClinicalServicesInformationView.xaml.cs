/*
 * Code-behind for a user control with no logic of its own. Its constructor loads the XAML layout
 * first and then sets the data context to a view model obtained from ViewModelCreator.
 */
using Pharmacy.Presentation.Module.Patient.ViewModels;
using Pharmacy.Presentation.Helpers;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// Interaction logic for PatientMergeClinicalServicesInformationView.xaml
    /// </summary>
    public partial class PatientMergeClinicalServicesInformationView : UserControl
    {
        public PatientMergeClinicalServicesInformationView()
        {
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreate<PatientMergeClinicalServicesInformationViewModel>();
        }
    }
}
