/*
 * Moves prescription services to another patient by reusing the delete proxy's parameters and
 * adding the target patient. It derives from DeletePrescriptionWorkflowProxy. InitializeCore adds
 * three refusal messages, then runs the delete proxy's own InitializeCore.
 * InitializeManageWorkflow replaces the workflow type with MovePrescription. BatchMove builds one
 * parameter list per service and starts all of them in a single batch call.
 */
using System;
using System.Collections.Generic;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Infrastructure.Client.Security;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.Prescription;
using System.Linq;

namespace Pharmacy.Presentation.Module.Prescription.Proxy
{
    public class MovePrescriptionWorkflowProxy : DeletePrescriptionWorkflowProxy, IMovePrescriptionWorkflowProxy
    {
        public MovePrescriptionWorkflowProxy(
            Func<IUserContextManager> userContextManagerFactory,
            Func<IWorkflowClientProxy> clientProxyFactory,
            Func<IWorkflowSlaveEventProvider> workflowSlaveEventProviderFactory,
            Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory)
            : base(userContextManagerFactory, clientProxyFactory, workflowSlaveEventProviderFactory, workflowDataContextProviderFactory)
        {
        }

        #region Overrides of WorkflowEntityProxyBase

        public override void InitializeCore()
        {
            // These three messages are added before the inherited delete setup runs, so they sit
            // beside whatever that setup registers.
            this.AddMessageRequest(@"CannotDeleteProfessionalServiceLinkedMessage");
            this.AddMessageRequest(@"CannotDeleteOriginalMessage");
            this.AddMessageRequest(@"CannotMoveToDeceasedPatientMessage");

            base.InitializeCore();
        }

        public override void InitializeManageWorkflow(out WorkflowType workflowType, out ViewState viewState)
        {
            workflowType = WorkflowType.MovePrescription;
            viewState = ViewState.SlaveManage;
        }

        #endregion

        /// <summary>
        /// Takes the delete parameters for one service and appends "PatientToMove". Moving a
        /// service therefore sends everything a delete would, plus the target patient.
        /// </summary>
        public static List<WorkflowParameter> GetParameters(Guid patientToMove, PrescriptionServiceDataContract prescriptionService)
        {
            List<WorkflowParameter> movePrescriptionInfo = DeletePrescriptionWorkflowProxy.GetParameters(prescriptionService);
            movePrescriptionInfo.Add(new WorkflowParameter() { Name = @"PatientToMove", Value = patientToMove });
            return movePrescriptionInfo;
        }

        public void BatchMove(WorkflowMasterIdentifier workflowMasterIdentifier, bool setActiveService, Guid patientToMove, List<PrescriptionServiceDataContract> services)
        {
            List<List<WorkflowParameter>> movePrescriptionInfo = new List<List<WorkflowParameter>>();
            // Produces one list per service, in input order. An empty services list gives an empty
            // batch, and a null one throws ArgumentNullException from Select.
            movePrescriptionInfo.AddRange(services.Select(item => GetParameters(patientToMove, item)));
            // setActiveService is passed through untouched. The batch uses MovePrescription, not
            // the inherited delete type.
            this.CreateBatchWorkflow(WorkflowType.MovePrescription, workflowMasterIdentifier, setActiveService, movePrescriptionInfo);
        }
    }
}
