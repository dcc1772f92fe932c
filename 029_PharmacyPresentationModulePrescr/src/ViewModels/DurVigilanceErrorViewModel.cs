using System;
using Infrastructure.DataContract.Common;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    /// <summary>
    /// The vigilance error of the DUR result window: besides retry and continue, a partial
    /// analysis that cannot be shown may offer one more button (accept the alert).
    /// </summary>
    public class DurVigilanceErrorViewModel : VigilanceErrorViewModel
    {
        private StringDataContract _customButtonTitle;
        private bool _showCustomButton;

        public StringDataContract CustomButtonTitle
        {
            get { return _customButtonTitle; }
            set
            {
                _customButtonTitle = value;
                RaisePropertyChanged(() => CustomButtonTitle);
            }
        }

        /// <summary>
        /// What the custom button runs.
        /// </summary>
        public Action CustomButtonAction { get; set; }

        public bool ShowCustomButton
        {
            get { return _showCustomButton; }
            set
            {
                _showCustomButton = value;
                RaisePropertyChanged(() => ShowCustomButton);
            }
        }
    }
}
