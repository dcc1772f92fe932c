/*
 * Variant of the patient detail difference item view model whose only change is that
 * DisplayModeVisibilityLocal always reads false.
 */
namespace Pharmacy.Presentation.Module.Patient.ViewModels.QC
{
    public class PatientDetailDifferenceItemViewModelQC : PatientDetailDifferenceItemViewModel
    {
        public PatientDetailDifferenceItemViewModelQC()
        {
        }

        public override bool DisplayModeVisibilityLocal
        {
            get
            {
                return false;
            }
        }
    }
}
