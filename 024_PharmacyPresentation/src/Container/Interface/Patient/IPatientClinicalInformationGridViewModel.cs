/*
 * Contract for the clinical-problems grid inside the clinical-information view. It persists an
 * array of ClinicalProblemsDataContract, receives detailed clinical information and a DIS profile
 * from outside, and offers add, save and cancel entry points. Its rows
 * (IPatientClinicalInformationGridViewItemModel) and the clinical-problem editor each expose a
 * property of this type, so both can reach these members through it.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.WPF.ViewModelService;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Validation;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.ViewModelService.Persistence;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    /// <summary>
    /// IPersistenceService is closed over an array, so the grid persists its whole set of problems
    /// as one value instead of one row at a time.
    /// </summary>
    public interface IPatientClinicalInformationGridViewModel: IContainerViewModel, IPatientClinicalInformationChildViewModel, IPersistenceService<ClinicalProblemsDataContract[]>
    {
        /// <summary>
        /// Informations détaillées au sujet d'un problème de santé clinique
        /// </summary>
        /// <param name="clinicalInformationDataContract"></param>
        void                                            SetCurrentClinicalInformation               (ClinicalInformationDataContract clinicalInformationDataContract);

        /// <summary>
        /// RefreshDisProfile
        /// </summary>
        /// <param name="disProfileDataContract"></param>
        void                                            RefreshDisProfile                           (DisProfileDataContract disProfileDataContract);

        /// <summary>
        /// En mode dispensation, on a donc la possibilité de synchroniser les allergies locales et distantes DIS
        /// </summary>
        /// <param name="clinicalProblemDifferences"></param>
        void                                            RefreshSynchronizeDisPatient                (List<IDifferenceItemViewModel<ClinicalInformationItemDataContract>> clinicalProblemDifferences);

        void                                            DoAddAllergy                                ();

        /// <summary>
        /// isNewOne matches the newOne flag that
        /// IPatientDetailClinicalProblemEditorViewModel.SetCurrentClinicalProblems receives with
        /// the same array type.
        /// </summary>
        void                                            DoSave                                      (ClinicalProblemsDataContract[] clinicalProblemsDataContract, bool isNewOne);

        /// <summary>
        /// DoCancel
        /// </summary>
        void                                            DoCancel                                    ();

        /// <summary>
        /// Takes a single problem, not the array, and returns its allergen type as a string for
        /// display.
        /// </summary>
        string                                          ReadAllergenTypeName                        (ClinicalProblemsDataContract clinicalProblems);

        /// <summary>
        /// The key is a DataContractBase rather than a Guid, so the caller passes a data contract
        /// to look the ingredient up by.
        /// </summary>
        IngredientDataContract                          GetIngredient                               (DataContractBase ingredientUniqueId);
        /// <summary>
        /// Get-only here, so views can read this warning state but cannot change it through this
        /// interface.
        /// </summary>
        bool                                            IsUnspecifiedPatientAllergiesWarningVisible { get; }

        /// <summary>
        /// Both refresh members take no arguments, so any data they use must already be held by the
        /// grid.
        /// </summary>
        void                                            RefreshPatientHeader                        ();
        void                                            RefreshGrid                                 ();
    }
}
