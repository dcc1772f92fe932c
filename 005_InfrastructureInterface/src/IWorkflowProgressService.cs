/*
 * Declares operations to create, update and fetch workflow progress records, with a tenant
 * override.
 */
using Infrastructure.DataContract;
using Pharmacy.DataContract.Workflow;
using System;

namespace Infrastructure.Interface
{
  public interface IWorkflowProgressService
  {
    void OverrideTenant(ITenant tenant);
    DataContractBase CreateProgress(WorkflowProgressDataContract progressDataContract);
    /// <summary>
    /// Reports success as a bool, whereas Update returns a DataContractBase.
    /// </summary>
    bool UpdateProgress(WorkflowProgressDataContract progressDataContract);
    void UpdatePrescriptionServiceUniqueId(WorkflowProgressDataContract progressDataContract);
    DataContractBase Update(WorkflowProgressDataContract wfProgressContract);
    /// <summary>
    /// Looks a record up by its Guid unique id.
    /// </summary>
    WorkflowProgressDataContract GetProgress(Guid progressUniqueId);
  }
}
