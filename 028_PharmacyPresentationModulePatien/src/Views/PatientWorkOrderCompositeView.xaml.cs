/*
 * Code-behind for the patient work order composite view. The constructor loads the XAML, then sets
 * a view model from ViewModelCreator.TryCreate as the DataContext.
 */
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.CompositeViewModels;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// Interaction logic for PatientWorkOrderCompositeView.xaml
    /// </summary>
    public partial class PatientWorkOrderCompositeView
    {
        public PatientWorkOrderCompositeView()
        {
            InitializeComponent();

            DataContext = ViewModelCreator.TryCreate<PatientWorkOrderCompositeViewModel>();
        }
    }
}
