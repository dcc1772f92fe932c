using Infrastructure.WPF.ViewModelService;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Validation;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Helpers;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    /// <summary>
    /// Insurance coverage editor, tied back to the coverage grid that opened it.
    /// </summary>
    public interface IPatientDetailCoverageEditorViewModel : IContainerViewModel
    {
        /// <summary>
        /// Initialise l'editeur d'assurance
        /// </summary>
        /// <param name="isNewOne"> Si c'est un nouvelle entrée</param>
        /// <param name="insuranceWithCards"> Les assurances et ses cartes en cours</param>
        /// <param name="patientCards"> la couverture du patient</param>
        void SetCurrentCoverage(bool isNewOne, ObservableConcurrentCollection<InsuranceDataContract> insuranceWithCards, PatientCardDataContract patientCards);

        /// <summary>
        /// Recharge l'editeur avec les informations des Autorisations Preapprouvés
        /// </summary>
        void LoadCoverageEditorData();

        #region Child

        /// <summary>
        /// The coverage grid that receives the edited card.
        /// </summary>
        IPatientDetailCoverageViewModel PatientDetailCoverageViewModel { get; set; }

        #endregion Child
    }
}
