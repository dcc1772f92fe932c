/*
 * Compares the patient's local clinical problems with those held in DIS. The local list is built
 * from the current patient's clinical information with every ObservationOutOfRange entry removed.
 * DisCompareUtil then compares the two lists, and a flag derived from DisplayAllInformation and
 * DisplayMode decides how wide the result is.
 */
using Infrastructure.Common.Compare;
using Infrastructure.DataContract.CDM.Enum;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.DataContract.CDM;

namespace Pharmacy.Presentation.Module.Patient.ViewModels.NL
{
    /// <summary>
    ///     Patient clinical information from DIS.
    /// </summary>
    public class PatientSyncDisClinicalInformationViewModelNL : PatientSyncDisClinicalInformationViewModel
    {

        public PatientSyncDisClinicalInformationViewModelNL(Func<IDisDataHandler> disDataHandler, Func<ICdmDataHandler> cdmDataHandler)
            : base(disDataHandler, cdmDataHandler)
        {
        }

        #region Protected Methods
        /// <summary>
        /// Unique DIS differences are included when all information is displayed or when that
        /// display mode is selected.
        /// </summary>
        protected override List<CompareDifference<ClinicalProblemsDataContract>> CompareClinicalProblems(List<ClinicalProblemsDataContract> localClinicalProblems, List<ClinicalProblemsDataContract> disClinicalProblems)
        {
            // The flag is true when DisplayAllInformation is set or DisplayMode is DisplayOnly,
            // and false in every other mode.
            return DisCompareUtil.CompareClinicalProblems(localClinicalProblems, disClinicalProblems, DisplayAllInformation || DisplayMode == DifferenceDisplayMode.DisplayOnly);
        }

        #endregion

        /// <summary>
        /// Returns an empty list, never null, when the patient has no clinical information or no
        /// problem collection. Out-of-range observations are left out of the local list in every
        /// case.
        /// </summary>
        protected override List<ClinicalProblemsDataContract> BuildLocalClinicalProblems()
        {
            List<ClinicalProblemsDataContract> localClinicalProblems = new List<ClinicalProblemsDataContract>();
            if ((CurrentPatient.ClinicalInformation != null) && (CurrentPatient.ClinicalInformation.ClinicalProblemCollection != null))
            {
                localClinicalProblems.AddRange(CurrentPatient.ClinicalInformation.ClinicalProblemCollection.Where(cp => cp.Type != ClinicalProblemsType.ObservationOutOfRange));
            }

            return localClinicalProblems;
        }


    }
}
