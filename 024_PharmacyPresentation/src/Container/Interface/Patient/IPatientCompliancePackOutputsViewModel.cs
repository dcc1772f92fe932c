/*
 * Contract for the compliance-pack outputs container. It persists the whole array of output
 * summaries and receives that array together with a tabVisible flag, so data and tab visibility
 * are set in a single call.
 */
using Infrastructure.WPF.ViewModelService;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Validation;
using Pharmacy.DataContract.CompliancePack;
using Pharmacy.Presentation.ViewModelService.Persistence;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    public interface IPatientCompliancePackOutputsViewModel: IContainerViewModel, IPersistenceService<CompliancePackOutputSummaryDataContract[]>
    {
        void            SetCurrentCompliancePackOutputSummary     (CompliancePackOutputSummaryDataContract[] compliancePackOutputSummaryDataContract, bool tabVisible);
    }
}
