/*
 * Asks a patient's workflow to refresh chosen parts of its stash. UpdateStashPartial finds the
 * workflow in the full workflow list, read through a service proxy or from a Redis-backed list
 * cache, and when a Patient-type item with that id exists it submits a
 * ConsultPatientUpdateStashPartial request carrying one flag per stash part. Each proxy resolves
 * IWorkflowService inside a CurrentContext for the current tenant and user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Interface;
using Infrastructure.Server.Interface;
using Infrastructure.Workflow.Interfaces;
using Unity;
using Unity.Resolution;
using Pharmacy.DataContract.Workflow;
using Infrastructure.Common;
using Infrastructure.Server.Context;
using Infrastructure.Server.InputContextParameters;

namespace Infrastructure.Workflow.Helper
{
    public static class PharmacyBusinessWorkflowServiceHelper 
    {
        public static void UpdateTaskItemStash(Guid patientUniqueId)
        {
            // Refreshes only the task items.
            UpdateStashPartial(patientUniqueId, true, false, false, false);
        }

        public static void UpdateStashPartial(Guid patientUniqueId, bool updateTaskItems, bool updatePharmacyLinkProfiles, bool updatePatientPreAuthorizedRefills, bool updateConsents)
        {
            // Passing true includes workflows that are not visible; a match needs both the id and
            // the Patient type.
            var patientInstanceData = GetList(true).FirstOrDefault(i => 
                i.InstanceId == patientUniqueId
                && i.Type == WorkflowType.Patient);

            // With no matching workflow nothing is sent and no error is raised.
            if (patientInstanceData != null)
            {
                ConsultPatientUpdateStashPartial(patientInstanceData.InstanceId, updateTaskItems, updatePharmacyLinkProfiles, updatePatientPreAuthorizedRefills, updateConsents);
            }
        }

        private static List<WorkflowItem> GetList(bool includeNotVisibleWorkflow)
        {
            // Without Redis the list comes as JSON from the workflow service at the endpoint held
            // by IWorkflowServerCache.
            if (!WorkflowServiceHelper.IsUsingRedisCache())
            {
                var serverCache = GlobalContainer.Unity.Resolve<IWorkflowServerCache>();
                var service = WorkflowServiceHelper.CreateProxy(GlobalContext.CurrentUserContext, serverCache.ServerEndpoint, () =>
                {
                    // The context is disposed as soon as the service has been resolved.
                    using (new CurrentContext(GlobalContext.CurrentTenant, GlobalContext.CurrentUserContext))
                    {
                        return GlobalContainer.Unity.Resolve<IWorkflowService>();
                    }
                }, true);
                return DataContractJsonSerializerHelper.Deserialize<List<WorkflowItem>>(service.GetList((Request<bool>)includeNotVisibleWorkflow).DataContract.Data);
            }
            if (WorkflowServiceHelper.IsUsingRedisCache())
            {
                // The cache is resolved on each call with the current tenant supplied through a
                // dependency override.
                return GlobalContainer.Unity.Resolve<IWorkflowListCache>(new DependencyOverride<Tenant>(GlobalContext.CurrentTenant)).GetList(includeNotVisibleWorkflow);
            }
            return null;
        }

        private static void ConsultPatientUpdateStashPartial(Guid consultPatientWorkflowInstanceId, bool updateTaskItems, bool updatePharmacyLinkProfiles, bool updatePatientPreAuthorizedRefills, bool UpdateConsents)
        {
            var input = new WorkflowSubmitDataContract()
            {
                InstanceId = consultPatientWorkflowInstanceId,
                RequestName = "ConsultPatientUpdateStashPartial",
                Data = new ConsultPatientUpdateStashPartialDataContract()
                {
                    UpdateTaskItems = updateTaskItems,
                    UpdatePharmacyLinkProfiles = updatePharmacyLinkProfiles,
                    UpdatePatientPreAuthorizedRefills = updatePatientPreAuthorizedRefills,
                    UpdateConsents = UpdateConsents,
                }
            };
            // This proxy is created from the request itself rather than from a server endpoint.
            var service = WorkflowServiceHelper.CreateProxy(GlobalContext.CurrentUserContext, input, () =>
            {
                using (new CurrentContext(GlobalContext.CurrentTenant, GlobalContext.CurrentUserContext))
                {
                    return GlobalContainer.Unity.Resolve<IWorkflowService>();
                }
            });
            // The whole submit contract, InstanceId and RequestName included, is serialized to
            // JSON as the payload.
            service.SetData((Request<WorkflowJsonDataContract>)(new WorkflowJsonDataContract(input)
            {
                Data = DataContractJsonSerializerHelper.Serialize(input)
            }));
        }
    }
}
