/*
 * Drives the Rx data entry smart popup of the shell ribbon. An RxDataEntry show event supplies the
 * popup data. The handler starts a manage-dashboard-tile workflow for the responsible, then asks
 * the transaction controller for the tile details. A callback turns those details into child work
 * order view models. Proceed turns the actions chosen on checked work orders into task status
 * changes, image attachments and an optional patient-file workflow request, which ClosePopup hands
 * to the workflow controller. Closing, by any path, publishes a hide event and resets all state
 * for the next show.
 */
using Unity;
using Infrastructure.Common.Extension;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Diagnostic;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Prescription;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Enums;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Interface;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Common;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.DataContract.Transaction;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.Module.Transaction.Controllers;
using Pharmacy.Presentation.Module.Transaction.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Transaction.Enum;
using Pharmacy.Presentation.Module.Transaction.ViewModels;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.Workflow;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;


namespace Pharmacy.Presentation.Module.Transaction.CompositeViewModels
{
    /// <summary>
    /// Child work order view models receive this instance as both of their parents. They call
    /// WorkOrderSelectionChanged so the warnings and ProceedCommand are re-evaluated.
    /// </summary>
    public class RxDataEntryCompositeViewModel : CompositeViewModel, IRxDataEntryWorkOrderViewModelParent, IWorkOrderBasicInfoViewModelParent
    {
		#region Fields

		/// <summary>
		/// Set only when StartManageDashboardTile reports a new context. It is passed to
		/// CancelManageDashboardTile on close and cleared by a full InitializeData.
		/// </summary>
		private IWorkflowDataContext _workflowDataContext;
		/// <summary>
		/// Comes from the show event. While it is null, LockResponsible and LoadData return at
		/// once, and Proceed starts no patient workflow.
		/// </summary>
		private RxDataEntryDashboardTilePopupAdditionalData _rxDataEntryDashboardTilePopupAdditionalData;
		/// <summary>
		/// Stays null until GetRxDataEntryDashboardTileDetailsCallback runs. IsAnimalFile,
		/// IsPatientPharmacyLink and Proceed read the patient from it.
		/// </summary>
		private RxDataEntryDashboardTileDetailsDataContract _rxDataEntryDashboardTileDetails;

		/// <summary>
		/// Each factory is invoked only on first access of its property, not in the constructor.
		/// </summary>
		private readonly Lazy<ITransactionController> _transactionController;
        private readonly Lazy<IWorkflowClientController> _workflowClientController;
        private readonly Lazy<IPatientDataHandler> _patientDataHandler;
        protected ITransactionController TransactionController => _transactionController.Value;
        protected IWorkflowClientController WorkflowClientController => _workflowClientController.Value;
        private IPatientDataHandler PatientDataHandler => _patientDataHandler.Value;

        private string _responsibleAndPatientInfoHeader;
		private string _responsibleLockWarningText;
		private ObservableCollection<RxDataEntryWorkOrderViewModel> _workOrders;

		/// <summary>
		/// True only while the show event is handled, so UpdateResponsibleLockStatusesEvent does
		/// not write lock text during that time.
		/// </summary>
		private bool _smartPopupIsShowing;
		private bool _isLoading;

		#endregion

		#region Constructeur	

		public RxDataEntryCompositeViewModel(
			Func<ITransactionController> transactionControllerFactory
			, Func<IWorkflowClientController> workflowClientControllerFactory
			, Func<IPatientDataHandler> patientDataHandlerFactory)
            : base()
        {
            this._transactionController = new Lazy<ITransactionController>(transactionControllerFactory);
            this._workflowClientController = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);
            this._patientDataHandler = new Lazy<IPatientDataHandler>(patientDataHandlerFactory);

            // Must be created before InitializeData, because the WorkOrders setter calls
            // ProceedCommand.RaiseCanExecuteChanged.
            ProceedCommand = new DelegateCommand(ProceedCommandExecute, ProceedCommandCanExecute);
            CancelCommand = new DelegateCommand(CancelCommandExecute);

			// Creates the empty WorkOrders collection that the details callback later adds to.
			this.InitializeData();

			EventManager.Subscribe<ApplicationInactiveEvent>((a) =>
			{
				ClosePopup();
			});

			EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
			{
				// Hide events published by ClosePopup carry Show = false, so this handler ignores
				// them.
				if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.RxDataEntry)
				{
					_smartPopupIsShowing = true;
					// The as-cast yields null when the event carries no additional data.
					// LockResponsible and LoadData then do nothing.
					_rxDataEntryDashboardTilePopupAdditionalData = (e as ShowShellRibbonMenuSmartPopupEventWithData<RxDataEntryDashboardTilePopupAdditionalData>)?.AdditionalData;

					// Full lock mode: starts the dashboard tile workflow unless one is already
					// active.
					LockResponsible(updateLockTextOnly: false);
					LoadData();
					// LoadData sets IsLoading true until its callback runs, so lock text updates
					// stay suppressed after this flag is reset.
					_smartPopupIsShowing = false;
				}
			});

			EventManager.Subscribe<PrintPreviewClosedEvent>(e =>
			{
				// Only a validated print preview closes the popup.
				if (e.Action == PrintPreviewAction.Validate)
					this.ClosePopup();
			});

			EventManager.Subscribe<UpdateResponsibleLockStatusesEvent>(e =>
			{
				// if workflow is not initialized yet, we don't need to update text lock for this workflow
				// else, we will show 2 lock text for the same workflow
				if (!_smartPopupIsShowing
					&& !IsLoading)
					LockResponsible(updateLockTextOnly: true, workflows: e.Workflows);
			});
		}
		#endregion

		#region Propriétés

		public string ResponsibleAndPatientInfoHeader
		{
			get => _responsibleAndPatientInfoHeader;
			set
			{
				_responsibleAndPatientInfoHeader = value;

				RaisePropertyChanged(() => ResponsibleAndPatientInfoHeader);
			}
		}

		/// <summary>
		/// False until the details have loaded, because the patient comes from the callback data.
		/// </summary>
		public bool IsAnimalFile => _rxDataEntryDashboardTileDetails?.FullPatient?.IsAnimalFile() ?? false;


		public string ResponsibleLockWarningText
		{
			get => _responsibleLockWarningText;
			set
			{
				_responsibleLockWarningText = value;
				RaisePropertyChanged(() => ResponsibleLockWarningText);
			}
		}

		public ObservableCollection<RxDataEntryWorkOrderViewModel> WorkOrders
		{
			get => _workOrders;
			set
			{
				_workOrders = value;

				RaisePropertyChanged(() => WorkOrders);

				ProceedCommand.RaiseCanExecuteChanged();
			}
		}

		public bool IsLoading
		{
			get => _isLoading;

			set
			{
				_isLoading = value;
				RaisePropertyChanged(() => IsLoading);
				// The required-work-order warning depends on IsLoading, so it is re-raised here.
				RaisePropertyChanged(() => IsOneWorkOrderRequiredWarningVisible);

				ProceedCommand.RaiseCanExecuteChanged();
			}
		}


		public bool IsOneWorkOrderRequiredWarningVisible
		{
			get
			{
				// A null WorkOrders gives null, which is not equal to false, so the warning stays
				// hidden. An empty or fully unchecked list gives Any() false, so the warning
				// shows.
				return !IsLoading
					&& WorkOrders?.Any(wo => wo.IsChecked) == false;
			}
		}

		public bool IsAllWorkOrderValidWarningVisible
		{
			get
			{
				// All() is true on an empty list, so this warning only shows when some work order
				// has IsWorkOrderValid false. It also stays hidden while the required-work-order
				// warning is shown.
				return !IsOneWorkOrderRequiredWarningVisible
					&& WorkOrders?.All(wo => wo.IsWorkOrderValid) == false;
			}
		}

		public bool IsPatientPharmacyLink => _rxDataEntryDashboardTileDetails?.FullPatient?.IsPharmacyLink() ?? false;

		/// <summary>
		/// The configuration flag is read each time this getter runs. The patient must not be
		/// pharmacy-linked, and the popup data must carry a user account.
		/// </summary>
		public bool IsUnlinkedPatientIndicatorVisible =>
			ViewModelFactory.ApplicationContext.GetConfiguration<PharmacyLinkEnablingOptions>(Infrastructure.DataContract.Enum.ConfigurationProperty.PharmacyLinkEnablingOptions).HasFlag(PharmacyLinkEnablingOptions.ActivateUnlinkedPatientIndicator)
			&& !IsPatientPharmacyLink
			&& _rxDataEntryDashboardTilePopupAdditionalData?.UserAccountGuid != default;

		#endregion

		#region Commandes

		public DelegateCommand ProceedCommand { get; private set; }

		/// <summary>
		/// workflowToStart stays null unless patient, work orders and popup data are all present.
		/// ClosePopup runs in every case.
		/// </summary>
		private void ProceedCommandExecute()
		{
			var workflowToStart = default(StartConsultationPatientFileDataContract);
			if (_rxDataEntryDashboardTileDetails?.FullPatient != null
				&& WorkOrders != null
				&& _rxDataEntryDashboardTilePopupAdditionalData != null)
			{
				var refillIdsToCollapse = new List<Guid>();
				var renewalIdsToCollapse = new List<Guid>();

				var createPrescriptionContexts = new List<WorkflowCreatePrescriptionOptionDataContract>();
				var taskUniqueIdWithStatus = new List<ChangeTaskItemStatusDataContract>();

				foreach (var workOrder in WorkOrders)
				{
					// Unchecked work orders add nothing. Within a checked one, only items whose
					// CanProcessTask is true are handled.
					if (workOrder.IsChecked)
					{
						// NewRxs
						foreach (var newRx in workOrder.NewRxs.Where(i => i.CanProcessTask))
						{
							switch (newRx.SelectedAction)
							{
							// A refusal completes the task, stores the refusal reason as the
							// completion note, and asks for work order validation if needed.
							case RxDataEntryNewRxAction.Refuse:
								taskUniqueIdWithStatus.Add(
									new ChangeTaskItemStatusDataContract(new Infrastructure.DataContract.DataContractBase(newRx.TaskItemUniqueId), TaskItemStatus.Completed)
									{
										CompletionNote = newRx.RefusalReason,
										InitiateWorkOrderValidationIfNeeded = true
									});
								break;
							case RxDataEntryNewRxAction.CreateRxAndRefill:
							case RxDataEntryNewRxAction.CreateDeferredRx:
								// Both actions build a prescription-from-document context. A
								// deferred Rx gets a null ServiceDate; otherwise ServiceDate is
								// now in UTC.
								createPrescriptionContexts.Add(
									new WorkflowCreatePrescriptionOptionDataContract
									{
										CreatePrescriptionFromDocument = new CreatePrescriptionFromDocumentDataContract
										{
											TaskItemUniqueId = newRx.TaskItemUniqueId,
											UserAccountGuid = _rxDataEntryDashboardTilePopupAdditionalData.UserAccountGuid,
											WrittenDate = newRx.TaskItemCreationDate,
											ServiceDate = newRx.SelectedAction != RxDataEntryNewRxAction.CreateDeferredRx ? DateTime.UtcNow : null
										},
										FileInfoUniqueIds = newRx.TaskItemFileUniqueIds
									});
								break;
							case RxDataEntryNewRxAction.LinkFiles:
								var patientAttachedImagesContract = new PatientAttachedImagesDataContract
								{
									Patient = new Infrastructure.DataContract.DataContractBase(_rxDataEntryDashboardTileDetails.FullPatient.UniqueId),
									AttachedImages = newRx.TaskItemFileUniqueIds.ToArray(),
									AttachedDate = DateTime.UtcNow
								};

								// The images are inserted right away, during the loop, before any
								// task status change is sent.
								PatientDataHandler.InsertImages(patientAttachedImagesContract);

								taskUniqueIdWithStatus.Add(new ChangeTaskItemStatusDataContract(new Infrastructure.DataContract.DataContractBase(newRx.TaskItemUniqueId), TaskItemStatus.Completed)
								{
									InitiateWorkOrderValidationIfNeeded = true
								});

								break;
							}
						}

						// TransferRxs
						foreach (var transferRx in workOrder.TransferRxs.Where(i => i.CanProcessTask))
						{
							switch (transferRx.SelectedAction)
							{
							case RxDataEntryTransferRxAction.Refuse:
								taskUniqueIdWithStatus.Add(
									new ChangeTaskItemStatusDataContract(new Infrastructure.DataContract.DataContractBase(transferRx.TaskItemUniqueId), TaskItemStatus.Completed)
									{
										CompletionNote = transferRx.RefusalReason,
										InitiateWorkOrderValidationIfNeeded = true
									});
								break;
							case RxDataEntryTransferRxAction.CreateTransferAndRefill:
							case RxDataEntryTransferRxAction.CreateDeferredTransfer:
								// The task payload gives the establishment id for the transfer-in
								// context.
								var transferRequestPayload = transferRx.TaskItem?.Payload.DeserializeTransferRxRequest();
								createPrescriptionContexts.Add(
									new WorkflowCreatePrescriptionOptionDataContract
									{
										CreatePrescriptionFromDocument = new CreatePrescriptionFromDocumentDataContract
										{
											TaskItemUniqueId = transferRx.TaskItemUniqueId,
											UserAccountGuid = _rxDataEntryDashboardTilePopupAdditionalData.UserAccountGuid,
											WrittenDate = transferRx.TaskItemCreationDate,
											ServiceDate = transferRx.SelectedAction != RxDataEntryTransferRxAction.CreateDeferredTransfer ? DateTime.UtcNow : null
										},
										FileInfoUniqueIds = transferRx.TaskItemFileUniqueIds,
										TransferContextOverride = new WorkflowTransferPrescriptionContextDataContract
										{
											TransferType = Pharmacy.DataContract.Prescription.Enum.TransferType.In,
											TransferInType = Pharmacy.DataContract.Prescription.Enum.TransferInType.CreateNewRx,
											ContactedEstablishment = null,
											ContactedEstablishmentUniqueId = Guid.TryParse(transferRequestPayload.EstablishmentUniqueId, out var establishmentUniqueId) ? establishmentUniqueId : (Guid?)null,
											EstablishmentFaxNumber = null,
											EstablishmentDisLocationId = null,
											ContactedPharmacist = null,
											NumberOfTransferredRefills = "1",
											IsFullTransfer = false,
											IsAutomaticTransfer = false
										}
									});
								break;
							case RxDataEntryTransferRxAction.LinkFiles:
								var patientAttachedImagesContract = new PatientAttachedImagesDataContract
								{
									Patient = new Infrastructure.DataContract.DataContractBase(_rxDataEntryDashboardTileDetails.FullPatient.UniqueId),
									AttachedImages = transferRx.TaskItemFileUniqueIds.ToArray(),
									AttachedDate = DateTime.UtcNow
								};

								PatientDataHandler.InsertImages(patientAttachedImagesContract);

								taskUniqueIdWithStatus.Add(new ChangeTaskItemStatusDataContract(new Infrastructure.DataContract.DataContractBase(transferRx.TaskItemUniqueId), TaskItemStatus.Completed)
								{
									InitiateWorkOrderValidationIfNeeded = true
								});

								break;
							case RxDataEntryTransferRxAction.CallPharmacyWithoutProceeding:
								// The task goes back to NotStarted with the transfer comment as
								// its note. Unlike the other cases, it requests no work order
								// validation.
								taskUniqueIdWithStatus.Add(
									new ChangeTaskItemStatusDataContract(new Infrastructure.DataContract.DataContractBase(transferRx.TaskItemUniqueId), TaskItemStatus.NotStarted)
									{
										CompletionNote = transferRx.TransferComment
									});
								break;
							}
						}

						// Refills
						if (workOrder.Refills != null)
						{
							// Refills without a prescription identifier cannot be collapsed, so
							// they are skipped.
							refillIdsToCollapse.AddRange(
								workOrder.Refills.Where(i => i.CanProcessTask && i.PrescriptionIdentifier.HasValue)
								.Select(i => i.PrescriptionIdentifier.Value));
						}

						// Renewals
						if (workOrder.RenewRxs != null)
						{
							renewalIdsToCollapse.AddRange(
								workOrder.RenewRxs.Where(i => i.CanProcessTask && i.PrescriptionIdentifier.HasValue)
								.Select(i => i.PrescriptionIdentifier.Value));
						}
					}
				}

				// All collected status changes go in a single batched call, and only when there is
				// at least one.
				if (taskUniqueIdWithStatus.Any())
				{
					TransactionController.ChangeTaskItemsStatus(taskUniqueIdWithStatus);
				}

				var prescriptionIdentifierCustomCheckedCollection = new List<Guid>();
				// Refills take precedence. With 2 refill ids and 3 renewal ids, only the 2 refill
				// ids are passed on. Renewal ids are used only when no refill id was collected.
				if (refillIdsToCollapse.Any())
				{
					prescriptionIdentifierCustomCheckedCollection.AddRange(refillIdsToCollapse);
				}
				else
				{
					prescriptionIdentifierCustomCheckedCollection.AddRange(renewalIdsToCollapse);
				}

				// este prescriptionIdentifierCustomCheckedCollection n'est vraiment valide que lorsque prescriptionIdentifierCustomCheckedCollection.Any() est TRUE
				// createPrescriptionContexts pourrait quand même contenir plusieurs context s'il n'y a pas de prescriptionIdentifierCustomCheckedCollection transmis
				if (prescriptionIdentifierCustomCheckedCollection.Any() || createPrescriptionContexts.Any())
				{
					// Opens the prescription view of the patient file, not the file itself.
					var patientFileParameter = new ConsultationPatientFileParameter(_rxDataEntryDashboardTileDetails.FullPatient.UniqueId, true, false, false, null)
					{
						ShowPatientFile = false,
						ShowPrescription = true
					};

					if (prescriptionIdentifierCustomCheckedCollection.Any())
					{
						patientFileParameter.PrescriptionIdentifierCustomCheckedCollection = prescriptionIdentifierCustomCheckedCollection;
					}

					// The creation contexts are attached even when the list is empty, as long as
					// some prescription ids were collected.
					workflowToStart = new StartConsultationPatientFileDataContract
					{
						PatientUniqueId = _rxDataEntryDashboardTileDetails.FullPatient.UniqueId,
						PatientFileParameter = patientFileParameter,
						CreatePrescriptionOptions = createPrescriptionContexts
					};
				}
			}

			ClosePopup(workflowToStart);
		}

		/// <summary>
		/// Proceed is disabled during loading and whenever either warning is visible.
		/// </summary>
		private bool ProceedCommandCanExecute()
		{
			return !IsLoading
				&& !IsOneWorkOrderRequiredWarningVisible
				&& !IsAllWorkOrderValidWarningVisible;
		}

		public DelegateCommand CancelCommand { get; private set; }

		private void CancelCommandExecute()
		{
			ClosePopup();
		}

		#endregion

		#region Responsible lock

		/// <summary>
		/// Has two modes. Text-only mode recomputes the warning from the workflows it is given.
		/// Full mode starts the manage-dashboard-tile workflow.
		/// </summary>
		private void LockResponsible(bool updateLockTextOnly, IEnumerable<IWorkflowDataContext> workflows = null)
		{
			if (_rxDataEntryDashboardTilePopupAdditionalData == null)
			{
				return;
			}

			if (updateLockTextOnly)
			{
				var lockText = default(string);
				if (workflows != null && workflows.Any())
				{
					// Keeps the workflows whose additional keys include the responsible as a
					// health professional.
					var workflowForResponsible = workflows.Where(i => i.AdditionnalKeys.IsExistingAdditionnalKey(_rxDataEntryDashboardTilePopupAdditionalData.ResponsibleUniqueId, AdditionnalKeyIdentifierType.HealthProfessional));

					if (WorkflowClientController.ActiveWorkflow != null)
					{
						// Excludes this popup's own active workflow, so its own lock is not
						// reported as a conflict.
						workflowForResponsible = workflowForResponsible.Where(i => i.InstanceId != WorkflowClientController.ActiveWorkflow.InstanceId);
					}

					if (workflowForResponsible.Any())
					{
						var workflowDataContext = workflowForResponsible.First();
						// Only the first conflicting workflow is described. With no workflows, or
						// no match, lockText stays null and the warning is cleared.
						lockText = workflowDataContext.FormatAlreadyInUse(WorkflowType.ManageDashboardTile, true);
					}
				}

				ResponsibleLockWarningText = lockText;
				return;
			}
			else if (WorkflowClientController.ActiveWorkflow != null)
			{
				// c'st déjà locké
				return;
			}

			WorkflowClientController.StartManageDashboardTile(
				_rxDataEntryDashboardTilePopupAdditionalData.ResponsibleUniqueId,
				(context, isNew) => {
					// A reused context is made active but not stored, so _workflowDataContext
					// keeps only a context this popup created.
					if (isNew)
					{
						_workflowDataContext = context;
					}

					WorkflowClientController.SetActiveWorkflow(context);
				}
				, (lockedText) =>
				{
					// Called with the text describing who already holds the lock.
					ResponsibleLockWarningText = lockedText;
				});
		}

		public void UnlockResponsibleAndStartPatientWfIfNeeded(StartConsultationPatientFileDataContract startConsultationPatientFile)
		{
			// Passes the stored context, which may be null, together with the optional
			// patient-file request built by Proceed.
			WorkflowClientController.CancelManageDashboardTile(_workflowDataContext, startConsultationPatientFile);
		}

		#endregion

		#region Public methodes

		private void LoadData()
		{
			if (_rxDataEntryDashboardTilePopupAdditionalData == null)
				return;

			// header
			var responsibleFullName = _rxDataEntryDashboardTilePopupAdditionalData.ResponsibleFullName();
			var patientFullName = _rxDataEntryDashboardTilePopupAdditionalData.PatientFullName();

			// When responsible and patient are the same person, only one name is shown. Otherwise
			// the resource format takes the responsible first and the patient second.
			if (responsibleFullName == patientFullName)
				ResponsibleAndPatientInfoHeader = patientFullName;
			else
				ResponsibleAndPatientInfoHeader = string.Format(Resources.RxDataEntryCompositeViewModel.ResponsibleAndPatientInfoHeader, responsibleFullName, patientFullName);

			// Disables Proceed and hides both warnings until the callback resets the flag.
			IsLoading = true;

			var request = new GetRxDataEntryDashboardTileDetailsRequestDataContract
			{
				UserAccountGuid = _rxDataEntryDashboardTilePopupAdditionalData.UserAccountGuid,
				PatientUniqueId = _rxDataEntryDashboardTilePopupAdditionalData.PatientUniqueId
			};

			TransactionController.GetRxDataEntryDashboardTileDetails(request, GetRxDataEntryDashboardTileDetailsCallback);
		}

		private void GetRxDataEntryDashboardTileDetailsCallback(RxDataEntryDashboardTileDetailsDataContract details)
		{
			_rxDataEntryDashboardTileDetails = details;

            // When the details or their work orders are null, no work order is built, but
            // IsLoading is still reset below.
            if (_rxDataEntryDashboardTileDetails?.WorkOrders != null)
            {
				if (_rxDataEntryDashboardTileDetails.ResponsibleFullPatient != null)
				{
					var defaultPhoneEntry = _rxDataEntryDashboardTileDetails.ResponsibleFullPatient.DefaultPhoneEntry();
					if (defaultPhoneEntry != null)
					{
						var phoneNumberFormatted = PhoneNumberFormatter.GetFormattedPhoneNumberWithExtension(defaultPhoneEntry.TypeValue, defaultPhoneEntry.PhoneExtension, true);

						// Appends the formatted phone to the header set in LoadData. A refresh
						// clears the header first, so the phone is not appended twice.
						ResponsibleAndPatientInfoHeader = $"{ResponsibleAndPatientInfoHeader} - {phoneNumberFormatted}";
					}
				}

				foreach (RxDataEntryWorkOrderDataContract rxDataEntryWorkOrder in _rxDataEntryDashboardTileDetails.WorkOrders)
				{
					// Entries without a work order or task list are skipped.
					if (rxDataEntryWorkOrder.WorkOrder != null
							&& rxDataEntryWorkOrder.Tasks != null)
					{
						// A new child is resolved from the container for each entry and loaded
						// with this instance as both parents.
						var workOrderViewModel = ViewModelFactory.ViewModelContainer.Resolve<RxDataEntryWorkOrderViewModel>();
						workOrderViewModel.LoadData(this, this, rxDataEntryWorkOrder, true);
						// Only the first work order added gets the initial focus.
						if (!WorkOrders.Any())
						{
							workOrderViewModel.AsInitialFocused = true;
						}
						WorkOrders.Add(workOrderViewModel);
					}
				}

				// These properties depend on the new details and work orders, so bindings are told
				// to read them again.
				RaisePropertyChanged(() => IsAnimalFile);
				RaisePropertyChanged(() => IsOneWorkOrderRequiredWarningVisible);
				RaisePropertyChanged(() => IsAllWorkOrderValidWarningVisible);
				RaisePropertyChanged(() => IsUnlinkedPatientIndicatorVisible);

				ProceedCommand.RaiseCanExecuteChanged();
            }

			IsLoading = false;
		}

		private void InitializeData(bool refreshCurrentWorkOrders = false)
		{
			// A full reset also drops the lock context, the popup data and the lock text. A
			// refresh keeps them, so the responsible stays locked.
			if (refreshCurrentWorkOrders == false)
			{
				_workflowDataContext = null;
				_rxDataEntryDashboardTilePopupAdditionalData = null;

				ResponsibleLockWarningText = null;
			}
			_rxDataEntryDashboardTileDetails = null;
			ResponsibleAndPatientInfoHeader = null;

			// The existing collection is cleared rather than replaced, so views bound to it keep
			// the same instance.
			if (WorkOrders == null)
				WorkOrders = new ObservableCollection<RxDataEntryWorkOrderViewModel>();
			else
				WorkOrders.Clear();

			RaisePropertyChanged(() => IsAnimalFile);
			RaisePropertyChanged(() => IsUnlinkedPatientIndicatorVisible);

			IsLoading = false;
		}

		public void RefreshCurrentWorkOrder()
		{
			// Keeps the lock and popup data, then requests the details again.
			InitializeData(refreshCurrentWorkOrders: true);
			LoadData();
		}

		public void ClosePopup(StartConsultationPatientFileDataContract startConsultationPatientFile = null)
		{
			// Cancels any pending details request before the state is reset.
			TransactionController.CancelGetRxDataEntryDashboardTileDetails();

			// Unlocks the responsible and hands over any patient-file request.
			UnlockResponsibleAndStartPatientWfIfNeeded(startConsultationPatientFile);

			var evnt = new ShowShellRibbonMenuSmartPopupEvent
			{
				Show = false,
				SmartPopupType = ShellRibbonMenuSmartPopupType.RxDataEntry
			};

			// Tells the shell to hide the RxDataEntry popup. The show handler ignores this event
			// because Show is false.
			EventManager.Publish(evnt);

			// A full reset, so the next show event starts from empty state.
			InitializeData();
		}

		#endregion

		#region IRxDataEntryWorkOrderViewModelParent

		/// <summary>
		/// Child work orders call this when their checked state changes, because both warnings and
		/// ProceedCommand depend on it.
		/// </summary>
		public void WorkOrderSelectionChanged()
		{
			RaisePropertyChanged(() => IsOneWorkOrderRequiredWarningVisible);
			RaisePropertyChanged(() => IsAllWorkOrderValidWarningVisible);

			ProceedCommand.RaiseCanExecuteChanged();
		}

		#endregion
	}
}
