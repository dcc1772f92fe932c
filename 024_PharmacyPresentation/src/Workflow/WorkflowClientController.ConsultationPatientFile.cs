/*
 * Opens a patient's consultation file in the workflow client and then routes to the requested
 * view: patient file, prescriptions, professional service, care plan note, pre-authorized refills
 * or payments. DoStartConsultationPatientFile decides whether a new patient consultation must be
 * started asynchronously or an already active one can be reused. Both paths end in
 * ContinueStartConsultationPatientFile, which activates the consultation, shows the view and fires
 * the caller's master and slave callbacks. One pending prescription-summary prefetch is held in
 * _nextPrefetchRxSummaryAction under _prefetchRxSummaryLock. Scheduling replaces it, unscheduling
 * clears it, and RunScheduledPrefetchRxSummaryAction takes it and runs it once.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Windows;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Security;
using Infrastructure.DataContract.Workflow;
using Infrastructure.WPF.PrismEvent;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Search;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Log.OperationLogger;
using Pharmacy.Presentation.Log.OperationLogger.Custom;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Providers;
using Pharmacy.Presentation.ViewportManager;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Patient;

namespace Pharmacy.Presentation.Workflow
{
	public partial class WorkflowClientController : ModuleWorkflowProxyFactory, IWorkflowClientController
	{
		/// <summary>
		/// Chooses between two paths on whether the consultation workflow is active. If it is not,
		/// a new consultation is requested and the view routing happens later in the completion
		/// callback. If it is, the existing workflow is reactivated and routed immediately. The
		/// metrics session opened first is closed at the end on both paths, so for a new
		/// consultation it closes before the asynchronous consult finishes.
		/// </summary>
		private void DoStartConsultationPatientFile(ConsultationPatientFileParameter patientFileParameter)
		{
			Guid performanceLoggingSessionId = MetricsLogger.LogClientMethodStarting("StartConsultationPatientFile");
			ResetActivePatientGroup();
			ResetActiveGroup();
			// Reuses the current master workflow only when it is a Patient workflow keyed by the
			// same patient identifier; in every other case the master workflow is looked up by
			// that identifier.
			var consultation = (CurrentMasterWorkflowDataContext != null && CurrentMasterWorkflowDataContext.WorkflowType == Infrastructure.DataContract.Workflow.WorkflowType.Patient && CurrentMasterWorkflowDataContext.Key == patientFileParameter.PatientIdentifier) ? CurrentMasterWorkflowDataContext : GetMasterWorkflowDataContext(patientFileParameter.PatientIdentifier);
			if (!consultation.IsActiveWorkflow())
			{
				if (patientFileParameter.ClearPatientBeforeConsultation)
				{
					ClearPatientHeader(consultation);
				}
				// When prescriptions will not be shown, a summary prefetch is scheduled for this
				// patient. It only runs if RunScheduledPrefetchRxSummaryAction is later called
				// with the same identifier.
				if (!patientFileParameter.ShowPrescription)
				{
					SchedulePrefetchRxSummary(patientFileParameter.PatientIdentifier);
				}
				// An explicitly supplied consultation patient takes precedence; otherwise the
				// selected search result is converted into a patient data contract.
				PatientDataContract patientDataContract = patientFileParameter.ConsultationPatient ??
				                                  patientFileParameter.SelectedPatient.ToPatientDataContract();
				// These PatientRead view properties are used to obtain the patient detail view
				// model whose proxy starts the consultation.
				var properties = PharmacyServiceProvider.GetInstance().ViewProvider.GetViewProperties(ViewportViews.PatientRead, new ViewParameterCollection(), patientFileParameter.PatientIdentifier);
				// With an empty identifier no consultation is started at all; the patient file
				// view can still be shown below.
				if (patientFileParameter.PatientIdentifier != Guid.Empty)
				{
					// Failure callback passed to the consult proxy. It logs the error and forwards
					// it to the caller's callback. When a workflow context is supplied, it also
					// marks that context Failed, registers it in the application context and
					// refreshes its state.
					var startPatientConsultationReturn = new Action<Exception, IWorkflowDataContext>((ex, workflowDataContextFailed) =>
					{
						ApplicationLogger.LogError(ex, ErrorCode.ConsultPatientFile, UserContextManager.Current);
						if (patientFileParameter.ExceptionCallback != null)
						{
							patientFileParameter.ExceptionCallback(ex, workflowDataContextFailed);
						}
						if (workflowDataContextFailed != null)
						{
							workflowDataContextFailed.RefreshState(Infrastructure.DataContract.Workflow.WorkflowState.Failed);
							_applicationContext.SetNewWorkflowDataContext(workflowDataContextFailed);
							RefreshWorkflow(workflowDataContextFailed, WorkflowRefreshType.UpdateState);
						}});
					// Completion callback. It continues to view routing unless the consult reports
					// CannotCompleteConsult; with NoPatientSelection it continues even then. The
					// pending prefetch is dropped when the consult cannot complete, or when a
					// slave workflow will be created for the master. The continuation passes
					// false, false because the new context needs no manual activation and counts
					// as a new consultation, which lets CreateMasterWorkflowCallback fire.
					var consultPatientDataContext = ((IPatientDetailCompositeViewModel)PharmacyServiceProvider.GetInstance().ViewModelProvider.GetViewModel(properties, patientFileParameter.PatientIdentifier)).ConsultPatientWorkflowProxy.ConsultPatientAsync(patientFileParameter.PatientIdentifier, patientDataContract, newConsultation => {
						if ((newConsultation.ContextStatus != WorkflowDataContextStatus.CannotCompleteConsult) || patientFileParameter.NoPatientSelection) {
							if (patientFileParameter.SlaveWorkflowToCreateForMasterCallback != null) {
								UnschedulePrefetchRxSummary();
							}
							ContinueStartConsultationPatientFile(newConsultation, patientFileParameter, false, false);
						}
						else {
							UnschedulePrefetchRxSummary();
						}
						},  
						patientFileParameter.InstantiatedFromAddPatient,
						patientFileParameter.IsPatientNotFoundOnDis,
						patientFileParameter.TransferFromOtherPharmacy,
						startPatientConsultationReturn, 
						isSpyingMode:patientFileParameter.IsSpyingMode, 
						consultPatientAdditionalParameters: patientFileParameter.AdditionalParameters);
					
					// Without patient selection, the returned context is only flagged NoSelection
					// and is not tracked as the loading master workflow.
					if (patientFileParameter.NoPatientSelection)
					{
						consultPatientDataContext.SetContextStatus(Infrastructure.Workflow.Client.Enum.WorkflowDataContextStatus.NoSelection);
					}
					else
					{
						// The as cast leaves this null when the returned context is not a master
						// workflow context.
						CurrentlyLoadingMasterWorkflowDataContext = consultPatientDataContext as IMasterWorkflowDataContext;
					}
				}
				if (patientFileParameter.ShowPatientFile)
				{
					ShowView(ViewportViews.PatientRead, patientIdentifier: patientFileParameter.PatientIdentifier);
				}
			}
			else
			{
				// Existing active consultation: the current workflow is deactivated, the right
				// workflow is activated and the view is routed synchronously.
				if (!patientFileParameter.NoPatientSelection)
				{
					// View switching is forced off when the active workflow is not this
					// consultation. HaveToIgnoreNextActiveWorkflow also returns true when no
					// workflow is active.
					patientFileParameter.MustIgnoreViewSwitching = patientFileParameter.MustIgnoreViewSwitching || HaveToIgnoreNextActiveWorkflow(consultation);
					// Deactivates the currently active non-patient workflow through its proxy
					// before another workflow becomes active.
					StashActiveWorkflow();
					IWorkflowDataContext patientUpdateWorkflow = null;
					if (patientFileParameter.ShowPatientFile)
					{
						// Only when the patient file is requested, it looks for a pending
						// patient-update workflow of this consultation that could be resumed
						// instead.
						patientUpdateWorkflow = IsUpdatePatientFileExist(consultation.InstanceId);
					}
					// A reload is needed if it is forced, or if a care plan note is requested for
					// a patient other than the active one. Example: ShowCarePlanNote is true, the
					// active patient is A and the requested patient is B, so a prefetch for B is
					// scheduled with reloadPrescription set to true.
					var needsToReloadPrescriptions = patientFileParameter.ForcePrescriptionReload || ((patientFileParameter.ShowCarePlanNote || patientFileParameter.ShowCarePlanNoteGroup) && _applicationContext.ActivePatient?.UniqueId != patientFileParameter.PatientIdentifier);
					if(needsToReloadPrescriptions) {
						SchedulePrefetchRxSummary(patientFileParameter.PatientIdentifier, true);
					}
					// Three-way choice: resume an unlocked, unfinished patient update with the
					// consultation as fallback, activate the consultation if it is not the current
					// master, or otherwise only record whether it still differs from the active
					// workflow. In the last case ContinueStartConsultationPatientFile performs the
					// activation after it has picked a view.
					bool mySettingActiveWorkflowManually = false;
					if (patientUpdateWorkflow != null && !_applicationContext.IsWorkflowLocked(patientUpdateWorkflow) && !patientFileParameter.PatientUpdateFinished) {
						SetActiveWorkflowContext(new Infrastructure.Workflow.Client.ActiveWorkflowParameters(patientUpdateWorkflow), true, new WorkflowDataContextFallbackParameter() {
							MasterWorkflow = consultation
						});
					} else if (IsCurrentMasterWorkflowDifferent(consultation))
					{
						SetActiveWorkflowContext(new Infrastructure.Workflow.Client.ActiveWorkflowParameters(consultation)
						{
							IgnoreSwitchingView = patientFileParameter.MustIgnoreViewSwitching
						});
					} else
					{
						mySettingActiveWorkflowManually = !ReferenceEquals(consultation, ActiveWorkflow);
					}
					// Checked again after the activation above; when the current master still is
					// not this consultation it is set explicitly, with the two remaining arguments
					// null.
					if (IsCurrentMasterWorkflowDifferent(consultation))
					{
						SetCurrentMasterWorkflow((IMasterWorkflowDataContext)consultation, null, null);
					}
					if (patientFileParameter.TransferFromOtherPharmacy != null)
					{
						// An existing consultation receives the transfer request as workflow data
						// under this key; a new consultation receives it as an argument of
						// ConsultPatientAsync instead.
						consultation.SetData("ConsultPatient.ImportRxFromLinkedPharmacies", patientFileParameter.TransferFromOtherPharmacy);
					}
					// Passing true for consultationAlreadyExist keeps CreateMasterWorkflowCallback
					// from firing a second time for a workflow that already existed.
					ContinueStartConsultationPatientFile(consultation, patientFileParameter, mySettingActiveWorkflowManually, true);
				}
				else if ((patientFileParameter.NoPatientSelection) && consultation != null)
				{
					// Without patient selection, an active consultation is neither activated nor
					// shown; only the caller's callbacks are notified.
					patientFileParameter.CreateMasterWorkflowCallback?.Invoke(GetCreateMasterWorkflowCallbackResult(consultation));
					patientFileParameter.SlaveWorkflowToCreateForMasterCallback?.Invoke(consultation);
				}
			}
			MetricsLogger.LogClientMethodCompleting(performanceLoggingSessionId);
		}

		/// <summary>
		/// Clears the shell patient detail and publishes a header refresh with no patient. The
		/// workflow type is Unknown when no workflow is given.
		/// </summary>
		private void ClearPatientHeader(IWorkflowDataContext selectedWorkflow)
		{
			ShellPatientDetailViewModel.ClearPatient();
			EventManager.Publish(new RefreshPatientDetailHeaderEvent
			{
				PatientDataContract = null,
				WorkflowType = (selectedWorkflow != null) ? selectedWorkflow.WorkflowType : Infrastructure.DataContract.Workflow.WorkflowType.Unknown
			});
		}

		/// <summary>
		/// Only one action is kept, so a later call replaces an earlier one. The closure captures
		/// the patient and the reload flag, and it prefetches only for a matching target. Example:
		/// scheduled for patient A and then run for patient B, the action is consumed and nothing
		/// is prefetched.
		/// </summary>
		private void SchedulePrefetchRxSummary(Guid patientUniqueId, bool reloadPrescription = false)
		{
			lock(_prefetchRxSummaryLock) {
				_nextPrefetchRxSummaryAction = (Guid targetUniqueId) => {
					if (patientUniqueId == targetUniqueId) {
						PrefetchRxSummary(patientUniqueId, reloadPrescription);
					}
				};

			}
			
		}

		private void UnschedulePrefetchRxSummary()
		{
			lock (_prefetchRxSummaryLock) {
				_nextPrefetchRxSummaryAction = null;
			}
		}

		/// <summary>
		/// Reads and clears the action under the lock so that it runs at most once, even across
		/// concurrent calls. It then invokes the action outside the lock.
		/// </summary>
		public void RunScheduledPrefetchRxSummaryAction(Guid targetPatientUniqueId)
		{
			Action<Guid> patientSwitchAction;
			lock(_prefetchRxSummaryLock) {
				patientSwitchAction = _nextPrefetchRxSummaryAction;
				_nextPrefetchRxSummaryAction = null;
			}

			if(patientSwitchAction != null) {
				patientSwitchAction(targetPatientUniqueId);
			}
		}

		/// <summary>
		/// Requests a prescription-list preload for the patient with no selection, passing the
		/// loading parameters under their type name as the view expects.
		/// </summary>
		private void PrefetchRxSummary(Guid patientUniqueId, bool reloadPrescription)
		{
			var rxLoadingParameter = new RxLoadingParameters {
				SelectMode = SelectionMode.None,
				PatientUniqueId = patientUniqueId,
				ForcePrescriptionReload = reloadPrescription
			};
			var viewParameters = new ViewParameterCollection {
				{ "ParameterPreloadPrescriptionList", true },
				{ typeof(RxLoadingParameters).Name, rxLoadingParameter }
			};
			ViewportManager.RequestInteraction(ViewportViews.PrescriptionRead, viewParameters);
		}

		/// <summary>
		/// Routes to exactly one view, checked in this priority: patient file, prescription,
		/// professional service, care plan note, pre-authorized refills, payments. Every branch
		/// that activates the consultation clears the activation flag, so the fallback activation
		/// at the end does not repeat it. A few branches return early, which skips both that
		/// fallback and the callbacks.
		/// </summary>
		private void ContinueStartConsultationPatientFile(IWorkflowDataContext consultation, ConsultationPatientFileParameter patientFileParameter, bool migthHaveToSetExistingConsultationWorkfowAsActive, bool consultationAlreadyExist)
		{
			// An empty identifier is only logged; processing continues with it.
			if (patientFileParameter.PatientIdentifier == Guid.Empty)
			{
				var errorMessage = $"Patient identifier was set to empty from the call {nameof(DoStartConsultationPatientFile)};";
				ApplicationLogger.LogError(new Exception(errorMessage), ErrorCode.ConsultPatientIdentifierEmptyPatientUpdate, UserContextManager.Current);
			}
			if (patientFileParameter.ShowPatientFile)
			{
				// The consultation is activated before its patient file is shown, so the view
				// opens on the right workflow.
				if (migthHaveToSetExistingConsultationWorkfowAsActive)
				{
					SetActiveWorkflowContext(new Infrastructure.Workflow.Client.ActiveWorkflowParameters(consultation)
					{
						IgnoreSwitchingView = patientFileParameter.MustIgnoreViewSwitching
					});
					migthHaveToSetExistingConsultationWorkfowAsActive = false;
				}
				ShowView(ViewportViews.PatientRead, patientIdentifier: patientFileParameter.PatientIdentifier);
			}
			else
			{
				if (patientFileParameter.ShowPrescription)
				{
					// The patient file is shown first when a search result was selected, and then
					// the prescription view is shown over it.
					if (patientFileParameter.SelectedPatient != null)
					{
						ShowView(ViewportViews.PatientRead, patientIdentifier: patientFileParameter.PatientIdentifier);
					}
					// The starting selection mode is CheckServiceCustom when a non-empty custom
					// checked collection is given, otherwise None.
					var rxLoadingParameter = new RxLoadingParameters {
						SelectMode = (patientFileParameter.PrescriptionIdentifierCustomCheckedCollection != null && patientFileParameter.PrescriptionIdentifierCustomCheckedCollection.Any()) ? SelectionMode.CheckServiceCustom : SelectionMode.None,
						PatientUniqueId = patientFileParameter.PatientIdentifier, 
						PrescriptionIdentifier = patientFileParameter.PrescriptionIdentifier, 
						ForceSelectionPrescription = patientFileParameter.ForceSelectionPrescription, 
						PrescriptionServiceUniqueId = patientFileParameter.PrescriptionServiceUniqueId, 
						TransferServiceUniqueId = patientFileParameter.TransferServiceUniqueId,
						TransferInUniqueId = patientFileParameter.TransferInUniqueId, 
						IgnoreSetRxNumberFocus = patientFileParameter.IsOnApplyFilter, 
						ForceReloadTransfers = patientFileParameter.ForceReloadTransfers,
						AutoSelectPatientPortalQuickRxSelection = patientFileParameter.AutoSelectPatientPortalQuickRxSelection,
						PrescriptionIdentifierCustomCheckedCollection = patientFileParameter.PrescriptionIdentifierCustomCheckedCollection
					};
					// The later flags apply in order: forced selection replaces the mode,
					// CheckService adds to it, SkipSelection replaces everything, and
					// NoSelectionIfNotFound is added last so it survives. Example: forced plus
					// CheckService plus NoSelectionIfNotFound gives SelectFirstService,
					// KeepChecked, CheckService and NoSelectionIfNotFound.
					if (patientFileParameter.ForceSelectionPrescription)
					{
						rxLoadingParameter.SelectMode = SelectionMode.SelectFirstService | SelectionMode.KeepChecked;
					}
					if (patientFileParameter.CheckPrescriptionService)
					{
						rxLoadingParameter.SelectMode = rxLoadingParameter.SelectMode | SelectionMode.CheckService;
					}
					if (patientFileParameter.SkipSelectionPrescription)
					{
						rxLoadingParameter.SelectMode = SelectionMode.SkipSelection;
					}
					// If a workflow for this prescription is already open, it is activated instead
					// of loading the prescription view.
					if (patientFileParameter.PrescriptionIdentifier != null)
					{
						var prescriptionSlaveWorkflow = FindWorkflowByIdentifier(new FindWorkflowPrescriptionParameters
						{
							PrescriptionIdentifier = patientFileParameter.PrescriptionIdentifier
						});
						// When no slave workflow matches, an active ConsultationSession workflow
						// is used as the candidate.
						if (prescriptionSlaveWorkflow == null && ActiveWorkflow != null && ActiveWorkflow.WorkflowType == Infrastructure.DataContract.Workflow.WorkflowType.ConsultationSession)
						{
							prescriptionSlaveWorkflow = ActiveWorkflow;
						}
						if (prescriptionSlaveWorkflow.IsActiveWorkflow())
						{
							// set the new active prescription from the one found above if it is not locked
							if (!_applicationContext.IsWorkflowLocked(prescriptionSlaveWorkflow))
							{
								// When the prescription is not on the context, it is restored from
								// the stash under the request's working data contract name and
								// then read again.
								var prescriptionLoaded = prescriptionSlaveWorkflow.GetPrescriptionDataContext();
								if (prescriptionLoaded == null)
								{
									var requestName = prescriptionSlaveWorkflow.GetRequestName();
									if (requestName != null)
									{
										prescriptionSlaveWorkflow.RetrieveStash(requestName.WorkingDataContractName);
										prescriptionLoaded = prescriptionSlaveWorkflow.GetPrescriptionDataContext();
									}
								}
								// The lock is checked again after restoring the stash, before the
								// workflow is activated.
								if (!_applicationContext.IsWorkflowLocked(prescriptionSlaveWorkflow))
								{
									// Identifiers that are not local always switch to the found
									// workflow. A local identifier switches only when the loaded
									// prescription matches: an edit workflow with the same
									// prescription identifier, the same prescription service, or a
									// prescription, batch or session workflow whose creation
									// identifier equals it.
									if ((patientFileParameter.PrescriptionIdentifier.IsLocalIdentifier() && prescriptionLoaded != null && (prescriptionSlaveWorkflow.WorkflowType == Infrastructure.DataContract.Workflow.WorkflowType.EditPrescription && prescriptionLoaded.PrescriptionSpecific.PrescriptionIdentifier.Equals((Guid)patientFileParameter.PrescriptionIdentifier)
									                                                                                                                                                                                                                                                      || prescriptionLoaded.PrescriptionServiceSpecific.UniqueId.Equals(patientFileParameter.PrescriptionServiceUniqueId)	// desired service was found on prescription
									                                                                                                                                                                                                                                                      || ((prescriptionSlaveWorkflow.WorkflowType == Infrastructure.DataContract.Workflow.WorkflowType.Prescription
									                                                                                                                                                                                                                                                           || prescriptionSlaveWorkflow.WorkflowType == Infrastructure.DataContract.Workflow.WorkflowType.BatchPrescription
									                                                                                                                                                                                                                                                           || prescriptionSlaveWorkflow.WorkflowType == Infrastructure.DataContract.Workflow.WorkflowType.ConsultationSession)
									                                                                                                                                                                                                                                                          && prescriptionLoaded.CreationIdentifier.Equals((Guid)patientFileParameter.PrescriptionIdentifier)))
									    || !patientFileParameter.PrescriptionIdentifier.IsLocalIdentifier()))
									{
										// The early return skips the view, the final activation
										// and both callbacks.
										SetActiveWorkflow(prescriptionSlaveWorkflow, false);
										return;
									}
								}
							}

							// A matching workflow is open but locked or does not match, so the
							// prescription view loads read-only.
							rxLoadingParameter.IsReadOnly = true;
						}
					}
					if (patientFileParameter.NoSelectionPrescriptionIfNotFound)
					{
						rxLoadingParameter.SelectMode = rxLoadingParameter.SelectMode | SelectionMode.NoSelectionIfNotFound;
					}
					var viewParameters = new ViewParameterCollection {
						{
							typeof(RxLoadingParameters).Name, rxLoadingParameter
						}
					};
					if (migthHaveToSetExistingConsultationWorkfowAsActive)
					{
						SetActiveWorkflowWithoutManageView(consultation, false, false);
						migthHaveToSetExistingConsultationWorkfowAsActive = false;
					}
					// The display metric brackets only the ShowView call, and only when
					// IsDisplayRxSummary allows it.
					if (IsDisplayRxSummary(patientFileParameter)) {
						DisplayRxSummaryMetricLogger.StartDisplayRxSummary();
					}
					ShowView(ViewportViews.PrescriptionRead, viewParameters);
					if (IsDisplayRxSummary(patientFileParameter)) {
						DisplayRxSummaryMetricLogger.CompleteDisplayRxSummary();
					}
					
				}
				else if (patientFileParameter.ShowProfessionalService)
				{
					// Same reuse rule as for prescriptions: an active, unlocked workflow for the
					// service is activated and nothing else happens. A locked one falls through to
					// the normal view without a read-only flag.
					var prescriptionSlaveWorkflow = FindWorkflowByIdentifier(new FindWorkflowPrescriptionParameters
					{
						PrescriptionIdentifier = patientFileParameter.ProfessionalServiceUniqueId
					});
					if (prescriptionSlaveWorkflow.IsActiveWorkflow() && !_applicationContext.IsWorkflowLocked(prescriptionSlaveWorkflow))
					{
						SetActiveWorkflow(prescriptionSlaveWorkflow, false);
						return;
					}
					var profesionalServiceLoadingParameter = new ProfessionalServiceLoadingParameters
					{
						PatientUniqueId = patientFileParameter.PatientIdentifier,
						ProfessionalServiceUniqueId = patientFileParameter.ProfessionalServiceUniqueId
					};
					var viewParameters = new ViewParameterCollection {
						{
							typeof(ProfessionalServiceLoadingParameters).Name, profesionalServiceLoadingParameter
						}
					};
					ShowView(ViewportViews.ProfessionalServices, viewParameters);
				}
				else if (patientFileParameter.ShowCarePlanNote || patientFileParameter.ShowCarePlanNoteGroup) {
					var carePlanNoteLoadingParameter = new CarePlanNoteLoadingParameters
					{
						PatientUniqueId = patientFileParameter.PatientIdentifier,
						CarePlanNoteUniqueId = patientFileParameter.CarePlanNoteUniqueId,
						SelectGroup = patientFileParameter.ShowCarePlanNoteGroup
					};
					if (!patientFileParameter.ShowCarePlanNoteGroup) {
						var carePlanNoteSlaveWorkflow = FindWorkflowByIdentifier(new FindWorkflowPrescriptionParameters {
							PrescriptionIdentifier = patientFileParameter.CarePlanNoteUniqueId
						});
						if (carePlanNoteSlaveWorkflow.IsActiveWorkflow()) {
							if (!_applicationContext.IsWorkflowLocked(carePlanNoteSlaveWorkflow)) {
								SetActiveWorkflow(carePlanNoteSlaveWorkflow, false);
								return;
							}
							// An open care plan note workflow that is locked is shown read-only.
							carePlanNoteLoadingParameter.IsReadOnly = true;
						}
					}
					var viewParameters = new ViewParameterCollection {
						{
							typeof(CarePlanNoteLoadingParameters).Name, carePlanNoteLoadingParameter
						}
					};
					if (migthHaveToSetExistingConsultationWorkfowAsActive) {
						SetActiveWorkflowWithoutManageView(consultation, false, false);
						migthHaveToSetExistingConsultationWorkfowAsActive = false;
					}
					ShowView(ViewportViews.CarePlanNote, viewParameters);
				}
				else if (patientFileParameter.ShowPreAuthorizedRefills) {

					// Switches the view and the active workflow to the consultation and sets the
					// active patient from it before starting the refills view. The activation flag
					// is not cleared here, so the fallback at the end can still activate the
					// consultation.
					ManageCurrentView(new Event.CurrentWorkflowChangingEvent { NewWorkflow = consultation });
					SetViewActiveWorkflow(consultation, false);
					_applicationContext.ActivePatient = (PatientDataContract)consultation.GetPatientDataContract(true, false);
					StartPreAuthorizedRefillsPatientView(consultation, true); 
				}
				else if (patientFileParameter.ShowPayments)
				{
					// The patient file is shown first when the current master is a patient
					// workflow for a different instance than the requested patient.
					if (CurrentMasterWorkflowDataContext.WorkflowType == Infrastructure.DataContract.Workflow.WorkflowType.Patient && CurrentMasterWorkflowDataContext.InstanceId != patientFileParameter.PatientIdentifier)
					{
						ShowView(ViewportViews.PatientRead, patientIdentifier: patientFileParameter.PatientIdentifier);
					}

					// The invoice tab is selected only when an invoice identifier is given.
					var workOrderLoadingParameters = new WorkOrderLoadingParameters
					{
						PatientUniqueId = patientFileParameter.PatientIdentifier,
						WorkOrderUniqueId = patientFileParameter.WorkOrderUniqueId,
						SelectingParameters = new WorkOrderSelectingParameters {
							InvoiceUniqueId = patientFileParameter.InvoiceUniqueId,
							SelectInvoiceTab = patientFileParameter.InvoiceUniqueId != null
						}
					};
					var viewParameters = new ViewParameterCollection {
						{
							typeof(WorkOrderLoadingParameters).Name, workOrderLoadingParameters
						}
					};
					ShowView(ViewportViews.WorkOrdersView, viewParameters);
				}
			}
			// Fallback activation for paths that did not clear the flag, such as no view
			// requested, a professional service or payments.
			if (migthHaveToSetExistingConsultationWorkfowAsActive)
			{
				SetActiveWorkflowContext(new Infrastructure.Workflow.Client.ActiveWorkflowParameters(consultation)
				{
					IgnoreSwitchingView = patientFileParameter.MustIgnoreViewSwitching
				});
			}
			// The master callback fires only for consultations created by this call; the slave
			// callback fires for new and existing ones.
			if (!consultationAlreadyExist && patientFileParameter.CreateMasterWorkflowCallback != null)
			{
				patientFileParameter.CreateMasterWorkflowCallback(GetCreateMasterWorkflowCallbackResult(consultation));
			}
			if (patientFileParameter.SlaveWorkflowToCreateForMasterCallback != null)
			{
				patientFileParameter.SlaveWorkflowToCreateForMasterCallback(consultation);
			}
		}

		/// <summary>
		/// True only when the metric is enabled, a parameter is given, view switching is not
		/// ignored, and a forced prescription selection is shown.
		/// </summary>
		private bool IsDisplayRxSummary(ConsultationPatientFileParameter patientFileParameter)
		{
			if (!DisplayRxSummaryMetricLogger.Enabled) {
				return false;
			}

			if (patientFileParameter == null) {
				return false;
			}

			if (patientFileParameter.MustIgnoreViewSwitching) {
				return false;
			}

			if (patientFileParameter.ForceSelectionPrescription && patientFileParameter.ShowPrescription) {
				return true;
			}

			return false;
		}

		/// <summary>
		/// Success requires a Patient workflow with no UpdatePatient slave. Example: a patient
		/// master whose slaves include one UpdatePatient workflow yields Success false; both
		/// identifiers in the result are the consultation's instance id.
		/// </summary>
		private CreateMasterWorkflowCallbackResult GetCreateMasterWorkflowCallbackResult(IWorkflowDataContext consultation)
		{
			MasterWorkflow masterWorkflow = WorkflowList[consultation.InstanceId];
			bool stuffHasLanded = consultation.WorkflowType == Infrastructure.DataContract.Workflow.WorkflowType.Patient && masterWorkflow.Slave.All(s => s.Value.WorkflowType != Infrastructure.DataContract.Workflow.WorkflowType.UpdatePatient);
			return new CreateMasterWorkflowCallbackResult
			{
				PatientUniqueId = consultation.InstanceId,
				Success = stuffHasLanded,
				MasterWorkflowInstanceId = consultation.InstanceId
			};
		}

		/// <summary>
		/// Returns null for an empty identifier. Otherwise it scans every slave of every master
		/// workflow in enumeration order and returns the first whose key, together with its
		/// additional keys, matches the identifier.
		/// </summary>
		private IWorkflowDataContext FindWorkflowByIdentifier(FindWorkflowPrescriptionParameters findParameters)
		{
			if (findParameters.PrescriptionIdentifier != default(Guid) && !string.IsNullOrEmpty(findParameters.PrescriptionIdentifier))
			{
				return (from a in from r in WorkflowList.Values
					                 from rw in r.Slave.Values
					                 select new
					                 {
						                 masterWorkflow = r,
						                 slaveWorkflow = rw
					                 }
					where a.slaveWorkflow.Key.IsExistingInstance(a.slaveWorkflow.AdditionnalKeys, findParameters.PrescriptionIdentifier)
					select a.slaveWorkflow).FirstOrDefault();
			}
			return null;
		}

		/// <summary>
		/// Deactivates only a live active workflow that is not a patient, patient checkout or
		/// deactivated-decisions review workflow. Nothing happens when no proxy is associated with
		/// it.
		/// </summary>
		private void StashActiveWorkflow()
		{
			if (ActiveWorkflow != null && ActiveWorkflow.WorkflowType != Infrastructure.DataContract.Workflow.WorkflowType.Patient && ActiveWorkflow.WorkflowType != Infrastructure.DataContract.Workflow.WorkflowType.PatientCheckout && ActiveWorkflow.WorkflowType != Infrastructure.DataContract.Workflow.WorkflowType.PatientDeactivatedDecisionsNeedReview && ActiveWorkflow.IsAlive())
			{
				var activeWorkflowProxy = _workflowClientManager.GetAssociatedProxy(ActiveWorkflow.WorkflowType, ActiveWorkflow);
				if (activeWorkflowProxy != null)
				{
					activeWorkflowProxy.Deactivate(ActiveWorkflow, null);
				}
			}
		}

		/// <summary>
		/// True when no workflow is active or when the active one is a different instance than the
		/// consultation.
		/// </summary>
		private bool HaveToIgnoreNextActiveWorkflow(IWorkflowDataContext existingConsultation)
		{
			if (ActiveWorkflow != null)
			{
				return !ActiveWorkflow.InstanceId.Equals(existingConsultation.InstanceId);
			}
			return true;
		}
	}
}
