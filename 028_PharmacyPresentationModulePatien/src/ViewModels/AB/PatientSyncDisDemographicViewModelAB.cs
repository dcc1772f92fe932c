/*
 * Specializes the demographic DIS sync view model. It hides the local display-mode control and
 * turns HeaderText into a plain settable property. Each refresh sets the header either to the
 * secondary-PHN format, filled with the profile's SecondaryPhn, or to the standard demographic
 * header. The request-navigation overrides throw RequestNavigateDeprecatedException and take the
 * runtime type and request type as arguments.
 */
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using System;

namespace Pharmacy.Presentation.Module.Patient.ViewModels.AB
{
    public class PatientSyncDisDemographicViewModelAB : PatientSyncDisDemographicViewModel
    {
        #region Constructor
        public PatientSyncDisDemographicViewModelAB(Func<IDisDataHandler> disDataHandler) :
            base(disDataHandler)
        {
        }
        #endregion

        #region Property

        /// <summary>
        /// An auto-property with no initializer. It gets its value from RefreshPatientSyncData or
        /// from an outside setter.
        /// </summary>
        public override string HeaderText { get; set; }

        /// <summary>
        /// Always false, so this variant never offers the local display-mode choice.
        /// </summary>
        public override Boolean DisplayModeVisibilityLocal
        {
            get { return false; }
        }
        #endregion

        #region Method

        public override void RefreshPatientSyncData(PatientDataContract patient, DisProfileDataContract disProfile, DifferenceDisplayMode? displayMode,
            bool? isVisible, bool? showAll, bool? secondaryPhnInformation = default(Boolean?))
        {
            // The base refresh runs first, so the header chosen below is the value left after the
            // call.
            base.RefreshPatientSyncData(patient, disProfile, displayMode, isVisible, showAll, secondaryPhnInformation);
            // A null or false secondaryPhnInformation falls to the standard header.
            if (secondaryPhnInformation.HasValue && secondaryPhnInformation.Value)
            {
                // DISProfile is assigned before SecondaryPhn is read from it for the format
                // string.
                DISProfile = disProfile;
                HeaderText = string.Format(Resources.PatientSyncDisDemographicViewModel.HeaderTextSecondaryPhn, DISProfile.SecondaryPhn);
            }
            else
            {
                HeaderText = Resources.PatientSyncDisDemographicViewModel.HeaderText;
            }
        }

        /// <summary>
        /// Throws instead of answering whether this view model can handle the request.
        /// </summary>
        protected override Boolean IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new Infrastructure.Common.Exception.RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new Infrastructure.Common.Exception.RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        #endregion
    }
}
