/*
 * Runs a workflow under a master workflow. Attaching a master first checks that this workflow's
 * master key equals the master's Key, and a successful check also loads the context parameters
 * through SetWorkflowContextParameter. The master's instance id and type are then recorded in a
 * WorkflowInfo object that is registered as a workflow application extension. Context parameters
 * are initialized once, then server-side values are named from the definitions, filled by a
 * subclass hook, validated and applied with SetParameter.
 */
using System;
using System.Activities;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Infrastructure.Common.Node;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Interface;
using Infrastructure.Workflow.Implementation.Interfaces.Patient;
using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow
{
    [SuppressMessage("Microsoft.Naming", "CA1725:ParametersShouldMatchOverriddenMethodParameters", MessageId = "1#", Justification = "Parameter name is more significant"), SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes")]
    public abstract class SlaveWorkflowBase : WorkflowBase, ISlaveWorkflow
    {
        /// <summary>
        /// Stays null until SetMasterWorkflow is given a non-null master that passes validation,
        /// and is reset to null when validation fails.
        /// </summary>
        private IMasterWorkflow _masterWorkflow;

        protected SlaveWorkflowBase(ApplicationNodeParameters nodeParameters, Func<IApplicationLogger> applicationLogger, Func<IWorkflowProgressService> workflowProgressServiceFactory, IWorkflowDefinition workflowDefinition, string activityResource, string keyName = null) :
            base(nodeParameters, applicationLogger, workflowProgressServiceFactory, workflowDefinition, activityResource, keyName)
        {
        }

        protected SlaveWorkflowBase(ApplicationNodeParameters nodeParameters, Func<IApplicationLogger> applicationLogger, Func<IWorkflowProgressService> workflowProgressServiceFactory, IWorkflowDefinition workflowDefinition, Activity activity, string keyName=null)
        : base(nodeParameters, applicationLogger, workflowProgressServiceFactory, workflowDefinition, activity, keyName)
        {
        }

        public IMasterWorkflow MasterWorkflow { get { return _masterWorkflow; } }

        protected bool IsMasterValid()
        {
            // Only a master of type IConsultPatientWorkflow is checked, and only when both ids are
            // non-empty; any other master, or an empty id on either side, counts as valid.
            if (_masterWorkflow is IConsultPatientWorkflow &&
                GetMasterWorkflowInstanceId() != Guid.Empty &&
                GetMasterKey() != Guid.Empty &&
                !GetMasterKey().Equals(GetMasterWorkflowInstanceId()))
            {
                LogToDiagnostic(new Exception(string.Format(
                                                  "{0}: Patient Consultation Master Key {1} does not match prescription Patient UniqueId {2} ",
                                                  GetType(), GetMasterWorkflowInstanceId(), GetMasterKey())),
                                                  ErrorCode.WorkflowPatientConsultationMasterKeyMismatch);
                return false;
            }
            return true;
        }

        public virtual string LogInformations { get; }

        public virtual bool SetMasterWorkflow(IMasterWorkflow masterWorkflow, IWorkflowContextParameter workflowContextParameter)
        {
            // A null argument falls back to the context this workflow already holds.
            IWorkflowContextParameter temp = workflowContextParameter ?? ContextParameter;
            // A null master skips validation and detaches: the field becomes null and true is
            // returned.
            if (masterWorkflow != null && !ValidateWorkflowHierarchy(masterWorkflow, temp))
            {
                _masterWorkflow = null;
                LogToDiagnostic(new Exception(string.Format(
                                                  "{0} Workflow is not slave of this master. MasterKey: {1} SlaveMasterKey: {2} Information: {3}"
                                                  , WorkflowType
                                                  , masterWorkflow.Key, GetMasterKey(), LogInformations)),
                                ErrorCode.WorkflowSlaveIsNotSlaveOfThisMaster);
                return false;
            }

            _masterWorkflow = masterWorkflow;
            if (_masterWorkflow != null)
            {
                // On first attachment WorkflowInfo is built from this instance's id and priority.
                // It is added to the extensions only if WfApplication already exists; otherwise it
                // waits for InitializeExtension.
                if (WorkflowInfo == null)
                {
                    WorkflowInfo = new WorkflowInfo { UniqueId = InstanceId, MasterWorkflowInstanceId = _masterWorkflow.InstanceId, Priority = Priority, MasterWorkflowType = _masterWorkflow.WorkflowType };
                    if (WfApplication != null)
                    {
                        WfApplication.Extensions.Add(WorkflowInfo);
                    }
                }
                else
                {
                    // Updated in place rather than replaced, so an instance already added to the
                    // extensions sees the new master.
                    WorkflowInfo.MasterWorkflowInstanceId = _masterWorkflow.InstanceId;
                    WorkflowInfo.MasterWorkflowType = _masterWorkflow.WorkflowType;
                }
            }

            return true;
        }

        /// <summary>
        /// Dereferences WfApplication, so it must be set when this runs; with no master nothing is
        /// added.
        /// </summary>
        protected sealed override void InitializeExtension()
        {
            if (MasterWorkflow != null)
            {
                WfApplication.Extensions.Add(WorkflowInfo);
            }
        }

        /// <summary>
        /// Subclasses fill each parameter's Value. The default false makes
        /// SetWorkflowContextParameter stop before validating or applying anything.
        /// </summary>
        protected virtual bool GetServerParameters(IWorkflowContextParameter workflowContextParameter, WorkflowParameter[] parameters)
        {
            return false;
        }

        protected bool MergeParameters(IWorkflowContextParameter workflowContextParameter, ReadOnlyCollection<ParameterDefinition> serverParameterDefinitions, out WorkflowParameter[] serverWorkflowParameters)
        {
            serverWorkflowParameters = new WorkflowParameter[0];
            // No definitions means nothing to fetch: true with an empty array, so zero parameters
            // are validated and applied.
            if (serverParameterDefinitions == null || serverParameterDefinitions.Count == 0)
            {
                return true;
            }
            // One parameter per definition carrying only its Name. For example, definitions A and
            // B give [A, B] with unset values for GetServerParameters to fill.
            serverWorkflowParameters = serverParameterDefinitions.Select(sp => new WorkflowParameter { Name = sp.Name }).ToArray();
            return GetServerParameters(workflowContextParameter, serverWorkflowParameters);
        }

        public virtual void SetWorkflowContextParameter(IWorkflowContextParameter workflowContextParameter)
        {
            // Null or empty input leaves both the context and the parameters untouched.
            if(workflowContextParameter == null || !workflowContextParameter.Any())
            {
                return;
            }

            // The context is created lazily for this WorkflowType and initialized only once. Later
            // calls keep the first values but still fetch and apply server parameters again.
            ContextParameter = ContextParameter ?? new WorkflowContextParameter(WorkflowType);
            if (ContextParameter != null && !ContextParameter.Initialized)
            {
                ContextParameter.Initialize(workflowContextParameter);
            }

            WorkflowParameter[] serverWorkflowParameters;
            ReadOnlyCollection<ParameterDefinition> serverParameterDefinitions = GetServerParameterDefinitions();

            if (!MergeParameters(workflowContextParameter, serverParameterDefinitions, out serverWorkflowParameters))
            {
                return;
            }

            // Validation of the whole merged set happens before any SetParameter call.
            ValidateParameters(serverWorkflowParameters, serverParameterDefinitions, false);

            foreach (WorkflowParameter parameter in serverWorkflowParameters)
            {
                SetParameter(parameter.Name, parameter.Value);
            }
        }

        public IWorkflowContextParameter WorkflowContextParameter { get { return ContextParameter; } }

        /// <summary>
        /// Throws if no master is attached; IsMasterValid reaches this only after its type check
        /// has confirmed a master.
        /// </summary>
        protected override Guid GetMasterWorkflowInstanceId()
        {
            return MasterWorkflow.InstanceId;
        }

        /// <summary>
        /// Defaults to this workflow's own Key, so by default a slave accepts a master whose Key
        /// equals its own.
        /// </summary>
        protected virtual KeyIdentifier GetMasterKey()
        {
            return Key;
        }

        protected virtual bool ValidateWorkflowHierarchy(IMasterWorkflow masterWorkflow, IWorkflowContextParameter contextParameter)
        {
            // A key match also applies the context parameter before returning true;
            // SetMasterWorkflow relies on this side effect to load parameters into the slave.
            if (GetMasterKey().Equals(masterWorkflow.Key))
            {
                SetWorkflowContextParameter(contextParameter);
                return true;
            }
            return false;

        }
    }
}
