using Infrastructure.DataContract;
using Infrastructure.WPF.ViewModelService;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Validation;
using Pharmacy.DataContract.DIS;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    /// <summary>
    /// History of the clinical problems held in the patient's current DIS profile.
    /// </summary>
    public interface IPatientClinicalProblemsHistoryViewModel : IHistoryViewModel
    {
        /// <summary>
        /// On récupère les allergies contenues dans le profil courant du patient dans le DIS.
        /// </summary>
        /// <param name="disClinicalProblemsDataContract">Allergies dans DIS</param>
        /// <param name="isError">A-t-il y une erreur de validation provenant du DIS</param>
        /// <param name="resultIssues">Message de validation du DIS</param>
        void                                                SetCurrentDisClinicalProblems           (List<DisClinicalProblemsDataContract> disClinicalProblemsDataContract, bool isError, string resultIssues);
        /// <summary>
        /// Returns the list last set through SetCurrentDisClinicalProblems.
        /// </summary>
        List<DisClinicalProblemsDataContract>               GetCurrentDisClinicalProblems           ();
        /// <summary>
        /// Empties the DIS history, for example before another patient is loaded.
        /// </summary>
        void                                                Clear                                   ();
    }
}
