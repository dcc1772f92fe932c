/*
 * Declares the work order list view model. RefreshView takes a work order to select that may be
 * null, the selecting parameters, and a patient id that may be null.
 */
using System;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Module.Patient.CompositeViewModels;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Module.Patient.Interface
{
    public interface IPatientWorkOrderListViewModel : IContainerViewModel
    {
        PatientWorkOrderCompositeViewModel ParentCompositeViewModel { get; set; }
        void RefreshView(Guid? selectedWorkOrderUniqueId, WorkOrderSelectingParameters selectingParameters, Guid? patientUniqueId);
    }
}
