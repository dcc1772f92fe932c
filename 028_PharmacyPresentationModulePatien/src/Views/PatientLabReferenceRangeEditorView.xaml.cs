using CommonServiceLocator;
using Infrastructure.WPF.PrismEvent;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.PrismEvents;
using Pharmacy.Presentation.Module.Patient.ViewModels;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// Reference ranges of the patient's lab tests.
    /// </summary>
    public partial class PatientLabReferenceRangeEditorView
    {
        public PatientLabReferenceRangeEditorView()
        {
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreate<PatientLabReferenceRangeEditorViewModel>();
            ServiceLocator.Current.GetInstance<IEventManager>().Subscribe<FocusLabTestEvent>(OnFocusLabTest, true);
        }

        /// <summary>
        /// Brings the selected lab test row into view and gives the grid the focus.
        /// </summary>
        private void OnFocusLabTest(FocusLabTestEvent focusLabTestEvent)
        {
            if (LabReferenceRangesGrid.SelectedItem != null)
            {
                LabReferenceRangesGrid.ScrollIntoView(LabReferenceRangesGrid.SelectedItem);
            }

            LabReferenceRangesGrid.Focus();
        }
    }
}
