using Infrastructure.DataContract.CDM;
using Infrastructure.WPF.ViewModelService;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Validation;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.ViewModelService.Persistence;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    /// <summary>
    /// Coverage tab; it persists the patient's cards as one array and is hosted in the composite.
    /// </summary>
    public interface IPatientDetailCoverageViewModel : IContainerViewModel, IGridViewModel<PatientCardDataContract>, IPersistenceService<PatientCardDataContract[]>, IPatientDetailCompositeChildViewModel
    {
        /// <summary>
        /// Charge une nouvelle couvertures garde sauvegarde pour les autres menue
        /// </summary>
        /// <param name="patientCardDataContracts"></param>
        void SetCurrentPatientCards(PatientCardDataContract[] patientCardDataContracts);

        /// <summary>
        /// Ouvre le menue d'ajouter une nouvelle couverture
        /// </summary>
        void AddCoverage();

        /// <summary>
        /// GetCurrentPatient (Read Only)
        /// </summary>
        PatientDataContract GetCurrentPatient();

        /// <summary>
        /// Récupere la carte du patient avec ses informations de carte
        /// </summary>
        /// <param name="patientCardDataContract"></param>
        /// <returns></returns>
        CardDataContract GetInsuranceCardFromPatient(PatientCardDataContract patientCardDataContract);

        /// <summary>
        /// Récupere l'assurance du patient
        /// </summary>
        /// <param name="patientCardDataContract"></param>
        /// <returns></returns>
        InsuranceDataContract GetInsuranceFromPatient(PatientCardDataContract patientCardDataContract);

        /// <summary>
        /// Déterminie si la carte possede au moins une id et un code d'adidrals
        /// </summary>
        /// <param name="patientCardDataContract"></param>
        /// <returns></returns>
        bool IsRamqCard(PatientCardDataContract patientCardDataContract);

        /// <summary>
        /// Déterminie si la carte possede au moins une id et un code d'adidrals
        /// </summary>
        /// <param name="cardDataContract"></param>
        /// <returns></returns>
        bool IsRamqCard(CardDataContract cardDataContract);

        /// <summary>
        /// Recherche une carte du patient
        /// </summary>
        /// <param name="patientCardDataContract"></param>
        /// <returns></returns>
        List<PatientCardDataContract> SearchPatientCard(PatientCardDataContract patientCardDataContract);

        /// <summary>
        /// Force la mise à jour du header
        /// </summary>
        void RefreshPatientHeader();
    }
}
