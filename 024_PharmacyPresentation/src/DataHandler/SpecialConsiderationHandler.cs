/*
 * Holds back one special-consideration request until the handler's workflow instance id is set and
 * equals the id the request came with, then passes it to the supplied action. A new unmatched
 * request overwrites the pending one. Setting WorkflowInstanceId replays the pending request
 * against the new id.
 */
using Pharmacy.DataContract.Workflow;
using System;

namespace Pharmacy.Presentation.DataHandler
{
    public class SpecialConsiderationHandler
    {
        private AddSpecialConsiderationRequestDataContract _addSpecialConsiderationRequestCache;
        private Guid? _addSpecialConsiderationWorkflowUniqueIdCache;
        private readonly Action<AddSpecialConsiderationRequestDataContract> _addSpecialConsiderationAction;
        private Guid? _workflowInstanceId;

        public SpecialConsiderationHandler(Action<AddSpecialConsiderationRequestDataContract> action)
        {
            _addSpecialConsiderationAction = action;
        }
        public Guid? WorkflowInstanceId
        {
            set
            {
                _workflowInstanceId = value;
                // For example, a request sent with id G before any id is known is stored, and
                // setting the id to G here invokes the action and clears the buffer.
                AddSpecialConsideration(_addSpecialConsiderationRequestCache, 
                    _addSpecialConsiderationWorkflowUniqueIdCache);
            }
        }

        public void AddSpecialConsideration(
            AddSpecialConsiderationRequestDataContract addSpecialConsiderationRequest,
            Guid? workflowInstanceId)
        {
            // A null request never invokes the action, and it clears any pending request in the
            // else branch.
            if (addSpecialConsiderationRequest != null && _workflowInstanceId.HasValue && _workflowInstanceId == workflowInstanceId)
            {
                _addSpecialConsiderationAction?.Invoke(addSpecialConsiderationRequest);
                _addSpecialConsiderationWorkflowUniqueIdCache = default;
                _addSpecialConsiderationRequestCache = null;
            }
            else
            {
                // Only one request is buffered, so an earlier pending request is lost.
                _addSpecialConsiderationRequestCache = addSpecialConsiderationRequest;
                _addSpecialConsiderationWorkflowUniqueIdCache = workflowInstanceId;
            }
        }
    }
}
