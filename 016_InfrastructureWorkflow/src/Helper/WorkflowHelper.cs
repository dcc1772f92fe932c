/*
 * Static helpers for workflow code. They resolve an activity's instance id, decide whether a
 * workflow is counted, push progress updates, and act on patient workflows. The patient methods
 * switch the security context to the given user. They then fetch the workflow list from the simple
 * workflow client as JSON, and either send a JSON-serialized request to each matching patient
 * workflow or test for an Update workflow under a patient. The earlier security instance is
 * restored in a finally block, even when a call throws.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Common;
using Infrastructure.Common.Context;
using Infrastructure.Common.Interfaces;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Interface;
using Infrastructure.Proxy;
using Infrastructure.Server.Context;
using Pharmacy.DataContract.Workflow;
using Unity;

namespace Infrastructure.Workflow.Helper
{
    public static class WorkflowHelper
    {
        public static Guid GetWorkflowInstanceId(ActivityContext context)
        {
            // Default result when no DataContractBase extension is registered on the context.
            var instanceId = context.WorkflowInstanceId;
            
            // handle DataContractBase for revision else just InstanceID
            var itemActivityOptions = context.GetExtension<DataContractBase>();
            if (itemActivityOptions != null)
            {
                instanceId = itemActivityOptions.UniqueId;
            }

            return instanceId;
        }

        public static bool IsIncludedInCount(bool isVisible, WorkflowType workflowType)
        {
            // Counts only visible workflows, excluding Patient, ScheduledSystemTask and the type
            // whose numeric value is 802. For example, a visible Update workflow gives true, and
            // any invisible workflow gives false.
            return isVisible
                && (workflowType != WorkflowType.Patient)
                && (workflowType != WorkflowType.ScheduledSystemTask)
                && ((int)workflowType != 802);
        }

        /// <summary>
        /// Updates the progress
        /// </summary>
        /// <param name="workflowProgressService"></param>
        /// <param name="contextParameter"></param>
        /// <param name="newStep">the new step</param>
        public static bool UpdateWorkflowProgress(
            IWorkflowProgressService workflowProgressService,
            IWorkflowContextParameter contextParameter, 
            WorkflowStep newStep)
        {
            // LastStep is set only when the context holds a progress contract; otherwise the
            // overload below returns false.
            var progressDataContract = contextParameter.Get<WorkflowProgressDataContract>(null);
            if (progressDataContract != null)
            {
                progressDataContract.LastStep = newStep;
            }

            // A contract whose Id is 0 still yields false here, even after LastStep was set above.
            return UpdateWorkflowProgress(workflowProgressService, progressDataContract);
        }

        /// <summary>
        /// Updates the progress
        /// </summary>
        /// <param name="workflowProgressService"></param>
        /// <param name="workflowProgressContract"></param>
        public static bool UpdateWorkflowProgress(IWorkflowProgressService workflowProgressService, WorkflowProgressDataContract workflowProgressContract)
        {
            // The service is checked before the contract, so a null service throws even when there
            // is nothing to update.
            if (workflowProgressService == null)
            {
                throw new ArgumentNullException("workflowProgressService");
            }

            // A null contract, or one whose Id is 0, is never sent to the service, and the caller
            // gets false.
            if (workflowProgressContract == null ||
                workflowProgressContract.Id == 0)
            {
                return false;
            }

            // The result reflects only what the progress service reports.
            return workflowProgressService.UpdateProgress(workflowProgressContract);
        }

        /// <summary>
        /// Send request to selected Workflow(s) to update their patient stash data 
        /// </summary>
        /// <param name="userContext"></param>
        /// <param name="patientUniqueIds"></param>
        public static void PatientUpdateStashPartial(IUserContext userContext, 
            IEnumerable<Guid> patientUniqueIds,
            bool updatePortalTasks,
            bool updatePharmacyLinkProfiles,
            bool updateAutoRefillPreferences)
        {
             // Runs for each given patient id that has a Patient workflow and submits the three
             // update flags to it.
             ActionOnConsultPatientWorkflow(
                userContext, 
                patientUniqueIds, 
                (patientWorkflow, workflowService) =>
                {
                    // The whole request, including InstanceId and RequestName, is serialized into
                    // Data below, so the workflow receives both the routing fields and the flags
                    // in one JSON string.
                    var request = new WorkflowSubmitDataContract
                    {
                        InstanceId = patientWorkflow.InstanceId,
                        RequestName = "ConsultPatientUpdateStashPartial",
                        Data = new ConsultPatientUpdateStashPartialDataContract
                        {
                            UpdateTaskItems = updatePortalTasks,
                            UpdatePharmacyLinkProfiles = updatePharmacyLinkProfiles,
                            UpdateAutoRefillPreferences = updateAutoRefillPreferences
                        }
                    };
                
                    workflowService.SetData(new WorkflowJsonDataContract(request)
                    {
                        Data = DataContractJsonSerializerHelper.Serialize(request)
                    });
                });
        }

        public static void CallTorsaTroListPatientPending(IUserContext userContext, IEnumerable<Guid> patientUniqueIds)
        {
            ActionOnConsultPatientWorkflow(
                userContext, 
                patientUniqueIds, 
                (patientWorkflow, workflowService) =>
                {
                    // Same submission path as the stash update, but with an empty object as the
                    // payload.
                    var request = new WorkflowSubmitDataContract
                    {
                        InstanceId = patientWorkflow.InstanceId,
                        RequestName = "ConsultPatientCallTorsaTroListPatientPendingRequest",
                        Data = new object()
                    };

                    workflowService.SetData(new WorkflowJsonDataContract(request)
                    {
                        Data = DataContractJsonSerializerHelper.Serialize(request)
                    });
                });
        }

        private static void ActionOnConsultPatientWorkflow(IUserContext userContext, 
            IEnumerable<Guid> patientUniqueIds, Action<WorkflowItem, IWorkflowServiceSimpleClient> callbackAction)
        {
            // A null or empty id list returns before the security context is touched or the
            // service is resolved. The sequence is enumerated here and again in the loop below.
            if (patientUniqueIds == null ||
                patientUniqueIds.Count() == 0)
            {
                return;
            }
            
            // Saved so the finally block can put it back after the calls run as the given user.
            var currentSecurityInstance = SecurityContext.Current;

            try
            {
                // With a null userContext, the calls run under whatever security instance is
                // already current.
                if (userContext != null)
                {
                    SecurityContext.AssignSecurityInstance(
                        new SecurityContextInstance(
                            new Tenant(userContext),
                            userContext));
                }
                    
                // The client is resolved from the Unity container on every call.
                var workflowService = GlobalContainer.Unity.Resolve<IWorkflowServiceSimpleClient>();
                var result = workflowService.GetList(true);

                // A null result or empty Data means no workflows to act on, and the method ends
                // without calling back.
                if (result != null && !string.IsNullOrEmpty(result.Data))
                {
                    var workflowItems = DataContractJsonSerializerHelper
                        .Deserialize<List<WorkflowItem>>(result.Data);

                    if (workflowItems != null && workflowItems.Any())
                    {
                        foreach (var patientUniqueId in patientUniqueIds)
                        {
                            // A patient workflow is found by matching its InstanceId to the
                            // patient id. Ids without one are skipped silently, and a duplicate id
                            // runs the callback twice.
                            var patientWorkflow = workflowItems.FirstOrDefault(i =>
                                i.Type == WorkflowType.Patient &&
                                i.InstanceId == patientUniqueId);

                            if (patientWorkflow != null)
                            {
                                callbackAction(patientWorkflow, workflowService);
                            }
                        }
                    }
                }
            }
            finally
            {
                // Restores only when a swap happened, so a null userContext leaves the context
                // untouched.
                if (userContext != null)
                {
                    SecurityContext.AssignSecurityInstance(currentSecurityInstance);
                }
            }
        }

        /// <summary>
        /// Reports whether the workflow list holds an Update workflow whose MasterInstanceId is the
        /// given patient id, using the same temporary security switch as above.
        /// </summary>
        public static bool UpdatePatientWorkflowExists(IUserContext userContext, Guid patientUniqueId)
        {
            var currentSecurityInstance = SecurityContext.Current;

            try
            {
                if (userContext != null)
                {
                    SecurityContext.AssignSecurityInstance(
                        new SecurityContextInstance(
                            new Tenant(userContext),
                            userContext));
                }
                    
                var workflowService = GlobalContainer.Unity.Resolve<IWorkflowServiceSimpleClient>();
                var result = workflowService.GetList(true);

                if (result != null && !string.IsNullOrEmpty(result.Data))
                {
                    var workflowItems = DataContractJsonSerializerHelper.Deserialize<List<WorkflowItem>>(result.Data);

                    if (workflowItems != null)
                    {
                        // Returning from inside try still runs the finally block, so the security
                        // instance is restored first.
                        return workflowItems.Any(wf =>
                            wf.MasterInstanceId == patientUniqueId &&
                            wf.Type == WorkflowType.Update);
                    }
                }
            }
            finally
            {
                if (userContext != null)
                {
                    SecurityContext.AssignSecurityInstance(currentSecurityInstance);
                }
            }

            // Reached when the list is missing, empty or fails to deserialize into a list.
            return false;
        }
    }
}
