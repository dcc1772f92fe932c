/*
 * Declares one row of the lab test result grid over a LabResultDataContract. Each row exposes the
 * test id, the date taken, and a primary and a secondary value, each with its own unit.
 */
using System;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.LabTest;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Module.Patient.CompositeViewModels;
using Pharmacy.Presentation.Module.Patient.ViewModels;

namespace Pharmacy.Presentation.Module.Patient.Interface
{
    public interface IPatientLabTestResultGridItemViewModel : IGridViewItemModel<LabResultDataContract>
    {
        Guid LabTestUniqueId { get; }
        DateTime TakenDate { get; }
        LabTestUnit PrimaryValueUnit { get; }
        LabTestUnit SecondaryValueUnit { get; }
        /// <summary>
        /// Both values are nullable decimals, so a row may carry neither, one or both measurements.
        /// </summary>
        decimal? PrimaryValue { get; }
        decimal? SecondaryValue { get; }
        PatientLabTestCompositeViewModel ParentCompositeViewModel { get; set; }
        void ValidatePatientUpdateWorkflow();
    }
}
