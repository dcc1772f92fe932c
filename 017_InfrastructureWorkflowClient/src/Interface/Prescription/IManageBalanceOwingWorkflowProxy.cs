/*
 * Runs the balance-owing workflow: ExecuteManageBalanceOwing returns an IWorkflowDataContext, the
 * same type that the save and cancel methods accept.
 */
using System;

namespace Infrastructure.Workflow.Client.Interface.Prescription
{
    public interface IManageBalanceOwingWorkflowProxy : IWorkflowEntityProxyBase
    {
        /// <summary>
        /// The prescription is identified by three GUIDs and an Rx number; the callback is
        /// optional.
        /// </summary>
        IWorkflowDataContext ExecuteManageBalanceOwing(Guid patientUniqueId, Guid prescriptionIdentifier, Guid prescriptionServiceUniqueId,
            long prescriptionRxNumber, bool autoCompleteMode, Action<IWorkflowDataContext> callback = null);

        void SaveManageBalanceOwing(IWorkflowDataContext workflowDataContext);

        void CancelManageBalanceOwing(IWorkflowDataContext workflowDataContext);
    }
}
