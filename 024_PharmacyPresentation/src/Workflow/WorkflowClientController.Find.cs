/*
 * Keeps the registry of running workflows, where `WorkflowList` maps a master workflow's instance
 * id to an entry holding that master and its slave contexts. Patient-file creation resets the
 * active patient and group, opens a patient view, and drives that view model's workflow proxy. The
 * lookups search the registry by instance id, by key, or by master id plus slave workflow type,
 * and milestone updates are pushed to masters only. `GetOrAdd` fills the registry, so a master
 * must be registered before any of its slaves can be added.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;

using Infrastructure.DataContract;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Enums;
using Infrastructure.Workflow.Client.Event;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Patient;

using Pharmacy.DataContract;
using Pharmacy.DataContract.Message;
using Pharmacy.DataContract.Message.Patient;
using Pharmacy.DataContract.Message.Workflow;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Providers;
using Pharmacy.Presentation.ViewportManager;


namespace Pharmacy.Presentation.Workflow
{
    public partial class WorkflowClientController : ModuleWorkflowProxyFactory, IWorkflowClientController, IPresentationService
    {
        #region Service creation

        /// <summary>
        /// Starts creating a patient file: clears the active patient and group, opens a new patient
        /// view, then picks a creation path from the parameter's contract and source.
        /// </summary>
        public void StartCreationPatientFile( CreationPatientFileParameter patientFileParameter)
        {
            ResetActivePatient();
            ResetActiveGroup();

            // One fresh id links the shown view, its view properties and its view model, so the
            // proxy used below belongs to the view just opened.
            var viewInstanceId = Guid.NewGuid();
            ShowView(ViewportViews.PatientRead, null, viewInstanceId);

            // Get the view model of Create patient in order to get the workflow proxy, which will be bound to the view Model

            var viewProperties = PharmacyServiceProvider.GetInstance().ViewProvider.GetViewProperties(ViewportViews.PatientRead, new ViewParameterCollection(), viewInstanceId);
            // The view model must implement `IPatientDetailCompositeViewModel`, or this cast
            // throws `InvalidCastException`.
            var viewModel = (IPatientDetailCompositeViewModel) PharmacyServiceProvider.GetInstance().ViewModelProvider.GetViewModel(viewProperties, viewInstanceId);
            var wfProxy = viewModel.CreatePatientWorkflowProxy;

            // Branch order matters: a contract with no source creates from that contract without a
            // callback, and no source at all creates an empty patient with a callback. A source
            // either copies a patient or builds one from an appointment or portal registration.
            // Any other source type matches no branch, so the view stays open and no proxy call is
            // made.
            if (patientFileParameter.PatientCompositeDataContract != null && patientFileParameter.CreatePatientSource == null)
            {
                wfProxy.Create(patientFileParameter.PatientCompositeDataContract, null, viewInstanceId);
            }
            else if (patientFileParameter.CreatePatientSource == null)
            {
                // Only this path passes a callback, so only here does the new workflow become the
                // active one through `CreatePatientCallBack`.
                wfProxy.Create(null, CreatePatientCallBack, viewInstanceId);
            }
            else if (patientFileParameter.CreatePatientSource.SourceType == CreatePatientSourceType.CopyPatient)
            {
                wfProxy.CopyPatient(patientFileParameter.CreatePatientSource.SourceUniqueId, viewInstanceId);
            }
            else if (patientFileParameter.CreatePatientSource.SourceType == CreatePatientSourceType.Appointment || patientFileParameter.CreatePatientSource.SourceType == CreatePatientSourceType.PatientPortalRegistration)
            {
                wfProxy.CreatePatientFromSource(patientFileParameter.CreatePatientSource.SourceType, patientFileParameter.CreatePatientSource.SourceUniqueId, viewInstanceId, patientFileParameter.CreatePatientSource.PatientLinkGuid, patientFileParameter.PatientCompositeDataContract);
            }
        }

        /// <summary>
        /// Called by the proxy once the workflow context exists, making it the active workflow.
        /// </summary>
        private void CreatePatientCallBack(IWorkflowDataContext workflowDataContext)
        {
            SetActiveWorkflow(workflowDataContext, false);
        }

        #endregion


        #region Find

        /// <summary>
        /// Searches masters before slaves. `Union` yields its first sequence first and
        /// `FirstOrDefault` stops at the first hit, so slaves are scanned only when no master
        /// matches. Returns null when no instance id equals the identifier converted to a `Guid`.
        /// </summary>
        public override IWorkflowDataContext FindWorkflow(KeyIdentifier identifier)
        {
            return WorkflowList.Values
                .Where(master => master.Master.InstanceId.Equals((Guid)identifier))
                .Select(master => master.Master)
                .Union(from master in WorkflowList.Values
                    from slave in master.Slave.Values
                    where slave.InstanceId.Equals((Guid)identifier)
                    select slave).FirstOrDefault();
        }

        /// <summary>
        /// Returns null for a null context, for a type other than `ConsultPatientGroup`, or for the
        /// notification's own workflow. Otherwise it returns that group's `GroupBatchRefill` slave,
        /// if one exists.
        /// </summary>
        private IWorkflowDataContext GetGroupBatchRefillWorkflowDataContext(IWorkflowDataContext workflowDataContext,
            Guid notificationWorkflowInstanceId)
        {
            if (workflowDataContext == null)
            {
                return null;
            }
            if (workflowDataContext.WorkflowType != WorkflowType.ConsultPatientGroup)
            {
                return null;
            }
            //If this is the one we are looking for then we skip it.
            if (workflowDataContext.InstanceId == notificationWorkflowInstanceId)
            {
                return null;
            }

            return GetGroupBatchRefillWorkflowDataContext(workflowDataContext.InstanceId);
        }
        /// <summary>
        /// Same filtering as the refill overload, but for a `ConsultTransactionGroup` master and
        /// its `GroupBatchTransaction` slave.
        /// </summary>
        private IWorkflowDataContext GetGroupBatchTransactionWorkflowDataContext(IWorkflowDataContext workflowDataContext,
            Guid notificationWorkflowInstanceId)
        {
            if (workflowDataContext == null)
            {
                return null;
            }
            if (workflowDataContext.WorkflowType != WorkflowType.ConsultTransactionGroup)
            {
                return null;
            }
            //If this is the one we are looking for then we skip it.
            if (workflowDataContext.InstanceId == notificationWorkflowInstanceId)
            {
                return null;
            }
            return GetGroupBatchTransactionWorkflowDataContext(workflowDataContext.InstanceId);
        }

        /// <summary>
        /// Flattens every master/slave pair and keeps the first slave of type `GroupBatchRefill`
        /// whose master has the given instance id. This is a linear scan of all slaves rather than
        /// a keyed lookup, and it returns null when the master is absent or has no such slave.
        /// </summary>
        private IWorkflowDataContext GetGroupBatchRefillWorkflowDataContext(Guid consultPatientGroupInstanceId)
        {
            return WorkflowList.Values
                .SelectMany(master => master.Slave.Values, (master, slave) => new
                {
                    master,
                    slave
                })
                .Where(a => a.master.Master.InstanceId.Equals(consultPatientGroupInstanceId)
                            && a.slave.WorkflowType == WorkflowType.GroupBatchRefill)
                .Select(a => a.slave).FirstOrDefault();
        }

        /// <summary>
        /// Same scan as the refill lookup, matching a `GroupBatchTransaction` slave.
        /// </summary>
        private IWorkflowDataContext GetGroupBatchTransactionWorkflowDataContext(Guid consultTransactionGroupInstanceId)
        {
            return WorkflowList.Values
                .SelectMany(master => master.Slave.Values, (master, slave) => new
                {
                    master,
                    slave
                })
                .Where(a => a.master.Master.InstanceId.Equals(consultTransactionGroupInstanceId)
                            && a.slave.WorkflowType == WorkflowType.GroupBatchTransaction)
                .Select(a => a.slave).FirstOrDefault();
        }

        /// <summary>
        /// Same scan, matching a `BatchPrinting` slave.
        /// </summary>
        private IWorkflowDataContext GetGroupBatchPrintingWorkflowDataContext(Guid consultPatientGroupInstanceId)
        {
            return WorkflowList.Values
                .SelectMany(master => master.Slave.Values, (master, slave) => new
                {
                    master,
                    slave
                })
                .Where(a => a.master.Master.InstanceId.Equals(consultPatientGroupInstanceId)
                            && a.slave.WorkflowType == WorkflowType.BatchPrinting)
                .Select(a => a.slave).FirstOrDefault();
        }
        /// <summary>
        /// Same scan, matching a `BatchSendToDispenser` slave.
        /// </summary>
        private IWorkflowDataContext GetGroupBatchSendToDispenserWorkflowDataContext(Guid consultPatientGroupInstanceId)
        {
            return WorkflowList.Values
                .SelectMany(master => master.Slave.Values, (master, slave) => new
                {
                    master,
                    slave
                })
                .Where(a => a.master.Master.InstanceId.Equals(consultPatientGroupInstanceId)
                            && a.slave.WorkflowType == WorkflowType.BatchSendToDispenser)
                .Select(a => a.slave).FirstOrDefault();
        }

        /// <summary>
        /// Same scan, matching a `BatchSendNotification` slave.
        /// </summary>
        private IWorkflowDataContext GetGroupBatchSendNotificationWorkflowDataContext(Guid consultPatientGroupInstanceId)
        {
            return WorkflowList.Values
                .SelectMany(master => master.Slave.Values, (master, slave) => new
                {
                    master,
                    slave
                })
                .Where(a => a.master.Master.InstanceId.Equals(consultPatientGroupInstanceId)
                            && a.slave.WorkflowType == WorkflowType.BatchSendNotification)
                .Select(a => a.slave).FirstOrDefault();
        }

        /// <summary>
        /// Counts a group batch as started when its master has a refill, printing,
        /// send-to-dispenser or send-notification slave. The checks short-circuit in that order,
        /// and a `GroupBatchTransaction` slave alone does not count.
        /// </summary>
        public bool IsGroupBatchWorkflowStarted(Guid consultPatientGroupInstanceId)
        {
            return GetGroupBatchRefillWorkflowDataContext(consultPatientGroupInstanceId) != null
                   || GetGroupBatchPrintingWorkflowDataContext(consultPatientGroupInstanceId) != null
                   || GetGroupBatchSendToDispenserWorkflowDataContext(consultPatientGroupInstanceId) != null
                   || GetGroupBatchSendNotificationWorkflowDataContext(consultPatientGroupInstanceId) != null;
        }

        public void UpdateMilestone(MilestoneUpdateArgument milestoneUpdateArgument)
        {
            // A missing argument or missing update is ignored rather than raising an error.
            if (milestoneUpdateArgument == null || milestoneUpdateArgument.MilestoneUpdate == null)
            {
                return;
            }
            // Only masters are matched, so an update whose instance id belongs to a slave finds
            // nothing.
            var masterWorkflowDataContext = WorkflowList.Values
                .Where(master => master.Master.InstanceId == milestoneUpdateArgument.MilestoneUpdate.InstanceId)
                .Select(master => master.Master)
                .FirstOrDefault();

            // When no master matches, the update is silently dropped.
            masterWorkflowDataContext?.RefreshMilestone(milestoneUpdateArgument.MilestoneUpdate.Milestone);
        }

        /// <summary>
        /// Matching is decided by the key's `IsExistingInstance` together with each context's
        /// additional keys and the optional new keys, which are passed through unchanged even when
        /// null. Masters are checked first, skipping entries without a master, then slaves; the
        /// first match wins.
        /// </summary>
        public IWorkflowDataContext FindWorkflowByKey(KeyIdentifier identifier, List<AdditionnalKeyIdentifier> newAdditionnalKeys = null)
        {
            return WorkflowList.Values
                .Where(master => master.Master != null
                                 && master.Master.Key.IsExistingInstance(master.Master.AdditionnalKeys, identifier, newAdditionnalKeys))
                .Select(master => master.Master)
                .Union(from master in WorkflowList.Values
                    from slave in master.Slave.Values
                    where slave.Key.IsExistingInstance(slave.AdditionnalKeys, identifier, newAdditionnalKeys)
                    select slave).FirstOrDefault();
        }

        #region Pharmacy open Adjudication errors but there is already a send to Dispenser
        public IWorkflowDataContext GetSendToDispenserWorkflow()
        {
            // Only masters are checked: the first with a key and type `SendToDispenser` is
            // returned, or null when there is none.
            return WorkflowList.Values
                .Where(master => master.Master?.Key != null && master.Master.Key != null
                                 && master.Master.WorkflowType.Equals(WorkflowType.SendToDispenser))
                .Select(master => master.Master)
                .FirstOrDefault();
        }
        #endregion
        #endregion

        /// <summary>
        /// Registers a context and returns the instance actually stored, which can differ from the
        /// argument. A null argument returns null without raising any event.
        /// </summary>
        public override IWorkflowDataContext GetOrAdd(IWorkflowDataContext workflowDataContext)
        {
            if (workflowDataContext == null)
            {
                return null;
            }
            IMasterWorkflowDataContext masterWorkflowDataContext;
            if ((masterWorkflowDataContext = CastMasterWorkflow(workflowDataContext)) != null)
            {
                // Keyed by the master's instance id. If that id is already registered, the
                // existing master is kept and returned, and the argument is discarded.
                workflowDataContext = WorkflowList.GetOrAdd(workflowDataContext.InstanceId, i => new MasterWorkflow(this, masterWorkflowDataContext)).Master;
            }
            else if (WorkflowList.ContainsKey(workflowDataContext.MasterUniqueId))
            {
                // A slave is added under its master's entry, and the returned context replaces the
                // argument.
                workflowDataContext = WorkflowList[workflowDataContext.MasterUniqueId].AddOrUpdateSlave(workflowDataContext);
            }
            else
            {
                // A slave whose master is not yet registered is rejected, with the master id and
                // workflow type in the message.
                throw new KeyNotFoundException(string.Format("MasterWFUniqueId: {0}  WF Type: {1}", workflowDataContext.MasterUniqueId, workflowDataContext.WorkflowType));
            }
            // Raised on every successful call, including when an already-registered master was
            // returned.
            RaiseNewWorkflowInCollection(workflowDataContext);
            return workflowDataContext;
        }

    }
}
