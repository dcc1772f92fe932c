/*
 * Manages dashboard and composite event subscriptions, removes slave workflow contexts, pulls
 * prescription data out of workflow contexts, and answers lookups over WorkflowList. WorkflowList
 * values are MasterWorkflow entries, each with a Master context and a Slave dictionary of
 * contexts, and every lookup here scans those pairs. Prescription extraction works in two steps: a
 * request-data key is chosen from the workflow type, then that key is read from the context, with
 * the stash retrieved first when the context is not the active workflow. Subscribing attaches a
 * provider's handlers to each wrapper's Event, while the parameterless unsubscribe methods clear
 * the underscore-prefixed fields wholesale.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Infrastructure.Common.Context;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Interface;
using Infrastructure.Proxy;
using Infrastructure.Workflow.Client.Event;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Transaction.Enum;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.Composite.Interface;
using Pharmacy.Presentation.Providers;

namespace Pharmacy.Presentation.Workflow
{
    public partial class WorkflowClientController : ModuleWorkflowProxyFactory, IWorkflowSlaveEventProvider, IWorkflowClientController, IWorkflowProxyBase, IWorkflowDataContextProvider, IPresentationService
    {
        /// <summary>
        /// A null context returns at once. Only a context for which CastMasterWorkflow yields null
        /// (one not castable to a master) is removed; a master context passes through untouched.
        /// For a removed context the slave-ended notification is raised first and the delete
        /// request follows, both carrying the same master and instance ids.
        /// </summary>
        public override void TryRemove(IWorkflowDataContext workflowDataContext)
        {
            if (workflowDataContext == null)
            {
                return;
            }

            var masterWorkflow = CastMasterWorkflow(workflowDataContext);
            if (masterWorkflow == null)
            {
                // The end notification also carries the workflow type and state, which the delete
                // request below does not, so listeners learn what ended before it is deleted.
                OnSlaveWorkflowEnded(this, new WorkflowEnd
                {
                    MasterWorkflowInstanceId = workflowDataContext.MasterUniqueId,
                    WorkflowInstanceId = workflowDataContext.InstanceId,
                    Type = workflowDataContext.WorkflowType,
                    State = workflowDataContext.State
                });


                WorkflowDelete(new WorkflowDelete
                {
                    MasterWorkflowInstanceId = workflowDataContext.MasterUniqueId,
                    WorkflowInstanceId = workflowDataContext.InstanceId
                });
            }
        }

        // This function subscribe the events required for dashboard view,
        // with IWorkflowClientController being the IWorkflowSlaveEventProvider
        public void SubscribeDashboard(IDashboardEventProvider dashboardEventProvider)
        {
            // Each flag is tested on its own, so a provider gets one handler per flag set. For
            // example, MilestoneUpdate combined with WorkflowCreate attaches exactly two handlers
            // and leaves the other five events alone.
            if (dashboardEventProvider.SubscriptionType.HasFlag(SubscriptionType.MilestoneUpdate))
            {
                OnMilestoneUpdated.Event += dashboardEventProvider.OnMilestoneUpdated;
            }
            if (dashboardEventProvider.SubscriptionType.HasFlag(SubscriptionType.CollectionItemUpdate))
            {
                OnWorkflowItemCollectionUpdated.Event += dashboardEventProvider.OnWorkflowItemCollectionUpdated;
            }
            if (dashboardEventProvider.SubscriptionType.HasFlag(SubscriptionType.WorkflowCreate))
            {
                OnWorkflowCreated.Event += dashboardEventProvider.OnWorkflowCreated;
            }
            if (dashboardEventProvider.SubscriptionType.HasFlag(SubscriptionType.WorkflowDelete))
            {
                OnWorkflowDeleted.Event += dashboardEventProvider.OnWorkflowDeleted;
            }
            if (dashboardEventProvider.SubscriptionType.HasFlag(SubscriptionType.WorkflowRefresh))
            {
                OnWorkflowRefresh.Event += dashboardEventProvider.OnWorkflowRefresh;
            }
            if (dashboardEventProvider.SubscriptionType.HasFlag(SubscriptionType.WorkflowRefreshNotifications))
            {
                OnWorkflowRefreshNotifications.Event += dashboardEventProvider.OnWorkflowRefreshNotifications;
            }
            if (dashboardEventProvider.SubscriptionType.HasFlag(SubscriptionType.PrescriptionServicePersisted))
            {
                OnPrescriptionServicePersisted.Event += dashboardEventProvider.OnPrescriptionServicePersisted;
            }

            // Subscribed is set to true even when none of the seven flags matched and nothing was
            // attached.
            dashboardEventProvider.Subscribed = true;
        }
        // This function unsubscribe the events required for dashboard view

        public void UnsubscribeDashboard(IDashboardEventProvider dashboardEventProvider)
        {
            // All seven handlers are detached without consulting SubscriptionType, so this one
            // call undoes whatever combination of flags SubscribeDashboard acted on.
            dashboardEventProvider.Subscribed = false;
            OnMilestoneUpdated.Event -= dashboardEventProvider.OnMilestoneUpdated;
            OnWorkflowItemCollectionUpdated.Event -= dashboardEventProvider.OnWorkflowItemCollectionUpdated;
            OnWorkflowCreated.Event -= dashboardEventProvider.OnWorkflowCreated;
            OnWorkflowDeleted.Event -= dashboardEventProvider.OnWorkflowDeleted;
            OnWorkflowRefresh.Event -= dashboardEventProvider.OnWorkflowRefresh;
            OnWorkflowRefreshNotifications.Event -= dashboardEventProvider.OnWorkflowRefreshNotifications;
            OnPrescriptionServicePersisted.Event -= dashboardEventProvider.OnPrescriptionServicePersisted;
        }

        /// <summary>
        /// Clears the underscore-prefixed fields behind all seven dashboard events, dropping every
        /// provider's handlers in one step instead of one provider's. The providers' Subscribed
        /// flags are not reset here, unlike in UnsubscribeDashboard.
        /// </summary>
        protected virtual void UnsubscribeDashboards()
        {
            _onMilestoneUpdated.Clear();
            _onWorkflowItemCollectionUpdated.Clear();
            _onWorkflowCreated.Clear();
            _onWorkflowDeleted.Clear();
            _onWorkflowRefresh.Clear();
            _onWorkflowRefreshNotifications.Clear();
            _onPrescriptionServicePersisted.Clear();
        }

        /// <summary>
        /// Attaches the composite's refresh-state and data-context-status handlers; there is no
        /// flag check, so both are always attached.
        /// </summary>
        public void SubscribeComposite(IComposite composite)
        {
            OnWorkflowRefreshState.Event += composite.OnRefreshState;
            OnWorkflowDataContextStatusChangedHandler.Event += composite.OnDataContextStatusChanged;
        }

        public void UnsubscribeComposite(IComposite composite)
        {
            OnWorkflowRefreshState.Event -= composite.OnRefreshState;
            OnWorkflowDataContextStatusChangedHandler.Event -= composite.OnDataContextStatusChanged;
        }

        /// <summary>
        /// Clears the underscore-prefixed fields behind both composite events, removing the
        /// handlers of every composite at once.
        /// </summary>
        public void UnsubscribeComposite()
        {
            _onWorkflowRefreshState.Clear();
            _onWorkflowDataContextStatusChangedHandler.Clear();
        }

        /// <summary>
        /// Maps the workflow type to the request-data key that holds its prescription. Types not
        /// listed leave the key empty, which makes ExtractPrescriptionFromStash return null. For
        /// example, FvhcpRefillWorkflow reads the source-prescription key rather than the key
        /// RefillPrescription uses, and the three delete types share one key.
        /// </summary>
        private PrescriptionServiceDataContract ExtractPrescriptionDataContract(IWorkflowDataContext workflowDataContext)
        {
            string requestName = string.Empty;
            switch (workflowDataContext.WorkflowType)
            {
                case WorkflowType.ConsultPrescription:
                    requestName = "DisPrescriptionQueryResponse";
                    break;
                case WorkflowType.CreatePrescription:
                case WorkflowType.CreateNoneMedicationPrescriptionWorkflow:
                    requestName = "Prescription.CreatePrescription.PrescriptionServiceDataContract";
                    break;
                case WorkflowType.RefillPrescription:
                    requestName = "Prescription.RefillPrescription.PrescriptionServiceDataContract";
                    break;
                case WorkflowType.FvhcpRefillWorkflow:
                    requestName = "Prescription.RefillPrescription.SourcePrescriptionServiceDataContract";
                    break;
                case WorkflowType.UpdatePrescriptionService:
                    requestName = "Prescription.UpdatePrescriptionService.PrescriptionServiceDataContract";
                    break;
                case WorkflowType.UpdatePrescription:
                    requestName = "Prescription.UpdatePrescription.PrescriptionDataContract";
                    break;
                case WorkflowType.TransferOutPrescription:
                case WorkflowType.UpdateTransferPrescription:
                    requestName = "Prescription.TransferOutPrescription.PrescriptionServiceWithTransferDataContract";
                    break;
                case WorkflowType.DeletePrescription:
                case WorkflowType.DeletePrescriptionService:
                case WorkflowType.DeleteFVHCPPrescriptionWorkflow:
                    requestName = "PrescriptionServiceToDelete";
                    break;
                case WorkflowType.DirectPrescriptionSearch:
                    requestName = "PrescriptionDataContract";
                    break;
                case WorkflowType.CreateNote:
                    requestName = "CreateNoteRetrieveStash";
                    break;
            }
            return ExtractPrescriptionFromStash(workflowDataContext, requestName);
        }

        /// <summary>
        /// Returns null at once for an empty key. For a context other than the active workflow, the
        /// request data is read; if it is absent, the stash is retrieved and the data is read
        /// again. The active workflow's context is read once and never triggers a stash retrieval.
        /// The value found is then matched against three shapes, in order.
        /// </summary>
        private PrescriptionServiceDataContract ExtractPrescriptionFromStash(IWorkflowDataContext workflowDataContext, string requestName)
        {
            if (string.IsNullOrEmpty(requestName))
            {
                return null;
            }
            object workingObjAttribute;
            if (ActiveWorkflow == null || !ActiveWorkflow.InstanceId.Equals(workflowDataContext.InstanceId))
            {
                // The result of this first read is used only to decide whether a stash retrieval
                // is needed; the read below always replaces it.
                workflowDataContext.TryGetRequestData(requestName, out workingObjAttribute);
                if (workingObjAttribute == null)
                {
                    workflowDataContext.RetrieveStash(requestName);
                }
                workflowDataContext.TryGetRequestData(requestName, out workingObjAttribute);
            }
            else
            {
                workflowDataContext.TryGetRequestData(requestName, out workingObjAttribute);
            }

            // Tried in order: a wrapped PrescriptionServiceDataContract, a bare one, then an
            // AddNoteDataContract, which yields its PrescriptionService. Any other value, or no
            // value, gives null.
            var workingWorkflowDataContract = workingObjAttribute as WorkingWorkflowDataContract<PrescriptionServiceDataContract>;
            if (workingWorkflowDataContract != null)
            {
                return workingWorkflowDataContract.DataContract;
            }

            var serviceDataContract = workingObjAttribute as PrescriptionServiceDataContract;
            if (serviceDataContract != null)
            {
                return serviceDataContract;
            }

            var addNoteDataContract = workingObjAttribute as AddNoteDataContract;
            if (addNoteDataContract != null)
            {
                return addNoteDataContract.PrescriptionService;
            }

            return null;
        }

        /// <summary>
        /// Collects the slaves and the master of the matching master workflow, and activates each
        /// context that has an associated proxy under the current security context. Contexts
        /// without a proxy are skipped, and when no master matches nothing happens.
        /// </summary>
        public void ActivateConsultationContext(Guid uniqueId, WorkflowType workflowType)
        {
            var workflowItems = GetWorkflowItems(uniqueId, workflowType);
            foreach (var workflowDataContext in workflowItems)
            {
                var proxyBase = _workflowClientManager.GetAssociatedProxy(workflowDataContext.WorkflowType, workflowDataContext);
                if (proxyBase != null)
                {
                    proxyBase.ActivateContext(SecurityContext.Current, workflowDataContext);
                }
            }
        }

        /// <summary>
        /// Mirrors ActivateConsultationContext over the same contexts, deactivating each one
        /// through its proxy; no security context is passed here.
        /// </summary>
        public void DeactivateConsultationContext(Guid uniqueId, WorkflowType workflowType)
        {
            var workflowItems = GetWorkflowItems(uniqueId, workflowType);
            foreach (var workflowDataContext in workflowItems)
            {
                var proxyBase = _workflowClientManager.GetAssociatedProxy(workflowDataContext.WorkflowType, workflowDataContext);
                if (proxyBase != null)
                {
                    proxyBase.DeactivateContext(workflowDataContext);
                }
            }
        }

        /// <summary>
        /// Masters are matched on both workflow type and Key. With more than one match,
        /// GetRelevantWorkflow picks one; with exactly one, SingleOrDefault returns it; with none,
        /// it returns null and an empty list is returned. The master is appended after its slaves,
        /// so it is handled last.
        /// </summary>
        private IEnumerable<IWorkflowDataContext> GetWorkflowItems(Guid uniqueId, WorkflowType workflowType)
        {
            var collection = new List<IWorkflowDataContext>();
            var masterWfs = WorkflowList.Values.Where(wf => wf.Master.WorkflowType == workflowType && wf.Master.Key == uniqueId).ToList();
            var masterWf = masterWfs.Count > 1 ? GetRelevantWorkflow(masterWfs) : masterWfs.SingleOrDefault();
            if (masterWf != null)
            {
                collection = masterWf.Slave.Values.ToList();
                collection.Add(masterWf.Master);
            }
            return collection;
        }

        /// <summary>
        /// Sorts by Master.State ascending and takes the first, so the lowest state value wins. For
        /// example, with two masters whose states have values 3 and 1, the one with 1 is returned.
        /// OrderBy is stable, so on a tie the earlier entry in WorkflowList order is kept.
        /// </summary>
        private MasterWorkflow GetRelevantWorkflow(List<MasterWorkflow> masterWfs)
        {
            return masterWfs.OrderBy(wf => wf.Master.State).First();
        }

        /// <summary>
        /// True when IsUpdatePatientFileExist finds an UpdatePatient slave under the given master.
        /// </summary>
        public bool IsUpdatePatientWorkflowExists(Guid masterWorkflowUniqueId)
        {
            return IsUpdatePatientFileExist(masterWorkflowUniqueId) != null;
        }

        /// <summary>
        /// Flattens every master/slave pair and returns the first slave of type UpdatePatient whose
        /// master's InstanceId equals the given id, or null. The match is on InstanceId, not on the
        /// Key used by GetWorkflowItems.
        /// </summary>
        public IWorkflowDataContext IsUpdatePatientFileExist(Guid masterWorkflowUniqueId)
        {
            return WorkflowList.Values.SelectMany(master => master.Slave.Values, (master, slave) => new { master, slave })
                .Where(a => a.master.Master.InstanceId.Equals(masterWorkflowUniqueId) && a.slave.WorkflowType.Equals(WorkflowType.UpdatePatient))
                .Select(a => a.slave)
                .FirstOrDefault();
        }

        /// <summary>
        /// Same master/slave scan as IsUpdatePatientFileExist, returning the first
        /// CreateCarePlanNote slave under the master with the given InstanceId, or null.
        /// </summary>
        public IWorkflowDataContext IsCreateCarePlanExist(Guid masterWorkflowUniqueId)
        {
            return WorkflowList.Values.SelectMany(master => master.Slave.Values, (master, slave) => new { master, slave })
                .Where(a => a.master.Master.InstanceId.Equals(masterWorkflowUniqueId) && a.slave.WorkflowType.Equals(WorkflowType.CreateCarePlanNote))
                .Select(a => a.slave)
                .FirstOrDefault();
        }

        /// <summary>
        /// Same scan, returning the first BatchRefill slave under the master with the given
        /// InstanceId, or null.
        /// </summary>
        private IWorkflowDataContext IsBatchRefillExist(Guid masterWorkflowUniqueId)
        {
            return WorkflowList.Values.SelectMany(master => master.Slave.Values, (master, slave) => new { master, slave })
                .Where(a => a.master.Master.InstanceId.Equals(masterWorkflowUniqueId) && a.slave.WorkflowType.Equals(WorkflowType.BatchRefill))
                .Select(a => a.slave)
                .FirstOrDefault();
        }

        /// <summary>
        /// Same scan, returning the first GroupBatchTransaction slave under the master with the
        /// given InstanceId, or null.
        /// </summary>
        private IWorkflowDataContext IsBatchTransactionExist(Guid masterWorkflowUniqueId)
        {
            return WorkflowList.Values.SelectMany(master => master.Slave.Values, (master, slave) => new { master, slave })
                .Where(a => a.master.Master.InstanceId.Equals(masterWorkflowUniqueId) && a.slave.WorkflowType.Equals(WorkflowType.GroupBatchTransaction))
                .Select(a => a.slave)
                .FirstOrDefault();
        }

        /// <summary>
        /// Looks only at master contexts of type ConsultTransactionGroup, never at slaves. It
        /// returns true as soon as one master's SubWorkflowTypeParam data has both the requested
        /// sub-workflow type and the requested transaction category.
        /// </summary>
        public bool IsConsultTransactionGroupExistInWorkflowList(WorkflowType subWorkflowType, TransactionCategory transactionCategory)
        {
            var transactionGroupMasters = WorkflowList.Values.Where(
                master => master.Master.WorkflowType.Equals(WorkflowType.ConsultTransactionGroup))
                .Select(master => master.Master);
            if (transactionGroupMasters != null)
            {
                foreach (var transactionGroupMaster in transactionGroupMasters)
                {
                    object subWorkflowTypeAttribute;
                    // If the data is missing or is not a wrapped SubWorkflowTypeDataContract, the
                    // cast below gives null and this master is skipped.
                    transactionGroupMaster.TryGetRequestData("SubWorkflowTypeParam", out subWorkflowTypeAttribute);
                    var workingSubWorkflowType = subWorkflowTypeAttribute as WorkingWorkflowDataContract<SubWorkflowTypeDataContract>;
                    if (workingSubWorkflowType != null)
                    {
                        var dataContract = workingSubWorkflowType.DataContract;
                        // Both fields must match. For example, the right sub-workflow type with a
                        // different transaction category does not count.
                        if (dataContract != null && dataContract.SubWorkflowType == subWorkflowType
                            && dataContract.TransactionCategory == transactionCategory)
                        {
                            return true;
                        }
                    }

                }
            }

            return false;
        }

        /// <summary>
        /// True when some master with the given InstanceId has a slave of type Printing; this is
        /// the same scan as the lookups above, reduced to a bool.
        /// </summary>
        public bool IsPrintingExistInWorkflowList(Guid masterWorkflowUniqueId)
        {
            return WorkflowList.Values.SelectMany(master => master.Slave.Values, (master, slave) => new { master, slave })
                .Where(a => a.master.Master.InstanceId.Equals(masterWorkflowUniqueId) && a.slave.WorkflowType.Equals(WorkflowType.Printing))
                .Select(a => a.slave)
                .FirstOrDefault() != null;
        }
    }
}
