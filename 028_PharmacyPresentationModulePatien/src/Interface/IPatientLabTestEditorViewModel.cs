/*
 * Declares the lab test editor view model, which raises the parameterless ValidateError event and
 * keeps a settable flag for failed validation.
 */
using System;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Module.Patient.CompositeViewModels;

namespace Pharmacy.Presentation.Module.Patient.Interface
{
    public interface IPatientLabTestEditorViewModel : IContainerViewModel
    {
        event Action ValidateError;
        bool HaveValidationError { get; set; }
        PatientLabTestCompositeViewModel ParentCompositeViewModel { get; set; }
    }
}
