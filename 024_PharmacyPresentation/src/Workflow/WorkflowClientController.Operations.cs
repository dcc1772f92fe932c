/*
 * Answers queries over the active workflow list and drives several user actions on it. Each entry
 * in WorkflowList pairs one master data context with a dictionary of slave contexts, and the
 * retrieval methods filter and flatten these into lazy sequences. The release and kick methods
 * collect every master or slave tied to a user, then hand only the first match to
 * _workflowClientManager. Exit runs a fixed teardown sequence, ending with the application
 * context. The Start methods build a ConsultationPatientFileParameter whose callback creates slave
 * workflows under the consultation's MasterIdentifier.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Printing;
using Pharmacy.DataContract.Transaction;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Providers;

#endregion

namespace Pharmacy.Presentation.Workflow
{
    /// <summary>
    ///   Provides operational methods for the workflow process
    /// </summary>
    public partial class WorkflowClientController : ModuleWorkflowProxyFactory, IWorkflowSlaveEventProvider, IWorkflowClientController, IWorkflowProxyBase, IWorkflowDataContextProvider, IPresentationService
    {
        #region Methods

        /// <summary>
        /// Retrieve all the slave keys from the collection of active <see cref="MasterWorkflow"/>.
        /// </summary>
        public IEnumerable<KeyIdentifier> RetrieveAllSlaveKeys(List<WorkflowType> excludedWorkflowTypes)
        {
            // A null or empty exclusion list lets every slave through; otherwise a slave passes
            // only when its WorkflowType is not in the list. For example, with excluded [A], a
            // type B slave is kept and a type A slave is dropped.
            var excludedWorkflowTypesPredicate = new Func<IWorkflowDataContext, bool>(i => excludedWorkflowTypes != null && excludedWorkflowTypes.Any()
              ? !excludedWorkflowTypes.Contains(i.WorkflowType) : true);

            // Flattens every master's Slave.Values and yields each slave's own Key. The master is
            // carried in the anonymous pair but never read.
            var slaveKeys = WorkflowList.Values.SelectMany(masterWorkflow => masterWorkflow.Slave.Values,
                (masterWorkflow, slaveWorkflow) => new { masterWorkflow, slaveWorkflow })
                .Where(a => excludedWorkflowTypesPredicate(a.slaveWorkflow))
                .Select(a => a.slaveWorkflow)
                .Select(i => i.Key);

            // A second pass over the same slaves collects the extra keys. Slaves whose
            // AdditionnalKeys is null are skipped here, but their primary Key was still taken
            // above.
            var additionnalSlaveKeys = WorkflowList.Values.SelectMany(masterWorkflow => masterWorkflow.Slave.Values,
                (masterWorkflow, slaveWorkflow) => new { masterWorkflow, slaveWorkflow })
                .Where(a => a.slaveWorkflow.AdditionnalKeys != null && excludedWorkflowTypesPredicate(a.slaveWorkflow))
                .Select(a => a.slaveWorkflow)
                .SelectMany(i => i.AdditionnalKeys.Select(k => k.Key));

            // Union drops duplicates, so a key that is both a primary and an additional key
            // appears once. Nothing runs until the caller enumerates, so the result reflects
            // WorkflowList at that moment.
            return slaveKeys.Union(additionnalSlaveKeys);
        }

        /// <summary>
        /// Retrieve All the slave Workflows from the collection of active <see cref="MasterWorkflow"/>.
        /// </summary>
        public IEnumerable<IWorkflowDataContext> RetrieveAllSlaveWorkflows(Guid masterInstanceId)
        {
            // Matches on the master's InstanceId. If no master matches, the sequence is empty; if
            // several match, their slaves are concatenated.
            return WorkflowList.Values.Where(wf => wf.Master.InstanceId == masterInstanceId).SelectMany(wf => wf.Slave.Values);
        }

        /// <summary>
        /// Retrieve All the slave Workflows from the collection of active <see cref="MasterWorkflow"/>.
        /// </summary>
        public IEnumerable<IWorkflowDataContext> RetrieveAllActiveSlaveWorkflowsForPatient(Guid patientUniqueId)
        {
            // Selects masters whose Key equals the patient id and returns their slaves, not the
            // masters.
            return WorkflowList.Values.Where(wf => wf.Master.Key == patientUniqueId).SelectMany(wf => wf.Slave.Values);
        }

        /// <summary>
        /// Retrieve All the master Workflows from the collection of active <see cref="MasterWorkflow"/>.
        /// </summary>
        public IEnumerable<IWorkflowDataContext> RetrieveAllActiveMasterWorkflows(WorkflowType workflowType)
        {
            // Returns the master contexts themselves, one for each entry whose master has the
            // given type.
            return WorkflowList.Values.Where(wf => wf.Master.WorkflowType == workflowType).Select(i => i.Master);
        }

        /// <summary>
        /// Retrieve All the master Workflows from the collection of active <see cref="MasterWorkflow"/> that match the list of Type provided
        /// </summary>
        public IEnumerable<IWorkflowDataContext> RetrieveAllActiveMasterWorkflows(List<WorkflowType> workflowTypes)
        {
            // The type list must be non-null when the result is enumerated; an empty list yields
            // nothing.
            return WorkflowList.Values.Where(wf => workflowTypes.Contains(wf.Master.WorkflowType)).Select(i => i.Master);
        }

        /// <summary>
        ///   Exits the pharmacy application; notifies the proxy of the client exit.
        /// </summary>
        public void Exit()
        {
            // Teardown begins by dropping the composite and dashboard subscriptions.
            UnsubscribeComposite();
            UnsubscribeDashboards();
            // The four disconnect-workflow handlers are attached before UserDisconnect runs, so
            // they are in place when that workflow raises its events.
            UserDisconnectWorkflowProxy.OnCreated.Event += OnMasterWorkflowCreated;
            UserDisconnectWorkflowProxy.OnComplete.Event += OnUserDisconnectWorkflowCompleted;
            UserDisconnectWorkflowProxy.OnEnded.Event += OnUserDisconnectWorkflowEnded;
            UserDisconnectWorkflowProxy.OnCancel.Event += OnUserDisconnectCancelled;
            // Skips the disconnect when the context is already in Exit or ExitApplicationConfirm.
            if (_applicationContext.State != ApplicationContextState.Exit && _applicationContext.State != ApplicationContextState.ExitApplicationConfirm)
            {
                UserDisconnect(true);
            }
            // After the exit notification, the controller uninitializes and resets the owner
            // observer. The application context exits last.
            RaiseOnExit();
            Uninitialize();
            ResetOwnerObserver();
            _applicationContext.Exit();
        }

        ///<summary>
        /// Reset the owner observer to null
        ///</summary>
        public void ResetOwnerObserver()
        {
            // Calls Exit on a freshly created workflow data context, not on any entry from
            // WorkflowList.
            CreateWorkflowDataContext().Exit();
        }

        /// <summary>
        ///   Releases the Owner Observer
        /// </summary>
        /// <param name="userUniqueId"> The id of the user to release </param>
        public void ReleaseOwnerObserver(Guid userUniqueId)
        {
            // Release the ownership
            var matchingWorkflows = WorkflowList.Values.Where(master => (master.Master is IObservableWorkflowDataContext) && ((master.Master as IObservableWorkflowDataContext).Observers == null ||
                                                              (master.Master as IObservableWorkflowDataContext).Observers.Any(obs => obs.UniqueId.Equals(userUniqueId)))).Select(master => master.Master)
                .Union(WorkflowList.Values.SelectMany(master => master.Slave.Values, (master, slave) => new { master, slave })
                    .Where(
                        a => (a.slave is IOwnershipWorkflowDataContext) && (a.slave as IOwnershipWorkflowDataContext).Owner != null && (a.slave as IOwnershipWorkflowDataContext).Owner.UniqueId.Equals(userUniqueId))
                    .Select(a => a.slave));
            
            // FirstOrDefault returns null when nothing matches, and then the manager is not
            // called. Only the first match is passed on, even when the user is tied to several
            // workflows.
            var firstMatchingWorkflow = matchingWorkflows?.FirstOrDefault();
            if (firstMatchingWorkflow != null)
            {
                // The union above covers two cases. A master matches when it is observable and
                // either has a null Observers list (matching any user) or lists this user. A slave
                // matches when it is owned by this user.
                _workflowClientManager.ReleaseOwnerObserver(firstMatchingWorkflow, userUniqueId);
            }
        }

        /// <summary>
        ///   Releases the Observer
        /// </summary>
        /// <param name="userUniqueId"> The id of the user to release </param>
        public void ReleaseObserver(Guid userUniqueId)
        {
            // Release the observer
            var matchingWorkflows = WorkflowList.Values.Where(master => (master.Master is IObservableWorkflowDataContext) && ((master.Master as IObservableWorkflowDataContext).Observers == null ||
                                                              (master.Master as IObservableWorkflowDataContext).Observers.Any(obs => obs.UniqueId.Equals(userUniqueId)))).Select(master => master.Master);
            
            // Unlike ReleaseOwnerObserver, only masters are considered here; slaves owned by the
            // user never match.
            var firstMatchingWorkflow = matchingWorkflows?.FirstOrDefault();
            if (firstMatchingWorkflow != null)
            {
                // A master with a null Observers list matches any user id, so it may be the one
                // released.
                _workflowClientManager.ReleaseObserver(firstMatchingWorkflow, userUniqueId);
            }
        }

        /// <summary>
        ///   Releases the ownership
        /// </summary>
        public void KickUser(Guid userUniqueId)
        {
            // Builds the same candidate set as ReleaseOwnerObserver: observable masters plus
            // slaves owned by the user.
            var matchingWorkflows = WorkflowList.Values.Where(master => (master.Master is IObservableWorkflowDataContext) && ((master.Master as IObservableWorkflowDataContext).Observers == null ||
                                                              (master.Master as IObservableWorkflowDataContext).Observers.Any(obs => obs.UniqueId.Equals(userUniqueId)))).Select(master => master.Master)
                .Union(WorkflowList.Values.SelectMany(master => master.Slave.Values, (master, slave) => new { master, slave })
                    .Where(a => 
                        (a.slave is IOwnershipWorkflowDataContext) && 
                        (a.slave as IOwnershipWorkflowDataContext).Owner != null && 
                        (a.slave as IOwnershipWorkflowDataContext).Owner.UniqueId.Equals(userUniqueId))
                    .Select(a => a.slave));

            var firstMatchingWorkflow = matchingWorkflows?.FirstOrDefault();
            if (firstMatchingWorkflow != null)
            {
                // As in the release methods, only the first match reaches the manager.
                _workflowClientManager.KickUser(firstMatchingWorkflow, userUniqueId);
            }
        }

        /// <summary>
        ///   Starts the <see
        ///    cref="ReprescribeAcceptedERarView" /> process.
        /// </summary>
        public void StartReprescribeAcceptedERar(StartPrescribeAcceptedERarPrescription acceptedERarPrescription)
        {
            // An empty prescription collection opens nothing, not even the consultation.
            if (acceptedERarPrescription.Count <= 0)
            {
                return;
            }

            // The consultation opens on the prescription rather than the patient file. The
            // callback then creates the prescription slaves once the master exists.
            StartConsultationPatientFile(new ConsultationPatientFileParameter(acceptedERarPrescription.Patient.UniqueId)
            {
                ShowPatientFile = false,
                ShowPrescription = true,
                SlaveWorkflowToCreateForMasterCallback = consultation =>
                {
                    // The first prescription is split off from the rest. For three prescriptions,
                    // items two and three are batch-created, then item one is created on its own.
                    // With a single prescription, the batch call is skipped.
                    var firstPrescription = acceptedERarPrescription[0];
                    var batch = acceptedERarPrescription.Skip(1).ToList();
                    if (batch.Count > 0)
                    {
                        PrescribeAcceptedERarPrescriptionWorkflowProxy.BatchCreate(consultation.MasterIdentifier, batch);
                    }
                    PrescribeAcceptedERarPrescriptionWorkflowProxy.Create(consultation.MasterIdentifier, firstPrescription);
                }
            });
        }

        /// <summary>
        /// Start the <see cref="ConsultationView"/>.
        /// </summary>
        public void StartConsultationPatientFile(Guid patientUniqueId, ConsultationPatientFileParameter patientFileParameter, List<WorkflowCreatePrescriptionOptionDataContract> createPrescriptionOptions = null)
        {
            // The callback is replaced only when options were given. Otherwise any callback
            // already set on the parameter is kept.
            if (createPrescriptionOptions != null && createPrescriptionOptions.Any())
            {
                // All the options go in one BatchCreate call against the new consultation master.
                patientFileParameter.SlaveWorkflowToCreateForMasterCallback = consultation => CreatePrescriptionWorkflowProxy.BatchCreate(consultation.MasterIdentifier, false, false, false, false, createPrescriptionOptions, PrescriptionAttribute.Null, true, true);
            }

            StartConsultationPatientFile(patientFileParameter);
        }

        /// <summary>
        /// Starts the <see cref="ConsultationPatientFileRefillView"/> process.
        /// </summary>
        public void StartRefillPrescription(Guid patientUniqueId, List<WorkflowPrescriptionContextDataContract> workflowPrescriptionContexts)
        {
            // Every prescription context is refilled in one batch under the consultation master
            // once it is created.
            StartConsultationPatientFile(new ConsultationPatientFileParameter(patientUniqueId)
            {
                SlaveWorkflowToCreateForMasterCallback = consultation => RefillPrescriptionWorkflowProxy.BatchRefill(consultation.MasterIdentifier, workflowPrescriptionContexts)
            });
        }

        /// <summary>
        /// Starts the <see cref="ConsultationPatientFileView"/> but execute update the patient from direct search.
        /// </summary>
        public void StartUpdateDirectPatient(Guid patientUniqueId, PatientAdditionalParametersDataContract patientAdditionalParameters)
        {
            // Patient selection is suppressed, and the patient update runs from the callback after
            // the master is created.
            StartConsultationPatientFile(new ConsultationPatientFileParameter(patientUniqueId, false)
            {
                NoPatientSelection = true,
                SlaveWorkflowToCreateForMasterCallback = (consultation) =>
                {
                    // The stash is retrieved under a key, then read back from the request data
                    // under the same key.
                    consultation.RetrieveStash("ConsultPatientRetrieveStash");
                    object stash;
                    consultation.TryGetRequestData("ConsultPatientRetrieveStash", out stash);
                    // The update only happens when the stash holds a working patient contract. Any
                    // other value, or nothing, leaves the consultation open with no update.
                    if (stash is WorkingWorkflowDataContract<PatientDataContract>)
                    {
                        UpdatePatientWorkflowProxy.UpdateDirectPatient(consultation.MasterIdentifier, (stash as WorkingWorkflowDataContract<PatientDataContract>).DataContract, patientAdditionalParameters);
                    }
                }
            });
        }

        /// <summary>
        ///   Starts the <see
        ///    cref="ErarView" /> process for printing electronic refill authorization
        /// </summary>
        public void StartPrintErarDetail(PrintingRefillElectronicAuthorizationParamDataContract startPrintErarDetailDataContract)
        {
            // The printing workflow runs without a consultation, and the context it returns
            // becomes the active workflow without the view being managed.
            SetActiveWorkflowWithoutManageView(PrintingWithoutConsultationWorkflowProxy.ExecutePrintingWithoutConsultation(startPrintErarDetailDataContract, false, true), true, false);
        }

        /// <summary>
        ///   Starts the empty medication administration record printout
        /// </summary>
        public void StartPrintEmptyMedicationAdministrationRecord(PrintingMedicationAdministrationRecordParamDataContract printMedicationAdministrationRecordDataContract, bool doPrint, bool doPreview)
        {
            // The caller's doPrint and doPreview flags are forwarded unchanged to the printing
            // workflow.
            SetActiveWorkflowWithoutManageView(PrintingWithoutConsultationWorkflowProxy.ExecutePrintingWithoutConsultation(printMedicationAdministrationRecordDataContract, doPrint, doPreview), true, false);
        }

        #endregion
    }
}
