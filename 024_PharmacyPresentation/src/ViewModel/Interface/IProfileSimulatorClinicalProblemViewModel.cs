namespace Pharmacy.Presentation.ViewModel.Interface
{
    #region using
    using Pharmacy.Presentation.ViewModelService.Persistence;
    using Pharmacy.Presentation.Container.Interface;
    using Pharmacy.DataContract.Patient; 
    #endregion

    /// <summary>
    /// The interface for the view model capable of processing the clinical problems of the profile simulation.
    /// </summary>
    public interface IProfileSimulatorClinicalProblemViewModel : IContainerViewModel, IPersistenceService<ClinicalProblemsDataContract>
    {
        /// <summary>
        /// Sets the data of the clinical problem.
        /// </summary>
        /// <param name="clinicalProblem">The clinical problem.</param>
        void SetProfileSimulatorClinicalProblemData(ClinicalProblemsDataContract clinicalProblem);
    }
}
