/*
 * Contract for one care-provider grid row, typed on PatientCareProviderDataContract. On top of the
 * base row members it exposes read-only PrimaryPhysician and HealthProfessionalUniqueId, and it
 * declares no member of its own for loading row data.
 */
using Infrastructure.WPF.ViewModelService;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Validation;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.ViewModelService.Persistence;
using System;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    public interface IPatientDetailCareProviderGridViewItemModel: IGridViewItemModel<PatientCareProviderDataContract>

    {
        Boolean                 PrimaryPhysician            { get; }
        Guid                    HealthProfessionalUniqueId  { get; }
    }
}
