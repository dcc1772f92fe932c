/*
 * Drives the client side of the prescription-creation workflow. InitializeCore registers request
 * names, and each name that has a handler gets a private method that turns an incoming workflow
 * request into an initialize-request-data event, often followed by a state refresh. Create and
 * BatchCreate build parameter lists with CreatePrescriptionWorkflowDefinition.GetParameters and
 * start one or many workflows. BuildLocalContext seeds the data context from those same
 * parameters, and OnWorkflowComplete hands back the "CreatedPrescription" value. The public Save,
 * Cancel, CheckDur and price-code methods share state through the IWorkflowDataContext: they write
 * request data into it and then signal a request name with SetData.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Infrastructure.Client.Security;
using Infrastructure.Common.Extension;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Proxy;
using Infrastructure.Workflow.Client.Argument;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Prescription;

using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.DataContract.Workflow;
using Pharmacy.DataContract.Workflow.Definition.Prescription;

namespace Infrastructure.Workflow.Client.Proxy.Prescription
{
  /// <summary>
  /// Proxy for CreatePrescription workflows. It keeps no fields of its own, so all of its state
  /// lives in the IWorkflowDataContext instances passed to each method.
  /// </summary>
  public class CreatePrescriptionWorkflowProxy : PrescriptionServiceWorkflowProxyBase, ICreatePrescriptionWorkflowProxy
  {
    /// <summary>
    /// Passes the four factories unchanged to the base proxy and adds no setup of its own.
    /// </summary>
    public CreatePrescriptionWorkflowProxy(
      Func<IUserContextManager> userContextManagerFactory,
      Func<IWorkflowClientProxy> clientProxyFactory,
      Func<IWorkflowSlaveEventProvider> workflowSlaveEventProviderFactory,
      Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory)
      : base(userContextManagerFactory, clientProxyFactory, workflowSlaveEventProviderFactory, workflowDataContextProviderFactory)
    {
    }

    /// <summary>
    /// Registers every request name this workflow can raise, then runs the base initialization
    /// after all the registrations. Names added with AddRequest get a local handler.
    /// AddResponseRequest and AddMessageRequest names are registered by name only, with no handler
    /// in this class.
    /// </summary>
    public override void InitializeCore()
    {
      this.AddRequest("Prescription.CreatePrescription.PrescriptionServiceDataContract", new Action<WorkflowRequestDataContract, IWorkflowDataContext>(this.RequestPrescriptionDataContract));
      this.AddRequest("Prescription.CreatePrescription.CheckDurRequest", new Action<WorkflowRequestDataContract, IWorkflowDataContext>(this.CheckDurRequest));
      // This is the only registration whose handler also receives the WorkflowNotification, which
      // DisplayMonographRequest forwards in its event arguments.
      this.AddRequest("Prescription.DisplayCounsellingSheetRequest", new Action<WorkflowRequestDataContract, IWorkflowDataContext, WorkflowNotification>(this.DisplayMonographRequest));
      this.AddRequest("Prescription.CreatePrescription.EvaluatePriceCodeRequest", new Action<WorkflowRequestDataContract, IWorkflowDataContext>(this.EvaluatePriceCodeRequest));
      this.AddRequest("Prescription.CreatePrescription.PutPriceCodeRequest", new Action<WorkflowRequestDataContract, IWorkflowDataContext>(this.PutPriceCodeRequest));
      this.AddRequest("Dis.PrintDispenseInformation", new Action<WorkflowRequestDataContract, IWorkflowDataContext>(this.PrintDispenseInformation));
      this.AddRequest("Dis.PrintPaperPrescription", new Action<WorkflowRequestDataContract, IWorkflowDataContext>(this.PrintPaperPrescription));
      this.AddRequest("Dis.PrintReferenceReport", new Action<WorkflowRequestDataContract, IWorkflowDataContext>(this.PrintReferenceReport));
      this.AddRequest("Prescription.CreatePrescription.FillHealthProfessionalRequest", new Action<WorkflowRequestDataContract, IWorkflowDataContext>(this.FillHealthProfessionalRequest));
      // The certificate-credential requests from here to the next AddRequest are registered as
      // response requests, with no local handler.
      this.AddResponseRequest("GetDisCertificateCredentialForPrescriptionDetailsRequest");
      this.AddResponseRequest("GetDisCertificateCredentialForContinuePrescriptionSummaryRequest");
      this.AddResponseRequest("GetDisCertificateCredentialForContinueProfileSummaryRequest");
      this.AddResponseRequest("GetDisCertificateCredentialForPatientMedicationSummaryRequest");
      this.AddResponseRequest("GetDisCertificateCredentialForMedicationPrescriptionFillSummaryRequest");
      this.AddResponseRequest("GetDisCertificateCredentialForMedicationDispenseDetailRequest");
      this.AddResponseRequest("GetDisCertificateCredentialForContinueMedicationPrescriptionFillSummaryRequest");
      this.AddRequest("Prescription.CreatePrescription.WorkflowMessage.AskToCopyNotes", new Action<WorkflowRequestDataContract, IWorkflowDataContext>(this.DisplayAskToCopyNotesRequest));
      // From here on, names are registered as message requests. None of them has a handler in this
      // class.
      this.AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.DisDerivedFromRequest");
      this.AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.TransfertRequiredRequest");
      this.AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.CreateConfirmationRequest");
      this.AddMessageRequest("Pharmacy.Workflow.DIS.Activities.CreatePrescription.PrescriptionPickup");
      this.AddMessageRequest("Prescription.WorkflowMessage.AskForRxSubstitutionCopy");
      this.AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.TransferNotValidRequest");
      this.AddMessageRequest("Prescription.CreatePrescription.PromptCreateHealthProfessionalRequest");
      this.AddMessageRequest("Prescription.CreatePrescription.PromptMoreThanOnePackSize");
      this.AddMessageRequest("Prescription.WorkflowMessage.SignOff");
      this.AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.StopPrescriptionRequest");
      this.AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.IncludeNewPrescriptionSynchronizationProgramRequest");
      this.AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.IncludeNewPrescriptionSynchronizationProgramsRequest");
      this.AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.NewPrescriptionNotIncludeSynchronizationProgramRequest");
      this.AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.RxNotStoppableRequest");
      this.AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.AskToSendToAccount");
      this.AddMessageRequest("Prescription.WorkflowMessage.AskForIncludeInCompliancePackPrescriptionRequest");
      this.AddMessageRequest("AskExternallyPreparedRequest");
      this.AddMessageRequest("Prescription.WorkflowMessage.ConfirmPrescriptionDeletionRequest");
      this.AddMessageRequest("Prescription.WorkflowMessage.ProductOrPackDisabledValidation");
      this.AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.CopyRxNotesRequest");
      this.AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.MustRevertTransferOutInLinkedPharmacyRequest");
      this.AddMessageRequest("Prescription.WorkflowMessage.AskSpcPriceAdjustmentRequest");
      this.AddMessageRequest("Prescription.ExternalProviderRequest");
      this.AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.AskToCreateDeviceRxNotificationRequest");
      this.AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.CreateVaccinePrescriptionRequest");
      this.AddMessageRequest("Prescription.WorkflowMessage.AskForNewPrescriptionFromDocument");
      this.AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.AskToCopySubstitutionCodeRequest");
      this.AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.AskForBatchManagementStatusPrescriptionRequest");
      this.AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.EmergencyDeviceRequest");
      this.AddMessageRequest("Prescription.WorkflowMessage.AddToWorkOrderRequest");
      this.AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.PrescriptionPackSizeLevelModified");
      this.AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.SendStopRxAccessDeniedNotificationRequest");
      // Registers the completed-with-context request and the workflow event handler before the
      // base initialization runs.
      this.AddCompletedWithContextRequest();
      this.AddWorkflowEventHandler();
      base.InitializeCore();
    }

    /// <summary>
    /// Reports that this proxy manages CreatePrescription workflows in the Add view state.
    /// CanSavePrescription compares the context's workflow type against ManageWorkflow and reads
    /// the view state from it.
    /// </summary>
    public override void InitializeManageWorkflow(out WorkflowType workflowType, out Infrastructure.Workflow.Client.Enum.ViewState viewState)
    {
      workflowType = WorkflowType.CreatePrescription;
      viewState = Infrastructure.Workflow.Client.Enum.ViewState.Add;
    }

    /// <summary>
    /// The three print handlers only raise the initialize-request-data event under their own
    /// request name. Unlike the prescription handlers below, they do not refresh state.
    /// </summary>
    private void PrintDispenseInformation(WorkflowRequestDataContract requestDataContract, IWorkflowDataContext workflowDataContext)
    {
      this.RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("Dis.PrintDispenseInformation", requestDataContract, workflowDataContext));
    }

    private void PrintPaperPrescription(WorkflowRequestDataContract requestDataContract, IWorkflowDataContext workflowDataContext)
    {
      this.RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("Dis.PrintPaperPrescription", requestDataContract, workflowDataContext));
    }

    private void PrintReferenceReport(WorkflowRequestDataContract requestDataContract, IWorkflowDataContext workflowDataContext)
    {
      this.RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("Dis.PrintReferenceReport", requestDataContract, workflowDataContext));
    }

    /// <summary>
    /// Handler for the main prescription data request. It raises the initialize event with the
    /// request and context, then raises a state refresh for the same context.
    /// </summary>
    private void RequestPrescriptionDataContract(WorkflowRequestDataContract requestPrescriptionDataContract, IWorkflowDataContext workflowDataContext)
    {
      this.RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("Prescription.CreatePrescription.PrescriptionServiceDataContract", requestPrescriptionDataContract, workflowDataContext));
      this.RaiseOnRefreshState(workflowDataContext);
    }

    /// <summary>
    /// Handler for the DUR check request. It uses the same two-step pattern: initialize the request
    /// data, then refresh state.
    /// </summary>
    private void CheckDurRequest(WorkflowRequestDataContract requestPrescriptionDataContract, IWorkflowDataContext workflowDataContext)
    {
      this.RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("Prescription.CreatePrescription.CheckDurRequest", requestPrescriptionDataContract, workflowDataContext));
      this.RaiseOnRefreshState(workflowDataContext);
    }

    private void EvaluatePriceCodeRequest(WorkflowRequestDataContract requestPrescriptionDataContract, IWorkflowDataContext workflowDataContext)
    {
      this.RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("Prescription.CreatePrescription.EvaluatePriceCodeRequest", requestPrescriptionDataContract, workflowDataContext));
      this.RaiseOnRefreshState(workflowDataContext);
    }

    private void PutPriceCodeRequest(WorkflowRequestDataContract requestPrescriptionDataContract, IWorkflowDataContext workflowDataContext)
    {
      this.RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("Prescription.CreatePrescription.PutPriceCodeRequest", requestPrescriptionDataContract, workflowDataContext));
      this.RaiseOnRefreshState(workflowDataContext);
    }

    private void FillHealthProfessionalRequest(WorkflowRequestDataContract requestPrescriptionDataContract, IWorkflowDataContext workflowDataContext)
    {
      this.RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("Prescription.CreatePrescription.FillHealthProfessionalRequest", requestPrescriptionDataContract, workflowDataContext));
      this.RaiseOnRefreshState(workflowDataContext);
    }

    /// <summary>
    /// Refreshes state first, then raises completion with the created prescription carried in
    /// DefaultValue.
    /// </summary>
    protected override void OnWorkflowComplete(
      WorkflowInstanceDataContract<IDictionary<string, object>> workflowInstanceDataContract,
      IWorkflowDataContext workflowDataContext)
    {
      this.RaiseOnRefreshState(workflowDataContext);
      object createdPrescription = null;
      // If the instance or its Data dictionary is null, or the key is missing, createdPrescription
      // stays null. Completion is still raised, with a null DefaultValue.
      if (workflowInstanceDataContract != null && workflowInstanceDataContract.Data != null)
        workflowInstanceDataContract.Data.TryGetValue("CreatedPrescription", out createdPrescription);
      this.RaiseOnComplete(new CompleteWorkflowEventArgs(new WorkflowRequestDataContract()
      {
        DefaultValue = createdPrescription
      }, workflowDataContext, true));
    }

    /// <summary>
    /// Prepares the data context from the workflow's start parameters. A null parameter list leaves
    /// the context untouched.
    /// </summary>
    protected override void BuildLocalContext(
      IWorkflowDataContext workflowDataContext,
      List<WorkflowParameter> parameters = null,
      List<WorkflowParameter> locals = null)
    {
      if (parameters == null)
        return;
      WorkflowParameter workflowParameter = parameters.FirstOrDefault<WorkflowParameter>(p => p.Name.Equals("PrescriptionCreationIdentifier"));
      // The creation identifier is cast from object to Guid and then to KeyIdentifier, and it
      // re-keys the context while keeping its additional keys. This runs even when a transfer is
      // required.
      if (workflowParameter != null)
        workflowDataContext.RefreshKey((KeyIdentifier) (Guid) workflowParameter.Value, workflowDataContext.AdditionnalKeys);
      workflowParameter = parameters.FirstOrDefault<WorkflowParameter>(p => p.Name.Equals("IsTransferRequired"));
      // When IsTransferRequired is present and true, the method stops here. The context is
      // re-keyed but gets no prescription working data.
      if (workflowParameter != null && (bool) workflowParameter.Value)
        return;
      // GetPrescriptionFromParameter looks most names up with Single. The parameters must
      // therefore contain each of those names exactly once, or the call throws before the context
      // is set.
      PrescriptionServiceDataContract prescriptionFromParameter = CreatePrescriptionWorkflowProxy.GetPrescriptionFromParameter(parameters);
      // Wraps the rebuilt prescription in a new working contract and stores it as the context's
      // prescription data.
      workflowDataContext.SetPrescriptionDataContext(new WorkingWorkflowDataContract<PrescriptionServiceDataContract>(prescriptionFromParameter), false);
    }

    /// <summary>
    /// Rebuilds a minimal PrescriptionServiceDataContract from workflow parameters.
    /// PrescriptionCreationIdentifier, PrescriptionRxNumber, AdministrativeServiceType,
    /// PrescriptionAttribute, IsDeferred and CopyPrescription must each occur exactly once.
    /// PatientUniqueId is optional.
    /// </summary>
    public static PrescriptionServiceDataContract GetPrescriptionFromParameter(
      List<WorkflowParameter> parameters)
    {
      Guid createCreationIdentifier = (Guid) parameters.Single<WorkflowParameter>(p => p.Name == "PrescriptionCreationIdentifier").Value;
      // PatientUniqueId defaults to Guid.Empty when absent. If it appears more than once, the Any
      // check passes but Single still throws.
      Guid patientUniqueId = parameters.Any<WorkflowParameter>(wp => wp.Name == "PatientUniqueId") ? (Guid) parameters.Single<WorkflowParameter>(p => p.Name == "PatientUniqueId").Value : Guid.Empty;
      long rxNumber;
      // A value that fails to parse leaves rxNumber at 0. For example, "12345" gives 12345, while
      // null or "" gives 0. A value that is not a string makes the cast throw before parsing.
      long.TryParse((string) parameters.Single<WorkflowParameter>(p => p.Name == "PrescriptionRxNumber").Value, out rxNumber);
      AdministrativeServiceType administrativeServiceType = (AdministrativeServiceType) parameters.Single<WorkflowParameter>(p => p.Name == "AdministrativeServiceType").Value;
      PrescriptionAttribute prescriptionAttribute = (PrescriptionAttribute) parameters.Single<WorkflowParameter>(p => p.Name == "PrescriptionAttribute").Value;
      bool isDeferred = (bool) parameters.Single<WorkflowParameter>(p => p.Name == "IsDeferred").Value;
      // The CopyPrescription parameter must exist, but its value may be null. In that case the
      // import fields below fall back to defaults.
      CopyPrescriptionDataContract copyPrescriptionDataContract = (CopyPrescriptionDataContract) parameters.Single<WorkflowParameter>(p => p.Name == "CopyPrescription").Value;
      // Import details come only from the copied prescription's imported service. If either the
      // copy or its imported service is null, this is null.
      PrescriptionSpecificDataContract prescriptionSpecificDataContract = copyPrescriptionDataContract != null && copyPrescriptionDataContract.ImportedService != null ? copyPrescriptionDataContract.ImportedService.PrescriptionSpecific : null;
      // ImportDisNumber falls back to string.Empty and PrescriptionSource to Unknown when there is
      // no imported data. ServiceDate is the current UTC time unless the prescription is deferred,
      // in which case it is null.
      return new PrescriptionServiceDataContract() { CreationIdentifier = createCreationIdentifier, PrescriptionSpecific = new PrescriptionSpecificDataContract() { PatientUniqueId = patientUniqueId, RxNumber = new RxNumber() { Value = rxNumber }, Attribute = prescriptionAttribute, ImportDisNumber = prescriptionSpecificDataContract != null ? prescriptionSpecificDataContract.ImportDisNumber : string.Empty, PrescriptionSource = prescriptionSpecificDataContract != null ? prescriptionSpecificDataContract.PrescriptionSource : PrescriptionSource.Unknown }, Common = new PrescriptionServiceCommonDataContract() { AdministrativeServiceType = administrativeServiceType }, PrescriptionServiceSpecific = new PrescriptionServiceSpecificDataContract() { ServiceDate = !isDeferred ? new DateTime?(DateTime.UtcNow) : new DateTime?() } };
    }

    /// <summary>
    /// Unpacks the argument object into the positional overload below. IsDisImport lands in the
    /// isDuplication slot and IsDisImportDataFilled in isDisDuplicatedDataFilled. A null argument
    /// object throws on the first property read.
    /// </summary>
    public IWorkflowDataContext Create(
      WorkflowMasterIdentifier workflowMasterIdentifier,
      CreatePrescriptionWorkflowArguments createPrescriptionArguments,
      Action<IWorkflowDataContext> creationCallback)
    {
      return this.Create(workflowMasterIdentifier, createPrescriptionArguments.PrescriptionCreationIdentifier, createPrescriptionArguments.IsDevice, createPrescriptionArguments.IsTransferRequired, createPrescriptionArguments.IsDisImport, createPrescriptionArguments.IsPrescribe, createPrescriptionArguments.CopyPrescriptionData, createPrescriptionArguments.PrescriptionAttribute, createPrescriptionArguments.IsDeferred, createPrescriptionArguments.TransferPrescriptionContext, createPrescriptionArguments.AdministrativeServiceType, createPrescriptionArguments.IsDisImportDataFilled, createPrescriptionArguments.LinkedVaccineIdentifier, createPrescriptionArguments.CreatePrescriptionOption, creationCallback);
    }

    public IWorkflowDataContext Create(
      WorkflowMasterIdentifier workflowMasterIdentifier,
      Guid prescriptionCreationIdentifier,
      bool isDevice,
      bool isTransferRequired,
      bool isDuplication,
      bool isPrescribe,
      CopyPrescriptionDataContract copyPrescriptionData,
      PrescriptionAttribute prescriptionAttribute,
      bool isDeferred,
      WorkflowTransferPrescriptionContextDataContract transferContext,
      AdministrativeServiceType administrativeServiceType,
      bool isDisDuplicatedDataFilled,
      Guid? linkedVaccineIdentifier,
      WorkflowCreatePrescriptionOptionDataContract createPrescriptionOption,
      Action<IWorkflowDataContext> creationCallback)
    {
      // An override in the option wins over the transferContext argument. With
      // option.TransferContextOverride = X and transferContext = Y, X is used. With a null option
      // or a null override, Y is used. The remaining fixed empty string and nulls are passed as-is
      // to GetParameters.
      return this.CreateWorkflow(WorkflowType.CreatePrescription, workflowMasterIdentifier, CreatePrescriptionWorkflowDefinition.GetParameters(prescriptionCreationIdentifier, isDevice, isTransferRequired, isDuplication, isPrescribe, copyPrescriptionData, createPrescriptionOption?.TransferContextOverride ?? transferContext, isDisDuplicatedDataFilled, administrativeServiceType, string.Empty, null, prescriptionAttribute, isDeferred, linkedVaccineIdentifier, createPrescriptionOption), creationCallback, new Guid?());
    }

    /// <summary>
    /// Starts numberOfRxToCreate blank prescriptions in one batch. Each gets its own new creation
    /// Guid, no copy data and an Undefined administrative service type, while all share the same
    /// options and transfer context.
    /// </summary>
    public void BatchCreate(
      WorkflowMasterIdentifier workflowMasterIdentifier,
      bool isDevice,
      bool isTransferRequired,
      bool isDuplication,
      bool isPrescribe,
      WorkflowCreatePrescriptionOptionDataContract createPrescriptionOption,
      PrescriptionAttribute prescriptionAttribute,
      bool isDeferred,
      int numberOfRxToCreate,
      WorkflowTransferPrescriptionContextDataContract transferContext,
      bool isDisDuplicatedDataFilled)
    {
      List<List<WorkflowParameter>> workflowParametersList = new List<List<WorkflowParameter>>();
      // A count of zero or less builds no parameter lists, so the batch is created from an empty
      // list.
      for (int index = 0; index < numberOfRxToCreate; ++index)
        workflowParametersList.Add(CreatePrescriptionWorkflowDefinition.GetParameters(Guid.NewGuid(), isDevice, isTransferRequired, isDuplication, isPrescribe, null, transferContext, isDisDuplicatedDataFilled, AdministrativeServiceType.Undefined, string.Empty, null, prescriptionAttribute, isDeferred, new Guid?(), createPrescriptionOption));
      // This overload never asks the batch to make its first workflow the active one.
      this.CreateBatchWorkflow(WorkflowType.CreatePrescription, workflowMasterIdentifier, false, workflowParametersList, false);
    }

    /// <summary>
    /// Starts one workflow per copied prescription, in list order. Each workflow takes its copy and
    /// that copy's own creation option, and passes no transfer context.
    /// </summary>
    public void BatchCreate(
      WorkflowMasterIdentifier workflowMasterIdentifier,
      bool isDevice,
      bool isTransferRequired,
      bool isDuplication,
      bool isPrescribe,
      List<CopyPrescriptionDataContract> copyPrescriptionDataList,
      PrescriptionAttribute prescriptionAttribute,
      bool isDeferred,
      bool isDisDuplicatedDataFilled,
      bool setFirstActiveWorkflow)
    {
      List<List<WorkflowParameter>> workflowParametersList = new List<List<WorkflowParameter>>();
      // The device flag comes from the imported service when one exists and from isDevice
      // otherwise. For example, with an imported device service and isDevice false, the copy is
      // still created as a device.
      workflowParametersList.AddRange(copyPrescriptionDataList.Select<CopyPrescriptionDataContract, List<WorkflowParameter>>(copyPrescription => CreatePrescriptionWorkflowDefinition.GetParameters(Guid.NewGuid(), copyPrescription.ImportedService != null ? copyPrescription.ImportedService.Common.IsDevice : isDevice, isTransferRequired, isDuplication, isPrescribe, copyPrescription, null, isDisDuplicatedDataFilled, AdministrativeServiceType.Undefined, string.Empty, null, prescriptionAttribute, isDeferred, new Guid?(), copyPrescription.CreatePrescriptionOption)));
      // Whether the batch's first workflow becomes active is left to the caller through
      // setFirstActiveWorkflow.
      this.CreateBatchWorkflow(WorkflowType.CreatePrescription, workflowMasterIdentifier, setFirstActiveWorkflow, workflowParametersList, false);
    }

    /// <summary>
    /// Starts one workflow per creation option. Each option supplies its own transfer-context
    /// override and its own deferred flag, so deferral can differ within one batch.
    /// </summary>
    public void BatchCreate(
      WorkflowMasterIdentifier workflowMasterIdentifier,
      bool isDevice,
      bool isTransferRequired,
      bool isDuplication,
      bool isPrescribe,
      List<WorkflowCreatePrescriptionOptionDataContract> createPrescriptionOptions,
      PrescriptionAttribute prescriptionAttribute,
      bool isDisDuplicatedDataFilled,
      bool setFirstActiveWorkflow)
    {
      List<List<WorkflowParameter>> workflowParametersList = new List<List<WorkflowParameter>>();
      workflowParametersList.AddRange(createPrescriptionOptions.Select<WorkflowCreatePrescriptionOptionDataContract, List<WorkflowParameter>>(createPrescriptionOption => CreatePrescriptionWorkflowDefinition.GetParameters(Guid.NewGuid(), isDevice, isTransferRequired, isDuplication, isPrescribe, null, createPrescriptionOption?.TransferContextOverride, isDisDuplicatedDataFilled, AdministrativeServiceType.Undefined, string.Empty, null, prescriptionAttribute, createPrescriptionOption.IsDeferred, new Guid?(), createPrescriptionOption)));
      this.CreateBatchWorkflow(WorkflowType.CreatePrescription, workflowMasterIdentifier, setFirstActiveWorkflow, workflowParametersList, false);
    }

    /// <summary>
    /// Save is allowed only for a non-null context that has request data, whose prescription data
    /// is still pending, whose view state is neither Idle nor Read, and which is not showing an
    /// authorisation notification.
    /// </summary>
    public bool CanSavePrescription(IWorkflowDataContext workflowDataContext)
    {
      if (workflowDataContext == null)
        return false;
      // A context whose workflow type differs from the managed one is treated as Idle, which alone
      // makes the result false.
      Infrastructure.Workflow.Client.Enum.ViewState viewState = this.ManageWorkflow.Key.Equals(workflowDataContext.WorkflowType) ? this.ManageWorkflow.Value : Infrastructure.Workflow.Client.Enum.ViewState.Idle;
      object requestData;
      workflowDataContext.TryGetRequestData("Prescription.CreatePrescription.PrescriptionServiceDataContract", out requestData);
      bool isPending = false;
      // A prescription working contract counts as pending until it is submitted. Any other
      // non-null data under the name also counts as pending, and no data at all counts as not
      // pending.
      if (requestData is WorkingWorkflowDataContract<PrescriptionServiceDataContract> workflowDataContract)
        isPending = !workflowDataContract.IsSubmitted;
      else if (requestData != null)
        isPending = true;
      // For example, take an Add-state CreatePrescription context with an unsubmitted working
      // contract, one request entry and no authorisation notification. It yields true. Once
      // IsSubmitted becomes true, it yields false.
      return workflowDataContext.RequestDataCount > 0 && isPending && viewState != Infrastructure.Workflow.Client.Enum.ViewState.Idle && viewState != Infrastructure.Workflow.Client.Enum.ViewState.Read && !this.IsAuthorisationNotificationDisplayed(workflowDataContext);
    }

    public bool CanCancelPrescription(IWorkflowDataContext workflowDataContext)
    {
      // Because && binds tighter than ||, cancel is allowed either when save is allowed and the
      // workflow itself can be cancelled, or whenever the authorisation notification is displayed.
      // The second case holds even though save then returns false.
      return this.CanSavePrescription(workflowDataContext) && workflowDataContext.CanCancelWorkflow || this.IsAuthorisationNotificationDisplayed(workflowDataContext);
    }

    /// <summary>
    /// Signals the DIS DUR request on the context. Unlike the other signalling methods here, it
    /// raises no state refresh.
    /// </summary>
    public void NmsSendWithDu(IWorkflowDataContext workflowDataContext)
    {
      workflowDataContext.SetData("DIS.Prescription.DurRequest");
    }

    /// <summary>
    /// Signals the main prescription request so the workflow picks up the working data already
    /// stored under that name, then refreshes state.
    /// </summary>
    public void SavePrescription(IWorkflowDataContext workflowDataContext)
    {
      workflowDataContext.SetData("Prescription.CreatePrescription.PrescriptionServiceDataContract");
      this.RaiseOnRefreshState(workflowDataContext);
    }

    /// <summary>
    /// Marks the current working prescription as cancelled, then signals the main prescription
    /// request just as a save would, so the workflow receives the cancelled data.
    /// </summary>
    public void CancelSavePrescription(IWorkflowDataContext workflowDataContext)
    {
      WorkflowDataContextExtensions.RequestName requestName = WorkflowDataContextExtensions.GetRequestName(workflowDataContext);
      // When the context yields no request name, or its data is not a prescription working
      // contract, nothing is flagged. The request is still signalled below.
      if (requestName != null)
      {
        object requestData;
        workflowDataContext.TryGetRequestData(requestName.WorkingDataContractName, out requestData);
        if (requestData is WorkingWorkflowDataContract<PrescriptionServiceDataContract> workflowDataContract)
        {
          // Both flags are set: IsSubmitted stops CanSavePrescription from treating the data as
          // pending, and CancelButtonPressed marks the submission as a cancellation.
          workflowDataContract.IsSubmitted = true;
          workflowDataContract.CancelButtonPressed = true;
          // Stores the flagged contract back under the same request name it was read from.
          workflowDataContext.TryAddRequestData(requestName.WorkingDataContractName, workflowDataContract);
        }
      }
      workflowDataContext.SetData("Prescription.CreatePrescription.PrescriptionServiceDataContract");
      this.RaiseOnRefreshState(workflowDataContext);
    }

    /// <summary>
    /// Returns the request name under which the prescription working data is stored. The name is
    /// the same for any context, including null.
    /// </summary>
    public string GetPrescriptionServiceDataContractRequest(
      IWorkflowDataContext workflowDataContext = null)
    {
      return "Prescription.CreatePrescription.PrescriptionServiceDataContract";
    }

    /// <summary>
    /// Returns the DUR request name. It shares a name with the private handler, which differs only
    /// by its parameters.
    /// </summary>
    public string CheckDurRequest() => "Prescription.CreatePrescription.CheckDurRequest";

    /// <summary>
    /// Replaces the stored working prescription with the given contract, keeping the old wrapper's
    /// IsSubmitted and ValidationError flags. Then it signals the DUR request and refreshes state.
    /// </summary>
    public void CheckDur(
      IWorkflowDataContext workflowDataContext,
      PrescriptionServiceDataContract prescriptionServiceDataContract)
    {
      object contextResponseData;
      WorkingWorkflowDataContract<PrescriptionServiceDataContract> prescriptionDataContext = workflowDataContext.GetPrescriptionDataContext(out contextResponseData, false);
      // The flags default to false when there is no prior working data. For example, a prior
      // wrapper with IsSubmitted true and ValidationError false produces a new wrapper with the
      // same two values. The data is stored before the DUR request is signalled.
      workflowDataContext.TryAddRequestData("Prescription.CreatePrescription.PrescriptionServiceDataContract", new WorkingWorkflowDataContract<PrescriptionServiceDataContract>(prescriptionServiceDataContract)
      {
        IsSubmitted = prescriptionDataContext != null && prescriptionDataContext.IsSubmitted,
        ValidationError = prescriptionDataContext != null && prescriptionDataContext.ValidationError
      });
      workflowDataContext.SetData("Prescription.CreatePrescription.CheckDurRequest");
      this.RaiseOnRefreshState(workflowDataContext);
    }

    /// <summary>
    /// Returns the price-code evaluation request name that EvaluatePriceCode signals.
    /// </summary>
    public string EvaluatePriceCodeRequest()
    {
      return "Prescription.CreatePrescription.EvaluatePriceCodeRequest";
    }

    /// <summary>
    /// Signals the price-code evaluation request on the context, then refreshes state. It writes no
    /// request data first.
    /// </summary>
    public void EvaluatePriceCode(IWorkflowDataContext workflowDataContext)
    {
      workflowDataContext.SetData("Prescription.CreatePrescription.EvaluatePriceCodeRequest");
      this.RaiseOnRefreshState(workflowDataContext);
    }

    /// <summary>
    /// Returns the put-price-code request name that PutPriceCode signals.
    /// </summary>
    public string PutPriceCodeRequest() => "Prescription.CreatePrescription.PutPriceCodeRequest";

    /// <summary>
    /// Signals the put-price-code request on the context, then refreshes state. Like
    /// EvaluatePriceCode, it writes no request data first.
    /// </summary>
    public void PutPriceCode(IWorkflowDataContext workflowDataContext)
    {
      workflowDataContext.SetData("Prescription.CreatePrescription.PutPriceCodeRequest");
      this.RaiseOnRefreshState(workflowDataContext);
    }

    /// <summary>
    /// Handler for the counselling-sheet request. It forwards the notification in the event
    /// arguments and does not refresh state.
    /// </summary>
    private void DisplayMonographRequest(
      WorkflowRequestDataContract requestDataContract,
      IWorkflowDataContext workflowDataContext,
      WorkflowNotification workflowNotification)
    {
      this.RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("Prescription.DisplayCounsellingSheetRequest", requestDataContract, workflowDataContext, workflowNotification));
    }

    /// <summary>
    /// Handler for the ask-to-copy-notes message. It raises the initialize event under that message
    /// name, then refreshes state for the context.
    /// </summary>
    private void DisplayAskToCopyNotesRequest(
      WorkflowRequestDataContract dataContract,
      IWorkflowDataContext workflowDataContext)
    {
      this.RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("Prescription.CreatePrescription.WorkflowMessage.AskToCopyNotes", dataContract, workflowDataContext));
      this.RaiseOnRefreshState(workflowDataContext);
    }
  }
}
