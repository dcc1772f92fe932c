/*
 * Specializes the notes DIS sync view model. Its header switches between a secondary-PHN form,
 * filled with the DIS profile's SecondaryPhn, and the standard notes header. HeaderText is backed
 * by _headerText and lazily falls back to the standard notes header, so reading it before any
 * refresh gives that header. The request-navigation overrides throw
 * RequestNavigateDeprecatedException.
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
    public class PatientSyncDisNotesViewModelAB : PatientSyncDisNotesViewModel
    {
        /// <summary>
        /// Backing field for HeaderText. Null means no header has been set or cached yet.
        /// </summary>
        private String _headerText;

        public PatientSyncDisNotesViewModelAB(Func<IDisDataHandler> disDataHandler) :
            base(disDataHandler)
        {
        }

        public override void RefreshPatientSyncData(PatientDataContract patient, DisProfileDataContract disProfile, DifferenceDisplayMode? displayMode,
            bool? isVisible, bool? showAll, bool? secondaryPhnInformation = default(Boolean?))
        {
            // The base refresh runs first, so the header assigned afterwards is the one that
            // remains.
            base.RefreshPatientSyncData(patient, disProfile, displayMode, isVisible, showAll, secondaryPhnInformation);
            if (secondaryPhnInformation.HasValue && secondaryPhnInformation.Value)
            {
                // The profile is stored before the format call reads its SecondaryPhn.
                DISProfile = disProfile;
                HeaderText = string.Format(Resources.PatientSyncDisNotesViewModel.HeaderTextSecondaryPhn, DISProfile.SecondaryPhn);
            }
            else
            {
                HeaderText = Resources.PatientSyncDisNotesViewModel.HeaderText;
            }
        }

        /// <summary>
        /// Both navigation overrides throw with the runtime type and the request type.
        /// </summary>
        protected override Boolean IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new Infrastructure.Common.Exception.RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new Infrastructure.Common.Exception.RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        public override String HeaderText
        {
            // For example, the first read while the field is null caches the standard header.
            // Setting null makes the next read cache it again.
            get { return _headerText ?? (_headerText = Resources.PatientSyncDisNotesViewModel.HeaderText); }
            set { _headerText = value; }
        }
    }
}
