/*
 * Contract for one coverage row, typed on PatientCardDataContract. A row receives its card through
 * SetCurrentPatientCard and its priority as an int, and holds a settable link to the coverage
 * container, which the coverage editor also references.
 */
using Infrastructure.WPF.ViewModelService;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Validation;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.ViewModelService.Persistence;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    public interface IPatientDetailCoverageGridViewItemModel : IGridViewItemModel<PatientCardDataContract>
    {
        /// <summary>
        /// Takes no arguments, so it can only load from data the row already holds.
        /// </summary>
        void PatientCoverageGridItemLoad();

        /// <summary>
        /// SetCoverageGridItemPriority
        /// </summary>
        /// <param name="insurancePriority"></param>
        void SetCoverageGridItemPriority(int insurancePriority);

        /// <summary>
        /// SetCurrentPatientCard
        /// </summary>
        /// <param name="patientCardDataContract"></param>
        void SetCurrentPatientCard(PatientCardDataContract patientCardDataContract);

        /// <summary>
        /// Settable, so the owning coverage container can be attached after the row is created.
        /// </summary>
        IPatientDetailCoverageViewModel PatientDetailCoverageViewModel { get; set; }
    }
}
