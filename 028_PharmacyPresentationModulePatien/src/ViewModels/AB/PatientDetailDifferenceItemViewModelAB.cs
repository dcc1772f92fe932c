/*
 * Sets DisplayModeVisibilityLocal to always false, turning off whatever the base difference item
 * view binds to it.
 */
namespace Pharmacy.Presentation.Module.Patient.ViewModels.AB
{
    #region PatientDetailDifferenceItemViewModelAB

    public class PatientDetailDifferenceItemViewModelAB : PatientDetailDifferenceItemViewModel
    {
        public override bool DisplayModeVisibilityLocal
        {
            get { return false; }
        }
    }

    #endregion
}
