/*
 * Creates PrescribeAcceptedERarPrescription workflows, one at a time or in a batch. Both paths
 * reuse the prescription-creation parameter builder from CreatePrescriptionWorkflowDefinition and
 * then append the two eRar identifiers through GetWorkflowParameter. Create skips input that is
 * null or has a blank Rx number parameter, while BatchCreate turns every list entry into a
 * workflow. Initialization registers two extra message requests before delegating to the base.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Client.Security;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Prescription;
using Infrastructure.Workflow.Client.Proxy.Prescription;

using Unity;

using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Workflow;
using Pharmacy.DataContract.Workflow.Definition.Prescription;
using WorkflowType = Infrastructure.DataContract.Workflow.WorkflowType;

namespace Pharmacy.Presentation.Module.Prescription.Proxy
{
    public class PrescribeAcceptedERarPrescriptionWorkflowProxy : CreatePrescriptionWorkflowProxy, IPrescribeAcceptedERarPrescriptionWorkflowProxy
    {
        #region CTOR

        [InjectionConstructor]
        public PrescribeAcceptedERarPrescriptionWorkflowProxy(Func<IUserContextManager> userContextManagerFactory,
            Func<IWorkflowClientProxy> clientProxyFactory,
            Func<IWorkflowSlaveEventProvider> workflowSlaveEventProviderFactory,
            Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory)
            : base(userContextManagerFactory, clientProxyFactory, workflowSlaveEventProviderFactory, workflowDataContextProviderFactory)
        {
        }

        #endregion

        #region IWorkflowProxyBase

        public override void InitializeCore()
        {
            // Registered before base.InitializeCore runs: an eRar error message and an EHR Rx
            // search failure message.
            AddMessageRequest("Prescription.WorkflowMessage.TorsaTroERarErrorRequest");
            AddMessageRequest("PrescribeAcceptedERar.EHRSearchForRxFailed");

            base.InitializeCore();
        }

        /// <summary>
        /// Ties this proxy to the PrescribeAcceptedERarPrescription workflow type with the GetValue
        /// view state.
        /// </summary>
        public override void InitializeManageWorkflow(out WorkflowType workflowType, out Infrastructure.Workflow.Client.Enum.ViewState viewState)
        {
            workflowType = WorkflowType.PrescribeAcceptedERarPrescription;
            viewState = Infrastructure.Workflow.Client.Enum.ViewState.GetValue;
        }

        #endregion

        #region Member
        /// <summary>
        /// Appends to the given list and returns that same list rather than a copy. The eRar
        /// prescription oid goes under the PrescriptionIdentifier name and the eRar oid under the
        /// other name.
        /// </summary>
        internal static List<WorkflowParameter> GetWorkflowParameter(List<WorkflowParameter> baseList, Guid eRarOid, Guid eRarPrescriptionOid)
        {
            baseList.Add(new WorkflowParameter { Name = "PrescribeAcceptedERarPrescriptionIdentifier", Value = eRarPrescriptionOid });
            baseList.Add(new WorkflowParameter { Name = "PrescribeAcceptedERarIdentifier", Value = eRarOid });

            return baseList;
        }

        public void Create(WorkflowMasterIdentifier workflowMasterIdentifier, PrescribeAcceptedERarPrescriptionDataContract copyPrescriptionData)
        {
            // Returns without starting a workflow when there is no data, or when the Rx number
            // parameter is null, empty or whitespace.
            if (copyPrescriptionData == null || string.IsNullOrWhiteSpace(copyPrescriptionData.PrescriptionRxNumberParameter))
                return;

            #region Workflow Parameter

            // A new Guid is generated on each call. The ImportedService argument is true when no
            // imported service is attached, and the Deferred flag and CreatePrescriptionOption
            // come from the eRar data.
            var parameters = CreatePrescriptionWorkflowDefinition.GetParameters(Guid.NewGuid(), false, false, false, false,
                copyPrescriptionData, null, copyPrescriptionData.ImportedService == null,
                default(AdministrativeServiceType), string.Empty, null, default(PrescriptionAttribute), copyPrescriptionData.ERarPrescription.Deferred, null, copyPrescriptionData.CreatePrescriptionOption);

            parameters = GetWorkflowParameter(parameters, copyPrescriptionData.ERarPrescription.ERarOidGuid, copyPrescriptionData.ERarPrescription.ERarPrescriptionOidGuid);

            #endregion

            CreateWorkflow(WorkflowType.PrescribeAcceptedERarPrescription, workflowMasterIdentifier, parameters);
        }

        public void BatchCreate(WorkflowMasterIdentifier workflowMasterIdentifier, List<PrescribeAcceptedERarPrescriptionDataContract> copyPrescriptionDataList)
        {
            #region Workflow Parameter

            var batchWorkflowParameters = new List<List<WorkflowParameter>>();

            // Each entry gets its own Guid.NewGuid and its own parameter list. There is no null or
            // blank-Rx check here, so a null entry throws NullReferenceException while AddRange
            // enumerates.
            batchWorkflowParameters.AddRange(copyPrescriptionDataList.Select(cp =>

                GetWorkflowParameter(baseList: CreatePrescriptionWorkflowDefinition.GetParameters(Guid.NewGuid(), false, false, false, false,
                    cp, null, cp.ImportedService == null,
                    default(AdministrativeServiceType), string.Empty, null, default(PrescriptionAttribute), cp.ERarPrescription.Deferred, null, cp.CreatePrescriptionOption),
                eRarOid: cp.ERarPrescription.ERarOidGuid, eRarPrescriptionOid: cp.ERarPrescription.ERarPrescriptionOidGuid)));


            #endregion

            // By this point AddRange has built the parameters for every entry, so the whole batch
            // starts in one call.
            CreateBatchWorkflow(WorkflowType.PrescribeAcceptedERarPrescription, workflowMasterIdentifier, false, batchWorkflowParameters);
        }

        #endregion

    }
}
