/*
 * Specializes the base DIS clinical-information sync view model. It hides the medical-condition
 * section and uses the alternate clinical-problems header resource. It leaves MedDevice entries
 * out of the local clinical problems before comparing, and always passes true as the last
 * comparison flag. After the base refresh, it sets the header text and puts the DIS profile's
 * SecondaryPhn into it when secondary-PHN information is requested. Both request-navigation hooks
 * throw RequestNavigateDeprecatedException.
 */
using Infrastructure.Common.Compare;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pharmacy.Presentation.Module.Patient.ViewModels.AB
{
    public class PatientSyncDisClinicalInformationViewModelAB : PatientSyncDisClinicalInformationViewModel
    {
        public PatientSyncDisClinicalInformationViewModelAB(Func<IDisDataHandler> disDataHandler, Func<ICdmDataHandler> cdmDataHandler) :
            base(disDataHandler, cdmDataHandler)
        {
        }

        /// <summary>
        /// Always false, whatever the patient data.
        /// </summary>
        public override bool MedicalConditionVisibility
        {
            get { return false; }
        }

        public override string ClinicalProblemsSectionHeader
        {
            get { return Resources.PatientSyncDisClinicalInformationViewModel.ClinicalProblemsSectionHeader_Text_Alberta; }
        }

        protected override List<CompareDifference<ClinicalProblemsDataContract>> CompareClinicalProblems(List<ClinicalProblemsDataContract> localClinicalProblems,
            List<ClinicalProblemsDataContract> disClinicalProblems)
        {
            // The third argument is true when DisplayAllInformation is set or DisplayMode is
            // DisplayOnly. What each flag means is up to DisCompareUtil.
            return DisCompareUtil.CompareClinicalProblems(localClinicalProblems, disClinicalProblems,
                DisplayAllInformation || DisplayMode == DifferenceDisplayMode.DisplayOnly, true);
        }

        protected override List<ClinicalProblemsDataContract> BuildLocalClinicalProblems()
        {
            var lstClinicalProblems = new List<ClinicalProblemsDataContract>();
            // A null ClinicalInformation or null collection gives an empty list, not null, so the
            // comparison always receives a list for the local side.
            if (CurrentPatient.ClinicalInformation != null && CurrentPatient.ClinicalInformation.ClinicalProblemCollection != null)
            {
                // MedDevice entries are left out here, so they never enter the comparison from the
                // local side.
                lstClinicalProblems.AddRange(CurrentPatient.ClinicalInformation.ClinicalProblemCollection.Where(cp => cp.Type != Infrastructure.DataContract.CDM.Enum.ClinicalProblemsType.MedDevice));
            }
            return lstClinicalProblems;
        }

        public override void RefreshPatientSyncData(PatientDataContract patient, DisProfileDataContract disProfile, DifferenceDisplayMode? displayMode,
            bool? isVisible, bool? showAll, bool? secondaryPhnInformation = default(bool?))
        {
            // The base refresh runs first, so the HeaderText assigned below replaces any value it
            // set.
            base.RefreshPatientSyncData(patient, disProfile, displayMode, isVisible, showAll, secondaryPhnInformation);
            // A null or false secondaryPhnInformation selects the plain header.
            if (secondaryPhnInformation.HasValue && secondaryPhnInformation.Value)
            {
                // The profile is stored before the format call so that SecondaryPhn is read from
                // the profile passed in.
                DISProfile = disProfile;
                HeaderText = string.Format(Resources.PatientSyncDisClinicalInformationViewModel.HeaderTextSecondaryPhn, DISProfile.SecondaryPhn);
            }
            else
            {
                HeaderText = Resources.PatientSyncDisClinicalInformationViewModel.HeaderText;
            }
        }

        /// <summary>
        /// Both navigation overrides throw, passing the runtime type and the request type into the
        /// exception.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new Infrastructure.Common.Exception.RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new Infrastructure.Common.Exception.RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }
    }
}
