/*
 * Keeps a private copy of the prescription service the user picked and exposes it to bindings. A
 * selection clears dirty flags, stores a clone (or null), then raises a change notification for
 * every property so bound views refresh. Both navigation overrides throw, so state arrives through
 * PrescriptionServiceSelection rather than through navigation.
 */
using System;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Infrastructure.Common.Exception;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    public sealed class PrescriptionThirdPartySettingsHandlerViewModel : ContainerViewModel
    {
        #region Delegate

        public delegate void PrescriptionServiceSelectionDelegate();

        #endregion

        #region Property

        PrescriptionServiceDataContract PrescriptionServiceDataContract { get; set; }

        /// <summary>
        /// Returns the stored clone itself, so callers that edit it change this view model's copy.
        /// </summary>
        public PrescriptionServiceDataContract GetPrescriptionServiceDataContract { get { return this.PrescriptionServiceDataContract; } }

        #endregion

        #region Constructor

        public PrescriptionThirdPartySettingsHandlerViewModel()
            : base(typeof(PrescriptionThirdPartySettingsHandlerViewModel).Name)
        {
        }

        #endregion

        #region Override

        public void PrescriptionServiceSelection(PrescriptionServiceDataContract prescriptionServiceSelected)
        {
            this.ClearDirtyFlags();
            // Cloning keeps later edits to the caller's object out of this copy; a null selection
            // clears it.
            this.PrescriptionServiceDataContract = prescriptionServiceSelected != null ? (PrescriptionServiceDataContract)prescriptionServiceSelected.Clone() : null;
            // An empty property name signals that all properties changed.
            this.RaisePropertyChanged(string.Empty);
        }

        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(this.GetType(), requestType.ToString());
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(this.GetType(), requestType.ToString());
        }

        #endregion
    }
}
