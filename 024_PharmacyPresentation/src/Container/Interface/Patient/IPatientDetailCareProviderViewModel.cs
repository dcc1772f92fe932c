/*
 * Contract for the care-provider grid container. It is both a grid over
 * PatientCareProviderDataContract rows and a persistence service for the array of them, and it
 * receives that array in one call through SetPatientDetailCareProviderData.
 */
using Infrastructure.WPF.ViewModelService;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Validation;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.ViewModelService.Persistence;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    public interface IPatientDetailCareProviderViewModel: IContainerViewModel, IGridViewModel<PatientCareProviderDataContract>, IPersistenceService<PatientCareProviderDataContract[]>
    {
        void                SetPatientDetailCareProviderData    (PatientCareProviderDataContract[] patientCareProviderDataContract);
    }
}
