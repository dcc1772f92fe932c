/*
 * Declares a view model that shows a list of similar patients and is given an action to call with
 * a SimilarPatientResponseDataContract.
 */
using System;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.Module.Patient.Interface
{
    public interface ISimilarPatientViewModel : IContainerViewModel
    {
        void SetSimilarPatientData(PatientDataContract[] patients, Action<SimilarPatientResponseDataContract> actionToApply);
    }
}
