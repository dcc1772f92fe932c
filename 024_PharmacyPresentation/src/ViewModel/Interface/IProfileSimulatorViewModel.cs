namespace Pharmacy.Presentation.ViewModel.Interface
{
    #region using
    using Pharmacy.Presentation.Container.Interface; 
    #endregion

    /// <summary>
    /// The interface for the view model processing the profile simulation.
    /// </summary>
    public interface IProfileSimulatorViewModel
    {
        #region Methods
        /// <summary>
        /// Saves the data of the clinical problem.
        /// </summary>
        /// <param name="profileSimulatorClinicalProblemViewModels">The profile simulator clinical problem view models.</param>
        void DoSaveClinicalProblem(IProfileSimulatorClinicalProblemViewModel[] profileSimulatorClinicalProblemViewModels);

        /// <summary>
        /// Cancels the saving of the clinical problem data.
        /// </summary>
        void DoCancelClinicalProblem();

        /// <summary>
        /// Saves the data of the medical condition.
        /// </summary>
        /// <param name="profileSimulatorMedicalConditionViewModels">The profile simulator medical condition view models.</param>
        void DoSaveMedicalCondition(IProfileSimulatorMedicalConditionViewModel[] profileSimulatorMedicalConditionViewModels);

        /// <summary>
        /// Cancels the saving of the medical condition data.
        /// </summary>
        void DoCancelMedicalCondition();
        #endregion
    }
}
