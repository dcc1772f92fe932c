/*
 * Runs counselling-sheet and monograph printing as slave workflows of type PrintSheet.
 * InitializeCore sets up the display request handler, the printing and vigilance error messages
 * and completion. GetParameters builds the five named parameters for one prescription. BatchPrint
 * uses GetParameters to build one parameter list per prescription and creates them all as one
 * batch under the given master identifier. On completion the proxy refreshes state and raises a
 * completion event.
 */
using System;
using System.Collections.Generic;
using Infrastructure.Client.Security;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Prescription;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Vigilance;
using Pharmacy.DataContract.Workflow;

namespace Infrastructure.Workflow.Client.Proxy.Prescription
{
  public class PrintSheetWorkflowProxy : WorkflowSlaveEntityProxyBase, IPrintSheetWorkflowProxy
  {
    public PrintSheetWorkflowProxy(Func<IUserContextManager> userContextManagerFactory, Func<IWorkflowClientProxy> clientProxyFactory, Func<IWorkflowSlaveEventProvider> slaveEventProviderFactory, Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory) : base(userContextManagerFactory, clientProxyFactory, slaveEventProviderFactory, workflowDataContextProviderFactory)
    {
    }

    public override void InitializeCore()
    {
      // The handler passes the request and its notification on to subscribers under this same key.
      AddRequest("Prescription.DisplayCounsellingSheetRequest", new Action<WorkflowRequestDataContract, IWorkflowDataContext, WorkflowNotification>(DisplayMonographRequest));
      AddMessageRequest("NoLeafletMessage");
      AddMessageRequest("NoProductMonographMessage");
      AddMessageRequest("ProductMonographPrintingError");
      AddMessageRequest("CounsellingSheetPrintingError");
      AddMessageRequest("VigilanceErrorMessage");
      // Completion is added after the messages and before the base's own setup.
      AddCompletedRequest();
      base.InitializeCore();
    }

    public override void InitializeManageWorkflow(out WorkflowType workflowType, out ViewState viewState)
    {
      workflowType = WorkflowType.PrintSheet;
      viewState = ViewState.Read;
    }

    /// <summary>
    /// Also callable without an instance. A null service id becomes Guid.Empty, so the parameter
    /// always holds a Guid.
    /// </summary>
    public static List<WorkflowParameter> GetParameters(Guid? prescriptionServiceUniqueId, 
      PrescriptionServiceDataContract prescription, bool includeAuxiliary, CounsellingSheetPrintInfo printInfo, bool directlyPrint)
    {
      return new List<WorkflowParameter>
      {
        new WorkflowParameter {Name = "PrescriptionDataContract", Value = prescription},
        new WorkflowParameter {Name = "IncludeAuxiliary", Value = includeAuxiliary},
        new WorkflowParameter {Name = "PrintInfo", Value = printInfo},
        new WorkflowParameter {Name = "PrescriptionServiceUniqueId", Value = prescriptionServiceUniqueId ?? Guid.Empty},
        new WorkflowParameter { Name = "DirectlyPrint", Value = directlyPrint}
      };
    }

    public void BatchPrint(WorkflowMasterIdentifier workflowMasterIdentifier, List<Tuple<Guid?, PrescriptionServiceDataContract>> prescriptions, bool includeAuxiliary, CounsellingSheetPrintInfo printInfo, bool directlyPrint)
    {
      // The same printInfo instance goes into every parameter list, so marking it as manual
      // printing, or changing it later, applies to the whole batch.
      if (printInfo != null)
        printInfo.IsManualPrinting = true;
      var parameters = new List<List<WorkflowParameter>>();
      // One parameter list per tuple, in input order. An empty input leaves an empty batch list
      // that is still passed to CreateBatchWorkflow.
      foreach (var prescription in prescriptions)
        parameters.Add(GetParameters(prescription.Item1, prescription.Item2, includeAuxiliary, printInfo, directlyPrint));
      CreateBatchWorkflow(WorkflowType.PrintSheet, workflowMasterIdentifier, true, parameters, false);
    }

    private void DisplayMonographRequest(WorkflowRequestDataContract requestDataContract, IWorkflowDataContext workflowDataContext, WorkflowNotification workflowNotification)
    {
      // Subscribers receive the request data, the context and the notification together.
      RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("Prescription.DisplayCounsellingSheetRequest", requestDataContract, workflowDataContext, workflowNotification));
    }

    protected override void OnWorkflowComplete(WorkflowInstanceDataContract<IDictionary<string, object>> workflowInstanceDataContract, IWorkflowDataContext workflowDataContext)
    {
      RaiseOnRefreshState(workflowDataContext);
      // Reports an empty request contract (DefaultValue null) with the final context and a true
      // flag, after state has been refreshed.
      RaiseOnComplete(new CompleteWorkflowEventArgs(new WorkflowRequestDataContract
      {
        DefaultValue = null
      }, workflowDataContext, true));
    }
  }
}
