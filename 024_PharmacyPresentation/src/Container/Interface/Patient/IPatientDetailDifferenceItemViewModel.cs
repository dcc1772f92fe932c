using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF.ViewModelService;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Validation;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    /// <summary>
    /// One row of the DIS demographic comparison; the user picks the local or the remote value.
    /// </summary>
    public interface IPatientDetailDifferenceItemViewModel : IContainerViewModel
    {

        /// <summary>
        /// Informations à afficher
        /// </summary>
        PatientCompare InformationToDisplay { get; set; }
        /// <summary>
        /// Sélection de l'utilisateur de la donnée locale ou distante
        /// </summary>
        CompareSelectionChoice Selection  { get; set; }

        /// <summary>
        /// Display strings for the two sides of the comparison.
        /// </summary>
        string LocalValue { get; }
        string RemoteValue { get; }
        /// <summary>
        /// The checked flags should agree with Selection, with one side chosen at a time.
        /// </summary>
        bool LocalChecked { get; set; }
        bool RemoteChecked { get; set; }
        /// <summary>
        /// Affiche les informations de dispensation
        /// </summary>
        /// <param name="compareData">Donnees remote</param>
        void SetPatientDetailDifferenceItemData(PatientCompare compareData);

        #region Child

        /// <summary>
        /// The synchronisation screen that owns this row.
        /// </summary>
        IPatientSyncDisDemographicViewModel PatientSyncDisDemographicViewModel { get; set; }

        #endregion Child
    }
}
