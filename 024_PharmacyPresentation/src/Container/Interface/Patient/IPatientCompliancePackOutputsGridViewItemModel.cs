/*
 * Contract for one row of the compliance-pack outputs grid, typed on
 * CompliancePackOutputSummaryDataContract. The row receives its data through
 * SetCurrentCompliancePackOutputSummary and exposes its OutputUniqueId as a non-nullable Guid.
 */
using Infrastructure.WPF.ViewModelService;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Validation;
using Pharmacy.DataContract.CompliancePack;
using Pharmacy.Presentation.ViewModelService.Persistence;
using System;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    public interface IPatientCompliancePackOutputsGridViewItemModel: IGridViewItemModel<CompliancePackOutputSummaryDataContract>

    {
        Guid            OutputUniqueId                  { get; }
        void            SetCurrentCompliancePackOutputSummary     (CompliancePackOutputSummaryDataContract compliancePackOutputSummaryDataContract);
    }
}
