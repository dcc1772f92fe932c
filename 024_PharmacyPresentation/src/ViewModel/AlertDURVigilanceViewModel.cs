/*
 * Wraps a DUR vigilance alert from a workflow as a notification. The constructor copies the
 * severity, communication-error state, multilingual message and retry flag, and subscribes to
 * workflow-changing events. The commands send user actions to ManageNotification: accept is gated
 * by role according to severity, retry is allowed only while the alert's workflow is active, and
 * view details publishes a ShowDurWindowEvent carrying a PartialDurOperation. Severity also sets
 * the notification rank and the grouping key.
 */
using Infrastructure.Common.Extension;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Workflow;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel.Resources;
using Pharmacy.Presentation.Workflow.Event;
using System;
using System.Globalization;
using System.ServiceModel;
using System.Threading;
using System.Windows.Input;
using Infrastructure.DataContract.Common;

namespace Pharmacy.Presentation.ViewModel
{
	public class AlertDURVigilanceViewModel : NotificationBaseViewModel
	{
		private readonly StringDataContract _communicationErrorMessage;
		private readonly SoftwareLanguageDictionary _message;
		private readonly IWorkflowDataContext _workflowDataContext;
		private readonly Lazy<IPrescriptionServiceController> _prescriptionServiceController;
		/// <summary>
		/// Kept so that OnCurrentWorkflowChangingEvent can ask the retry command to re-check
		/// whether it can execute.
		/// </summary>
		private DelegateCommand<object> _notificationRetry;

		public AlertDURVigilanceViewModel(WorkflowDURVigilanceAlertDataContract alert, IModuleWorkflowProxy moduleWorkflowProxy, IWorkflowDataContext workflowDataContext, Func<IPrescriptionServiceController> prescriptionServiceController)
			: base(alert, moduleWorkflowProxy, workflowDataContext)
		{
			// The base constructor has already received alert by the time this check runs.
			if (alert == null)
			{
				throw new ArgumentNullException("alert");
			}

			Severity = alert.Severity;
			HasCommunicationError = alert.HasCommunicationError;
			_communicationErrorMessage = alert.CommunicationErrorMessage;
			// Keyed by software language. Message picks the entry that matches the current UI
			// culture.
			_message = new SoftwareLanguageDictionary(alert.Alert);
			_workflowDataContext = workflowDataContext;
			// The factory runs only on first use of PrescriptionServiceController, which happens
			// in the view-details path for transfer-view and pickup workflows.
			_prescriptionServiceController = new Lazy<IPrescriptionServiceController>(prescriptionServiceController);
			PrescriptionServiceUniqueId = alert.PrescriptionServiceUniqueId;
			DisplayRetryButton = alert.CanRetry;

			EventManager.Subscribe<CurrentWorkflowChangingEvent>(OnCurrentWorkflowChangingEvent);
		}

		private void OnCurrentWorkflowChangingEvent(CurrentWorkflowChangingEvent obj)
		{
			// The retry command can only run while its workflow is the active one, so a change of
			// workflow must re-evaluate it. It stays null if the retry command was never
			// requested.
			_notificationRetry?.RaiseCanExecuteChanged();
		}

		private Guid? PrescriptionServiceUniqueId { get; set; }

		protected IPrescriptionServiceController PrescriptionServiceController => _prescriptionServiceController.Value;

		public bool HasCommunicationError { get; }
		public bool DisplayRetryButton { get; }

		public string Message
		{
			get
			{
				// While there is a communication error, the alert text is hidden and
				// CommunicationErrorMessage is shown instead. At most one of the two is non-null.
				if (HasCommunicationError)
				{
					return null;
				}

				return _message[LanguageHelper.ConvertToSoftwareLanguage(Thread.CurrentThread.CurrentUICulture)];
			}
		}

		public string CommunicationErrorMessage
		{
			get
			{
				if (!HasCommunicationError || _communicationErrorMessage == null)
				{
					return null;
				}

				return _communicationErrorMessage.Current;
			}
		}

		public override ICommand NotificationDoubleClicked => null;

		public string WorkflowName
		{
			get
			{
				if (_workflowDataContext == null)
				{
					return string.Empty;
				}
				return _workflowDataContext.WorkflowType + " " + _workflowDataContext.Tag;
			}
		}

		public ICommand NotificationAccepted
		{
			get
			{
				Func<object, bool> canExecute;
				// Each higher blocking level widens the roles that may accept: Warning needs
				// FilledDispenser, BlockingLow adds Pharmacist, and BlockingMedium also adds
				// Dispenser. Any other level can always be accepted.
				switch (Severity)
				{
					case VigilanceBlockingAlertLevel.Warning:
						canExecute = _ => UserContextManager.HasCurrentUserRoleAccess(RoleAccessSignoff.FilledDispenser);
						break;
					case VigilanceBlockingAlertLevel.BlockingLow:
						canExecute = _ => UserContextManager.HasCurrentUserRoleAccess(RoleAccessSignoff.FilledDispenser) || UserContextManager.HasCurrentUserRoleAccess(RoleAccessSignoff.Pharmacist);
						break;
					case VigilanceBlockingAlertLevel.BlockingMedium:
						canExecute = _ => UserContextManager.HasCurrentUserRoleAccess(RoleAccessSignoff.FilledDispenser) || UserContextManager.HasCurrentUserRoleAccess(RoleAccessSignoff.Pharmacist) || UserContextManager.HasCurrentUserRoleAccess(RoleAccessSignoff.Dispenser);
						break;
					default:
						canExecute = _ => true;
						break;
				}

				// A new command is built on every get. Executing it signs off when the user holds
				// the pharmacist role and otherwise opens the alert.
				return new DelegateCommand<object>(
					o => ManageNotification(UserContextManager.HasPharmacistRole() ? WorkflowNotificationAction.Signoff : 
						WorkflowNotificationAction.Open), canExecute);
			}
		}

		public ICommand NotificationRetry
		{
			get
			{
				// Created once and then cached, so RaiseCanExecuteChanged reaches the same
				// instance that the view bound to.
				return _notificationRetry ?? (_notificationRetry = new DelegateCommand<object>(
					_ => ManageNotification(WorkflowNotificationAction.ForceDURAnalysis),
					_ => ApplicationContext.ActiveWorkflow != null && ApplicationContext.ActiveWorkflow.InstanceId == _workflowDataContext.InstanceId
				));
			}
		}

		/// <summary>
		/// Severity 0 and Reset both count as no severity. This flag is also the grouping key.
		/// </summary>
		public bool IsSeverityLevelNotZero => Severity != 0 && Severity != VigilanceBlockingAlertLevel.Reset;

		public ICommand NotificationViewDetails
		{
			get
			{
				return new DelegateCommand<object>(
					_ =>
					{
						// When the alert's workflow is not the active one, its prescription is
						// first extracted from the stash.
						if (ApplicationContext.ActiveWorkflow == null || !ApplicationContext.ActiveWorkflow.InstanceId.Equals(WorkflowDataContext.InstanceId))
							WorkflowDataContextExtensions.ExtractPrescriptionFromStash(WorkflowDataContext);

						var operation = new PartialDurOperation
						{
							WorkflowDataContext = WorkflowDataContext,
							AlertId = NotificationId,
							ForceAnalysis = false,
							AcceptCommand = () => ManageNotification(UserContextManager.HasPharmacistRole() ? WorkflowNotificationAction.Signoff : WorkflowNotificationAction.Open),
							Severity = Severity
						};

						// In these workflow types the prescription service is fetched
						// asynchronously and the window is published from the callback. Without a
						// PrescriptionServiceUniqueId, nothing is shown.
						if (WorkflowDataContext.WorkflowType == WorkflowType.TransferView || WorkflowDataContext.WorkflowType == WorkflowType.PickupInput)
						{
							if (!PrescriptionServiceUniqueId.HasValue)
							{
								return;
							}
							PrescriptionServiceController.GetPrescriptionService(PrescriptionServiceUniqueId.Value, s =>
							{
								operation.PrescriptionServiceDataContract = s;
								EventManager.Publish(new ShowDurWindowEvent { DurOperationStarted = operation });
							});
							return;
						}

						// All other workflow types take the prescription from the workflow's own
						// data context, then publish immediately.
						operation.PrescriptionServiceDataContract = (PrescriptionServiceDataContract)WorkflowDataContext.GetPrescriptionDataContext(out _, true);
						EventManager.Publish(new ShowDurWindowEvent { DurOperationStarted = operation });
					});
			}
		}

		public override int Rank => SeverityToRank(Severity);

		public VigilanceBlockingAlertLevel Severity { get; private set; }

		public override void OnLanguageChanged(CultureInfo e)
		{
			base.OnLanguageChanged(e);
			// Message depends on the UI culture, so bindings must read it again after a language
			// change.
			RaisePropertyChanged(() => Message);
		}

		protected override string GetNotificationGroupingKey()
		{
			// bool.ToString yields "True" or "False", which splits these alerts into two groups by
			// whether their severity counts.
			return IsSeverityLevelNotZero.ToString();
		}
	}
}
