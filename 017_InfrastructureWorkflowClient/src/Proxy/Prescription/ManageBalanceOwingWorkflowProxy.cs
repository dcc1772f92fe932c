/*
 * Starts a balance-owing management workflow for one prescription service and relays its steps to
 * subscribers through the base class's events. InitializeCore sets up one handled request plus
 * print responses, a work-order message and completion; that handler passes the
 * prescription-service request data on through RaiseOnInitializeRequestData and then refreshes
 * state. ExecuteManageBalanceOwing creates the workflow from patient and prescription identifiers.
 * SaveManageBalanceOwing and CancelManageBalanceOwing act on the returned data context. On
 * completion the proxy refreshes state before raising its completion event.
 */
using System;
using System.Collections.Generic;
using Pharmacy.DataContract.Workflow;
using Infrastructure.Client.Security;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Prescription;

namespace Infrastructure.Workflow.Client.Proxy.Prescription
{
  public class ManageBalanceOwingWorkflowProxy : WorkflowMasterEntityProxyBase, IManageBalanceOwingWorkflowProxy
  {
    public ManageBalanceOwingWorkflowProxy(Func<IUserContextManager> userContextManagerFactory, Func<IWorkflowClientProxy> clientProxyFactory, Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory) : base(userContextManagerFactory, clientProxyFactory, workflowDataContextProviderFactory)
    {
    }

    public override void InitializeCore()
    {
      // The only entry here with a handler; the response and message entries below are passed by
      // name alone.
      AddRequest("Prescription.ManageBalanceOwing.PrescriptionServiceDataContractContext", new Action<WorkflowRequestDataContract, IWorkflowDataContext>(RequestPrescriptionDataContract));
      AddResponseRequest("Prescription.Print.PrintingQueueDataContract");
      AddResponseRequest("Prescription.Print.PrintBalanceOwing");
      AddResponseRequest("Prescription.Print.PrintPatientLabel");
      AddMessageRequest("Prescription.WorkflowMessage.AddToWorkOrderRequest");
      AddCompletedRequest();
      // The base runs last, after all of this proxy's entries have been added.
      base.InitializeCore();
    }

    public override void InitializeManageWorkflow(out WorkflowType workflowType, out ViewState viewState)
    {
      // Same workflow type that ExecuteManageBalanceOwing passes to CreateWorkflow.
      workflowType = WorkflowType.ManageBalanceOwing;
      viewState = ViewState.Read;
    }

    private void RequestPrescriptionDataContract(WorkflowRequestDataContract requestPrescriptionDataContract, IWorkflowDataContext workflowDataContext)
    {
      // Subscribers get the same key string used in InitializeCore, so they can match the event to
      // that request before state is refreshed.
      RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("Prescription.ManageBalanceOwing.PrescriptionServiceDataContractContext", requestPrescriptionDataContract, workflowDataContext));
      RaiseOnRefreshState(workflowDataContext);
    }

    public IWorkflowDataContext ExecuteManageBalanceOwing(Guid patientUniqueId, Guid prescriptionIdentifier, Guid prescriptionServiceUniqueId, long prescriptionRxNumber, bool autoCompleteMode, 
      Action<IWorkflowDataContext> callback = null)
    {
      // The Rx number travels as text (1234 becomes "1234") while the Guids and the flag keep
      // their own types. The callback, null by default, is passed straight through.
      return CreateWorkflow(WorkflowType.ManageBalanceOwing, null, 
        new List<WorkflowParameter>
        {
          new WorkflowParameter {Name = "PrescriptionIdentifier", Value = prescriptionIdentifier},
          new WorkflowParameter{Name = "PrescriptionServiceUniqueId", Value = prescriptionServiceUniqueId},
          new WorkflowParameter{Name = "PrescriptionRxNumber", Value = prescriptionRxNumber.ToString()},
          new WorkflowParameter {Name = "AutoCompleteMode", Value = autoCompleteMode},
          new WorkflowParameter{Name = "PatientUniqueId", Value = patientUniqueId}
        }, callback);
    }

    public void SaveManageBalanceOwing(IWorkflowDataContext workflowDataContext)
    {
      // Uses the same key as the handled request in InitializeCore.
      workflowDataContext.SetData("Prescription.ManageBalanceOwing.PrescriptionServiceDataContractContext");
      RaiseOnRefreshState(workflowDataContext);
    }

    public void CancelManageBalanceOwing(IWorkflowDataContext workflowDataContext)
    {
      // When Cancel returns false, nothing is refreshed and the context stays as it was.
      if (!workflowDataContext.Cancel())
        return;
      // A successful cancel refreshes with null instead of the cancelled context.
      RaiseOnRefreshState(null);
    }

    protected override void OnWorkflowComplete(WorkflowInstanceDataContract<IDictionary<string, object>> workflowInstanceDataContract, IWorkflowDataContext workflowDataContext)
    {
      RaiseOnRefreshState(workflowDataContext);
      // Completion carries an empty request contract (DefaultValue null), the final data context
      // and a true flag.
      RaiseOnComplete(new CompleteWorkflowEventArgs(new WorkflowRequestDataContract
      {
        DefaultValue = null
      }, workflowDataContext, true));
    }
  }
}
