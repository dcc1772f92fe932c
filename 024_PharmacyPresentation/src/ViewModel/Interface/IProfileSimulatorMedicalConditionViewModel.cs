namespace Pharmacy.Presentation.ViewModel.Interface
{
    #region using
    using Pharmacy.Presentation.ViewModelService.Persistence;
    using Pharmacy.Presentation.Container.Interface;
    using Pharmacy.DataContract.Patient; 
    #endregion

    /// <summary>
    /// The interface for the view model capable of processing the medical conditions of the profile simulation.
    /// </summary>
    public interface IProfileSimulatorMedicalConditionViewModel : IContainerViewModel, IPersistenceService<MedicalConditionDataContract>
    {
        /// <summary>
        /// Sets the data of the medical condition.
        /// </summary>
        /// <param name="medicalConditionDataContract">The medical condition data contract.</param>
        void SetCurrentMedicalCondition(MedicalConditionDataContract medicalConditionDataContract);
    }
}
