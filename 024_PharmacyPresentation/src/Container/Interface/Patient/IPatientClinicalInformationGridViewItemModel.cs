/*
 * Contract for one row of the clinical-problems grid, typed on ClinicalProblemsDataContract
 * through IGridViewItemModel. A row exposes read-only LastUpdate and Username, receives its data
 * through SetCurrentClinicalProblems, and keeps a link to the
 * IPatientClinicalInformationGridViewModel that owns it.
 */
using Infrastructure.WPF.ViewModelService;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Validation;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Persistence;
using System;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    public interface IPatientClinicalInformationGridViewItemModel: IGridViewItemModel<ClinicalProblemsDataContract>

    {
        DateTime?                                           LastUpdate                                  { get; }
        string                                              Username                                    { get; }
        void                                                SetCurrentClinicalProblems                  (ClinicalProblemsDataContract clinicalProblemsDataContract);
        /// <summary>
        /// Settable, so the owning grid can be attached after the row is built; the
        /// clinical-problem editor interface exposes a property of the same grid type.
        /// </summary>
        IPatientClinicalInformationGridViewModel            PatientClinicalInformationGridViewModel     { get; set; }
    }
}
