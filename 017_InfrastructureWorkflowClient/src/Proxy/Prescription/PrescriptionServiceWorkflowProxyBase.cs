/*
 * Shared base for prescription-service workflow proxies on top of ClaimingWorkflowProxyBase. Its
 * InitializeCore adds a DUR request with no action, handlers that pass printing-queue and
 * special-consideration requests on to subscribers, print responses, and a long list of message
 * requests, then defers to the claiming base. BuildLocalContext re-keys the workflow data context
 * from a PrescriptionIdentifier parameter before the base builds the rest of the context. Derived
 * proxies can call IsAuthorisationNotificationDisplayed to check for a limited-use-product
 * notification.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pharmacy.DataContract.Workflow;
using Infrastructure.Client.Security;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client.Interface;

namespace Infrastructure.Workflow.Client.Proxy.Prescription
{
  /// <summary>
  /// A subclass that overrides InitializeCore without calling this version loses every entry added
  /// here.
  /// </summary>
  public abstract class PrescriptionServiceWorkflowProxyBase : ClaimingWorkflowProxyBase
  {
    /// <summary>
    /// Unlike the master proxies, this base also takes a slave event provider factory and hands all
    /// four factories to the claiming base.
    /// </summary>
    protected PrescriptionServiceWorkflowProxyBase(Func<IUserContextManager> userContextManagerFactory, Func<IWorkflowClientProxy> clientProxyFactory, Func<IWorkflowSlaveEventProvider> workflowSlaveEventProviderFactory, Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory) : base(userContextManagerFactory, clientProxyFactory, workflowSlaveEventProviderFactory, workflowDataContextProviderFactory)
    {
    }

    public override void InitializeCore()
    {
      // Set up without a handler, so nothing in this class reacts when it arrives.
      AddRequestNoAction("DIS.Prescription.DurRequest");
      // This key is added twice, with two different handlers. Both raise identical event
      // arguments, so a subscriber cannot tell from the event alone which one fired.
      AddRequest("Prescription.Print.PrintingQueueDataContract", new Action<WorkflowRequestDataContract, IWorkflowDataContext, WorkflowNotification>(PrintingQueueRequest));
      AddRequest("Prescription.Print.PrintingQueueDataContract", new Action<WorkflowRequestDataContract, IWorkflowDataContext, WorkflowNotification>(PrintingQueueForFilingCardRequest));
      // The same key is also added as a response request.
      AddResponseRequest("Prescription.Print.PrintingQueueDataContract");
      AddRequest("Prescription.AddSpecialConsideration", new Action<WorkflowRequestDataContract, IWorkflowDataContext>(AddSpecialConsiderationRequest));
      AddResponseRequest("Prescription.Print.PrintBalanceOwing");
      AddResponseRequest("Prescription.Print.PrintPatientLabel");
      // Every message request from here on is added by name only and has no handler in this class.
      AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.MustManageCphaCodeEuRequest");
      AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.MustManageAccomodationRequest");
      AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.MustManageEarlyRefillRequest");
      AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.MustManageSameDayRefillRequest");
      AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.ManageEmergencyTransportCodes");
      AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.AskForCodeOorNRequestRequest");
      AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.RamqAskForCodeOorNRequestRequest");
      AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.RamqAskForCodeOor6RequestRequest");
      AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.RamqAskForCodeOorNor6RequestRequest");
      AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.RamqAskForCodePorNRequestRequest");
      AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.RamqAskForCodePorOor6RequestRequest");
      AddMessageRequest("Prescription.WorkflowMessage.NmsAskOtherTypeRequest");
      AddMessageRequest("Prescription.WorkflowMessage.NmsAskOtherTypeValidationError");
      AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.PreviewTransferInQuestionRequest");
      AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.PrintTransferInQuestionRequest");
      AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.PreviewVerbalRxQuestionRequest");
      AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.PrintVerbalRxQuestionRequest");
      AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.PreviewNarcoticsRxQuestionRequest");
      AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.PrintNarcoticsRxQuestionRequest");
      AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.PreviewSignedRxQuestionRequest");
      AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.PrintSignedRxQuestionRequest");
      AddMessageRequest("NmsCommunicationRefusedRequest");
      AddMessageRequest("Prescription.WorkflowMessage.ConfirmStopDateReachedPrescription");
      AddMessageRequest("Prescription.WorkflowMessage.LimitedUseProduct");
      AddMessageRequest("Prescription.WorkflowMessage.RamqAskForSpecialConsiderationRequest");
      AddMessageRequest("Prescription.WorkflowMessage.RamqAskForMethadoneSpecialConsiderationRequest");
      AddMessageRequest("Prescription.WorkflowMessage.InsufficientProductQuantityOnHand");
      AddMessageRequest("Prescription.WorkflowMessage.AskForClaiming");
      AddMessageRequest("Prescription.WorkflowMessage.AskToModifyRx");
      AddMessageRequest("Prescription.AskTotalPriceRequest");
      AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.MustManageSyringeRequest");
      AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.MustManageVaccinationRequest");
      AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.MustManageCovid19Request");
      AddMessageRequest("Prescription.WorkflowMessage.AskForEditRxBecauseHighestPriorityAvailable");
      AddMessageRequest("Prescription.WorkflowMessage.AskForEditRxBecauseProductPackIsNotFavorite");
      AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.MustManageEmergencyDrugAdministrationRequest");
      AddMessageRequest("Prescription.WorkflowMessage.AskForEditRxBecauseGenericProductWasSelected");
      AddMessageRequest("Prescription.WorkflowMessage.AskForEditRxBecauseBrandProductWasSelected");
      AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.ManageNaloxoneTrainingCodes");
      AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.ManageAntiviralsCriteria");
      AddMessageRequest("Prescription.WorkflowMessage.ValidateImportedProductModified");
      AddMessageRequest("Prescription.WorkflowMessage.ValidateFractionatedIndivisibleProduct");
      // The claiming base runs after every prescription entry has been added.
      base.InitializeCore();
    }

    protected override void BuildLocalContext(IWorkflowDataContext workflowDataContext, List<WorkflowParameter> parameters = null, List<WorkflowParameter> locals = null)
    {
      // A call with no parameters skips the re-keying and goes straight to the base.
      if (parameters != null)
      {
        // Matches the name exactly and case-sensitively; if the name appears more than once, the
        // first match wins.
        var prescriptionIdentifier = parameters.FirstOrDefault(p => p.Name.Equals("PrescriptionIdentifier"));
        if (prescriptionIdentifier != null)
          workflowDataContext.RefreshKey((KeyIdentifier) (Guid) prescriptionIdentifier.Value, null);
      }
      // Re-keying happens first, so the base builds the local context against the refreshed key.
      base.BuildLocalContext(workflowDataContext, parameters, locals);
    }

    private void AddSpecialConsiderationRequest(WorkflowRequestDataContract requestDataContract, IWorkflowDataContext workflowDataContext)
    {
      // Subscribers see the same key used in InitializeCore and can fill in the
      // special-consideration request data.
      RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("Prescription.AddSpecialConsideration", requestDataContract, workflowDataContext));
    }

    private void PrintingQueueRequest(WorkflowRequestDataContract requestDataContract, IWorkflowDataContext workflowDataContext, WorkflowNotification workflowNotification)
    {
      // Passes the notification on along with the request, unlike the two-argument handlers.
      RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("Prescription.Print.PrintingQueueDataContract", requestDataContract, workflowDataContext, workflowNotification));
    }

    private void PrintingQueueForFilingCardRequest(WorkflowRequestDataContract requestDataContract, IWorkflowDataContext workflowDataContext, WorkflowNotification workflowNotification)
    {
      // Produces exactly the same event arguments as PrintingQueueRequest.
      RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("Prescription.Print.PrintingQueueDataContract", requestDataContract, workflowDataContext, workflowNotification));
    }

    /// <summary>
    /// Answers true when no context or notification collection exists. Otherwise it is true only
    /// when a LimitedUseProduct notification is present: a context whose immutable notifications
    /// hold only "Prescription.WorkflowMessage.AskToModifyRx" gives false.
    /// </summary>
    protected bool IsAuthorisationNotificationDisplayed(IWorkflowDataContext workflowDataContext)
    {
      if (workflowDataContext == null || workflowDataContext.Notifications == null) 
        return true;
      // Checks for null on Notifications but searches ImmutableNotifications.
      return (workflowDataContext.ImmutableNotifications.Any(n => n.NotificationName == "Prescription.WorkflowMessage.LimitedUseProduct"));
    }

  }
}
