/*
 * Shows a placeholder prescription in the Rx tree by reading its description and DIS number from
 * the summary held in the base class. Each property casts that summary to
 * PlaceholderSummaryDataContract. The description binding is refreshed when the language changes.
 */
using Pharmacy.Presentation.DataHandler;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.Presentation.ViewModel.Resources;
using Microsoft.Practices.Prism;
using System.Globalization;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels.RxList
{
    public class PlaceholderTreeItemViewModel : LastServiceTreeItemViewModel
    {
        /// <summary>
        /// Unlike the protected overload, passes no view model name to the base.
        /// </summary>
        public PlaceholderTreeItemViewModel(ICdmDataHandler cdmDataHandler)
            : base(cdmDataHandler)
        {
        }

        protected PlaceholderTreeItemViewModel(string viewModelName, ICdmDataHandler cdmDataHandler)
            : base(viewModelName, cdmDataHandler)
        {
        }

        #region DataContract      
        public string Description
        {
            get
            {
                // The cast through object requires the stored summary to be a
                // PlaceholderSummaryDataContract, otherwise it throws.
                return ((PlaceholderSummaryDataContract)(object)InternalPrescriptionServiceSummary).Description;
            }
        }

        /// <summary>
        ///Set Visibility for DorvaFenDisNumber
        /// </summary>
        public bool DisDescriptionVisibility
        {
            get
            {
                var placeholder = (PlaceholderSummaryDataContract)(object)InternalPrescriptionServiceSummary;
                // Visible only when both hold: a non-empty RxDisNumber and a DisMedicationDomain
                // source.
                return !string.IsNullOrEmpty(placeholder.RxDisNumber) && placeholder.PrescriptionSource == PrescriptionSource.DisMedicationDomain;
            }
        }

        /// <summary>
        /// Gets the DIS Number e.g. Dorvafen Dis number
        /// </summary>
        public string DisDescription
        {
            get
            {
                // A resource label L and number N give "L: N".
                return string.Format("{0}: {1}", ServiceTreeItemViewModel.DisAuthorityDorvafen, ((PlaceholderSummaryDataContract)(object)InternalPrescriptionServiceSummary).RxDisNumber);
            }
        }

        #endregion

        #region Method(s)


        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            // Raised after the base handler so bindings re-read Description for the new culture.
            RaisePropertyChanged(() => Description);
        }
        #endregion
    }
}
