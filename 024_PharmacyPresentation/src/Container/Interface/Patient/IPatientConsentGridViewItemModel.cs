/*
 * Contract for one row of the patient consent grid, typed on PatientConsentDataContract, with
 * SetCurrentPatientConsent as the member that loads a consent into the row.
 */
using Infrastructure.WPF.ViewModelService;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Validation;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.ViewModelService.Persistence;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    public interface IPatientConsentGridViewItemModel: IGridViewItemModel<PatientConsentDataContract>

    {
        void                SetCurrentPatientConsent        (PatientConsentDataContract patientConsentDataContract);
    }
}
