/*
 * Declares the lab test list view model. RefreshView reloads the list and can preselect a lab test
 * by unique id, which defaults to null.
 */
using System;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Module.Patient.CompositeViewModels;

namespace Pharmacy.Presentation.Module.Patient.Interface
{
    public interface IPatientLabTestListViewModel : IContainerViewModel
    {
        PatientLabTestCompositeViewModel ParentCompositeViewModel { get; set; }
        void RefreshView(Guid? selectedLabTestUniqueId = null);
        bool IncludeDeleted { get; }
    }
}
