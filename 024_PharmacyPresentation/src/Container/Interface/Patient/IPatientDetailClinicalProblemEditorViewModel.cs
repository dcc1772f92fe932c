/*
 * Contract for the clinical-problem editor. It receives a single problem through
 * RefreshClinicalProblems, or an array through SetCurrentClinicalProblems together with newOne and
 * listOfIvalidString.
 */
using Infrastructure.WPF.ViewModelService;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Validation;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    public interface IPatientDetailClinicalProblemEditorViewModel: IContainerViewModel
    {
        /// <summary>
        /// RefreshClinicalProblems
        /// </summary>
        /// <param name="clinicalProblemsDataContract"></param>
        void                                    RefreshClinicalProblems             (ClinicalProblemsDataContract clinicalProblemsDataContract);
        /// <summary>
        /// SetCurrentClinicalProblems
        /// </summary>
        /// <param name="bindings"></param>
        /// <param name="newOne"></param>
        void                                    SetCurrentClinicalProblems          (ClinicalProblemsDataContract[] bindings, bool newOne, string[] listOfIvalidString);
        /// <summary>
        /// Settable link to the clinical-problems grid, the same type that the grid's rows point
        /// back to, so the editor and the rows can be wired to one grid.
        /// </summary>
        IPatientClinicalInformationGridViewModel PatientClinicalInformationGridViewModel { get; set; }
    }
}
