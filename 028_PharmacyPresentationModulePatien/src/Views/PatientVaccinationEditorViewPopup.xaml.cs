/*
 * Popup view for editing patient vaccinations, whose data context is a view model looked up by
 * interface when the control is constructed.
 */
using System.Windows.Controls;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.Interface;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    public partial class PatientVaccinationEditorViewPopup : UserControl
    {
        public PatientVaccinationEditorViewPopup()
        {
            InitializeComponent();
            // Requesting the view model by interface keeps this view from referencing a concrete
            // view model class.
            this.DataContext = ViewModelCreator.TryCreateByInterface<IPatientVaccinationEditorPopupViewModel>();
        }
    }
}
