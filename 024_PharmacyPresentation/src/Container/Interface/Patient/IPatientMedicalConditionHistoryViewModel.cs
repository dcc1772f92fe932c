using System;
using System.Collections.Generic;
using System.ServiceModel;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    /// <summary>
    /// A ViewModel responsible in interacting with PatientMedicalConditionHistoryView
    /// </summary>
    public interface IPatientMedicalConditionHistoryViewModel : IHistoryViewModel
    {
        /// <summary>
        /// Refreshes all controls, based on the passed context
        /// </summary>
        /// <param name="disMedicalConditionDataContract">A list of <see cref="DisMedicalConditionDataContract"/> that specifies the DisMedicalCondition object.</param>
        /// <param name="isError">A value of <see cref="Boolean"/> indicating if the displayed information is linked to error</param>
        /// <param name="resultIssues">Representing the result issues to be displayed</param>
        void SetCurrentDisMedicalCondition(List<DisMedicalConditionDataContract> disMedicalConditionDataContract, Boolean isError, String resultIssues);

        /// <summary>
        /// Clear the medical condition history grid
        /// </summary>
        void Clear();

        /// <summary>
        /// List of Dis Medical Conditions of the selected patient
        /// </summary>
        List<DisMedicalConditionDataContract> GetDisMedicalConditions();
    }
}
