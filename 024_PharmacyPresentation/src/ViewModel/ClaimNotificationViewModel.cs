/*
 * Turns one claim communication response into a notification: the text shown to the user, the
 * buttons offered, and the action sent back to the workflow when a button is pressed. The
 * constructor reads the response once. It sets a chain of Display flags, each built on the flags
 * set before it, then fills the response-code and insurer-message lists. Every change to a Display
 * property rebuilds RequestStatusAndButtonConfiguration by reflection, and that string becomes the
 * grouping key. The status text, Severity and Message are computed on every read from the stored
 * state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Input;

using Infrastructure.Common.ExternalSystem.MessageBuilders;
using Infrastructure.Common.ExternalSystem.MessageBuilders.Cpha;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.ExternalSystem.Enum;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Workflow;

using Microsoft.Practices.Prism.Commands;

using Pharmacy.DataContract.Claim;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Workflow;
using ClaimNotificationViewModelResources = Pharmacy.Presentation.ViewModel.Resources.ClaimNotificationViewModel;

namespace Pharmacy.Presentation.ViewModel
{
	/// <summary>
	/// Each command sets IsDetailOpen and sends one WorkflowNotificationAction through
	/// ManageNotification. The Display properties decide which of those commands the view offers.
	/// </summary>
	public class ClaimNotificationViewModel : NotificationBaseViewModel
	{
		/// <summary>
		/// Kept only for WorkflowName. It is assigned at the end of the constructor, after the
		/// flags and lists are set.
		/// </summary>
		private readonly IWorkflowDataContext _workflowDataContext;
		/// <summary>
		/// Raw third-party name. The ClaimSource getter adds the separator when it returns this
		/// value.
		/// </summary>
		private string _claimSource;
		private string _requestStatusAndButtonConfiguration;

		/// <summary>
		/// When the request was refused, this holds every response code. When it was accepted, the
		/// codes named in InsuranceMessagesToSkip are left out. It stays null if the constructor
		/// got no communication response.
		/// </summary>
		public List<CommunicationResponseCodeDataContract> ResponseCodes { get; private set; }

		/// <summary>
		/// Holds the non-empty MessageData1..3 lines, or the validation texts when
		/// SetValidationMessages finds any.
		/// </summary>
		public List<string> InsurerMessages { get; private set; }

		public StringDataContract ServerMessage { get; private set; }

		/// <summary>
		/// These four flags are fixed in the constructor. The status text and button choices are
		/// read from them later.
		/// </summary>
		private bool IsReversalClaimRefused { get; set; }

		private bool IsProviderClaimRefused { get; set; }

		private bool IsClaimValidation { get; set; }

		private bool IsProviderOffline { get; set; }

		private List<ClaimValidationMessage> ValidationMessages { get; set; }

		public string ClaimStatus { get; private set; }

		private bool _displayReasons;
		public bool DisplayReasons
		{
			get { return _displayReasons; }
			private set
			{
				if (value.Equals(_displayReasons))
				{
					return;
				}
				_displayReasons = value;
				RaisePropertyChanged(() => DisplayReasons);
			}
		}

		private bool _displaySynchronizePayment;
		public bool DisplaySynchronizePayment
		{
			get { return _displaySynchronizePayment; }
			private set
			{
				if (value.Equals(_displaySynchronizePayment))
				{
					return;
				}
				_displaySynchronizePayment = value;
				RaisePropertyChanged(() => DisplaySynchronizePayment);
			}
		}

		private bool _displayMoreInsurer;
		public bool DisplayMoreInsurer
		{
			get { return _displayMoreInsurer; }
			private set
			{
				if (value.Equals(_displayMoreInsurer))
				{
					return;
				}
				_displayMoreInsurer = value;
				RaisePropertyChanged(() => DisplayMoreInsurer);
			}
		}

		private bool _displayPayCash;
		public bool DisplayPayCash
		{
			get { return _displayPayCash; }
			private set
			{
				if (value.Equals(_displayPayCash))
				{
					return;
				}
				_displayPayCash = value;
				RaisePropertyChanged(() => DisplayPayCash);
			}
		}

		/// <summary>
		/// Unlike the other Display setters, this one raises a change notification even when the
		/// value is unchanged. Each assignment therefore reruns UpdateButtonConfiguration.
		/// </summary>
		private bool _displayQueuing;
		public bool DisplayQueuing
		{
			get { return _displayQueuing; }
			private set
			{
				_displayQueuing = value;
				RaisePropertyChanged(() => DisplayQueuing);
			}
		}

		private bool _displayRetry;
		public bool DisplayRetry
		{
			get { return _displayRetry; }
			private set
			{
				if (value.Equals(_displayRetry))
				{
					return;
				}
				_displayRetry = value;
				RaisePropertyChanged(() => DisplayRetry);
			}
		}

		private bool _displayModifyRx;
		public bool DisplayModifyRx
		{
			get { return _displayModifyRx; }
			private set
			{
				if (value.Equals(_displayModifyRx))
				{
					return;
				}
				_displayModifyRx = value;
				RaisePropertyChanged(() => DisplayModifyRx);
			}
		}

		private bool _displayModifyClinicalService;
		public bool DisplayModifyClinicalService
		{
			get { return _displayModifyClinicalService; }
			private set
			{
				if (value.Equals(_displayModifyClinicalService))
				{
					return;
				}
				_displayModifyClinicalService = value;
				RaisePropertyChanged(() => DisplayModifyClinicalService);
			}
		}

		private bool _displayPinSelection;
		/// <summary>
		/// Hidden, not Collapsed, while pin selection is displayed. A layout bound to this value
		/// keeps its space in that case and frees it otherwise.
		/// </summary>
		public Visibility PinSelectionAllVisibility => _displayPinSelection ? Visibility.Hidden : Visibility.Collapsed;

		public bool DisplayPinSelection
		{
			get { return _displayPinSelection; }
			private set
			{
				if (value.Equals(_displayPinSelection))
				{
					return;
				}
				_displayPinSelection = value;
				RaisePropertyChanged(() => DisplayPinSelection);
				// PinSelectionAllVisibility is derived from the same field, so it is raised here
				// as well.
				RaisePropertyChanged(() => PinSelectionAllVisibility);
			}
		}

		private bool _displayCancelRx;
		public bool DisplayCancelRx
		{
			get { return _displayCancelRx; }
			private set
			{
				if (value.Equals(_displayCancelRx))
				{
					return;
				}
				_displayCancelRx = value;
				RaisePropertyChanged(() => DisplayCancelRx);
			}
		}

		public bool RequestAccepted { get; private set; }

		/// <summary>
		/// The inverse of RequestAccepted. It is true whenever validation messages exist, because
		/// RequestAccepted excludes that case.
		/// </summary>
		public bool RequestRefused => !RequestAccepted;

		private bool _displayReversalEditClaimButton;
		public bool DisplayReversalEditClaimButton
		{
			get => _displayReversalEditClaimButton;
			set
			{
				if (value.Equals(_displayReversalEditClaimButton))
				{
					return;
				}
				_displayReversalEditClaimButton = value;
				RaisePropertyChanged(() => DisplayReversalEditClaimButton);
			}
		}

		private bool _displayReversalDeleteClaimLocallyButton;
		public bool DisplayReversalDeleteClaimLocallyButton
		{
			get => _displayReversalDeleteClaimLocallyButton;
			set
			{
				if (value.Equals(_displayReversalDeleteClaimLocallyButton))
				{
					return;
				}
				_displayReversalDeleteClaimLocallyButton = value;
				RaisePropertyChanged(() => DisplayReversalDeleteClaimLocallyButton);
			}
		}

		private bool _displayReversalCancelModificationsButton;
		public bool DisplayReversalCancelModificationsButton
		{
			get => _displayReversalCancelModificationsButton;
			private set
			{
				if (value.Equals(_displayReversalCancelModificationsButton))
				{
					return;
				}
				_displayReversalCancelModificationsButton = value;
				RaisePropertyChanged(() => DisplayReversalCancelModificationsButton);
			}
		}

		private bool _displayInitialMeetingConfirmation;
		public bool DisplayInitialMeetingConfirmation
		{
			get { return _displayInitialMeetingConfirmation; }
			private set
			{
				if (value.Equals(_displayInitialMeetingConfirmation))
				{
					return;
				}
				_displayInitialMeetingConfirmation = value;
				RaisePropertyChanged(() => DisplayInitialMeetingConfirmation);
			}
		}

		public ClaimNotificationViewModel(WorkflowClaimNotificationDataContract notification, IModuleWorkflowProxy moduleWorkflowProxy, IWorkflowDataContext workflowDataContext)
			: base(notification, moduleWorkflowProxy, workflowDataContext)
		{
			// Subscribed before any Display property is assigned, so each assignment below
			// rebuilds the configuration string from the flags set so far.
			PropertyChanged += UpdateButtonConfiguration;

			if (notification == null)
			{
				throw new ArgumentNullException("notification");
			}
			CommunicationResponseDataContract communicationResponse = notification.CommunicationResponse;
			if (communicationResponse != null)
			{
				ClaimStatus = communicationResponse.ResponseStatus;
				ThirdParty = communicationResponse.ThirdParty;
				if (communicationResponse.ThirdParty != null && communicationResponse.ThirdParty.Name != null)
				{
					ClaimSource = communicationResponse.ThirdParty.Name.Current;
				}

				IsClaimValidation = notification.ValidationMessages != null && notification.ValidationMessages.Any();
				IsProviderOffline = notification.IsProviderOffline;
				// Validation messages force a refusal even when the insurer accepted the request.
				RequestAccepted = communicationResponse.RequestAccepted && !IsClaimValidation;

				// True only for a refused provider claim that has both a third party and a code
				// list. This is why the Any calls guarded by it can read
				// CommunicationResponseCodes directly.
				bool isNormalRequestRefused = communicationResponse.RequestMessage == ExternalSystemMessages.ProviderClaim
					&& RequestRefused && notification.CommunicationResponse.ThirdParty != null
					&& communicationResponse.CommunicationResponseCodes != null;
				// The order below matters: each flag reads flags assigned above it. For example, a
				// refused provider claim whose codes CanSynchronize shows only SynchronizePayment.
				// It then makes IsProviderClaimRefused false, which hides MoreInsurer and PayCash
				// (unless there is validation) and suppresses Retry.
				DisplaySynchronizePayment = isNormalRequestRefused && communicationResponse.CommunicationResponseCodes.CanSynchronize(ThirdParty) && !notification.DisabledSynchronize;
				DisplayReasons = isNormalRequestRefused && ThirdParty != null
						&& ThirdParty.UniqueId == ConstantUniqueIds.RamqThirdPartyUniqueId
						&& communicationResponse.CommunicationResponseCodes.Any(c => c.IsRefillTooSoonCode());

				DisplayInitialMeetingConfirmation = isNormalRequestRefused
						&& communicationResponse.CommunicationResponseCodes.Any(c => c.IsInitialMeetingRequiredCode());

				ValidationMessages = notification.ValidationMessages;

				IsReversalClaimRefused = communicationResponse.RequestMessage == ExternalSystemMessages.ReversalClaim && RequestRefused;
				IsProviderClaimRefused = communicationResponse.RequestMessage == ExternalSystemMessages.ProviderClaim && RequestRefused && !DisplaySynchronizePayment;
				DisplayMoreInsurer = IsProviderClaimRefused && notification.HasMoreInsurer && !IsClaimValidation;
				DisplayPayCash = IsProviderClaimRefused || IsClaimValidation;
				// Retry needs a server error and gives way to synchronize, reasons and
				// initial-meeting confirmation. Queuing uses the same test plus CanQueueAction, or
				// is forced on when the provider is offline.
				DisplayRetry = RequestRefused && communicationResponse.MessageError != null && !DisplaySynchronizePayment && !DisplayReasons && !DisplayInitialMeetingConfirmation;
				DisplayQueuing = ((notification.CanQueueAction && RequestRefused && communicationResponse.MessageError != null && !DisplaySynchronizePayment && !DisplayReasons && !DisplayInitialMeetingConfirmation) || notification.IsProviderOffline);
				// ModifyRx and ModifyClinicalService are withheld whenever Retry is shown. The
				// claim kind (Rx or clinical service) and the notification's disable flags pick
				// which of the two can appear.
				DisplayModifyRx = communicationResponse.RequestMessage == ExternalSystemMessages.ProviderClaim && (RequestRefused || IsClaimValidation) && !DisplayRetry && communicationResponse.IsRxClaim && !notification.DisableModifyRx;
				DisplayModifyClinicalService = communicationResponse.RequestMessage == ExternalSystemMessages.ProviderClaim && (RequestRefused || IsClaimValidation) && !DisplayRetry && communicationResponse.IsClinicalServiceClaim && !notification.DisableModifyClinicalService;
				DisplayPinSelection = notification.IsProfessionalServicePinSelection;

				// Offered only in view-claim or refill workflows, and only alongside ModifyRx.
				DisplayCancelRx = workflowDataContext != null && (workflowDataContext.WorkflowType == WorkflowType.ViewClaim || workflowDataContext.WorkflowType.IsRefillPrescriptionWorkflow()) && DisplayModifyRx && (isNormalRequestRefused || IsClaimValidation);

				// A refused reversal shows all three reversal buttons together.
				DisplayReversalEditClaimButton = IsReversalClaimRefused;
				DisplayReversalDeleteClaimLocallyButton = IsReversalClaimRefused;
				DisplayReversalCancelModificationsButton = IsReversalClaimRefused;

				bool hasRemoveCommunicationResponseCode = false;
				List<CommunicationResponseCodeDataContract> responseCodes = new List<CommunicationResponseCodeDataContract>(5);
				if (communicationResponse.CommunicationResponseCodes != null)
				{
					if (RequestRefused)
					{
						responseCodes.AddRange(communicationResponse.CommunicationResponseCodes);
					}
					else
					{
						// Splits the comma-separated skip list and trims each code. For example,
						// "A1, B2" becomes A1 and B2. An accepted response carrying only A1 then
						// keeps no codes.
						string[] listNotToPrint = String.IsNullOrEmpty(communicationResponse.InsuranceMessagesToSkip) ? new string[0] : communicationResponse.InsuranceMessagesToSkip.Split(',').Select(code => code.Trim()).ToArray();
						List<CommunicationResponseCodeDataContract> codes = communicationResponse.CommunicationResponseCodes.ToList();
						// Records whether the skip list removed anything. Insurer messages depend
						// on this below.
						hasRemoveCommunicationResponseCode = codes.RemoveAll(i => listNotToPrint.Any(j => j == i.Code)) != 0;
						if (codes.Any())
						{
							responseCodes.AddRange(codes);
						}
					}
				}

				ResponseCodes = responseCodes;

				List<string> insurerMessages = new List<string>(4);
				// If skipping removed every code, the MessageData lines are dropped as well. In
				// all other cases, including a refusal or no codes at all, the non-empty lines are
				// kept.
				if (!hasRemoveCommunicationResponseCode || responseCodes.Any())
				{
					if (!String.IsNullOrEmpty(communicationResponse.MessageData1))
					{
						insurerMessages.Add(communicationResponse.MessageData1);
					}
					if (!String.IsNullOrEmpty(communicationResponse.MessageData2))
					{
						insurerMessages.Add(communicationResponse.MessageData2);
					}
					if (!String.IsNullOrEmpty(communicationResponse.MessageData3))
					{
						insurerMessages.Add(communicationResponse.MessageData3);
					}
				}

				InsurerMessages = insurerMessages;

				// Runs after InsurerMessages is assigned, so validation texts replace the insurer
				// lines when there are any.
				SetValidationMessages();

				if (communicationResponse.MessageError != null)
				{
					ServerMessage = communicationResponse.MessageError;
				}

				// An accepted claim with no codes and no messages is acknowledged at once with Ok.
				// This happens only when a workflow context was passed in.
				if (RequestAccepted && !ResponseCodes.Any() && !InsurerMessages.Any())
				{
					if (workflowDataContext != null)
					{
						// Automatically ok the message when success to hide the notification
						ManageNotification(WorkflowNotificationAction.Ok);
					}
				}
			}
			_workflowDataContext = workflowDataContext;
		}

		/// <summary>
		/// Cette methode sert a remplir la Property RequestStatusAndButtonConfiguration avec la liste des DisplayXXX
		/// </summary>
		private void UpdateButtonConfiguration(object sender, PropertyChangedEventArgs e)
		{
			// Only Display* notifications matter. Changes to RequestStatus, Message or other
			// properties leave the configuration string as it was.
			if (!e.PropertyName.StartsWith("Display", StringComparison.InvariantCultureIgnoreCase))
			{
				return;
			}

			// Scans public properties named Display* that return bool, ordered by name, so the key
			// does not depend on declaration order. PinSelectionAllVisibility is not included,
			// because its name does not start with Display.
			List<PropertyInfo> displayProperties = GetType().GetProperties()
				.Where(s => s.Name.StartsWith("Display", StringComparison.InvariantCultureIgnoreCase) && (s.GetMethod.ReturnType == typeof(bool)))
				.OrderBy(s => s.Name).ToList();
			StringBuilder builder = new StringBuilder();
			// The result is the status text followed by the names of the true flags. For example,
			// status "X" with DisplayPayCash and DisplayRetry true gives
			// "XDisplayPayCashDisplayRetry".
			builder.Append(RequestStatus);
			foreach (PropertyInfo s in displayProperties)
			{
				if ((bool)s.GetValue(this))
				{
					builder.Append(s.Name);
				}
			}

			RequestStatusAndButtonConfiguration = builder.ToString();
		}

		/// <summary>
		/// Empty without a workflow context. Otherwise it is the workflow type, a space, and the
		/// tag.
		/// </summary>
		public string WorkflowName => _workflowDataContext == null ? string.Empty : _workflowDataContext.WorkflowType.ToString() + " " + _workflowDataContext.Tag;

		public override int Rank => SeverityToRank(Severity);

		/// <summary>
		/// Any server error outranks the status code. Otherwise "R", "B" and "A"/"C"/"D"/"V" map to
		/// Warning, CommunicationError and Information. Any other status, including null, throws,
		/// and Rank throws with it.
		/// </summary>
		public ClaimSeverity Severity
		{
			get
			{
				if (ServerMessage != null)
				{
					return ClaimSeverity.Error;
				}

				switch (ClaimStatus)
				{
					case "R":
						return ClaimSeverity.Warning;
					case "B":
						return ClaimSeverity.CommunicationError;
					case "A":
					case "C":
					case "D":
					case "V":
						return ClaimSeverity.Information;
				}
				throw new InvalidOperationException(string.Format("Invalid CPHA response status '{0}'", ClaimStatus));
			}
		}

		public string Message
		{
			get
			{
				// The status line, followed by the codes and messages on a new line when there are
				// any.
				var message = RequestStatus;
				var requestMessage = RequestMessage;
				if (!string.IsNullOrEmpty(requestMessage))
				{
					message += Environment.NewLine;
					message += requestMessage;
				}
				return message;
			}
		}

		/// <summary>
		/// The branches go in priority order: provider offline, server error, validation, accepted,
		/// then refused. The text is rebuilt from resources on each read, so it follows the current
		/// language.
		/// </summary>
		public string RequestStatus
		{
			get
			{
				if (IsProviderOffline)
				{
					return String.Format(ClaimNotificationViewModelResources.ProviderClaimRefusedDetail, ClaimSource) + Environment.NewLine + Environment.NewLine + ClaimNotificationViewModelResources.ProviderClaimRefusedCanQueue;
				}

				string message;

				if (ServerMessage != null)
				{
					message = ClaimNotificationViewModelResources.ClaimCommunicationError;
					message += ClaimSource;
					if (IsReversalClaimRefused)
					{
						message += Environment.NewLine;
						message += ClaimNotificationViewModelResources.ReversalClaimRefused;
					}
					if (IsProviderClaimRefused)
					{
						message += Environment.NewLine;
						// With a server error, the provider-refusal line depends on whether
						// queuing was offered.
						message += (DisplayQueuing
							? ClaimNotificationViewModelResources.ProviderClaimRefusedCanQueue
							: ClaimNotificationViewModelResources.ProviderClaimRefused);
					}
					return message;
				}
				if (IsClaimValidation)
				{
					message = (ClaimNotificationViewModelResources.ClaimValidation);
					message += GetValidationMessage();
					return message;
				}

				if (RequestAccepted)
				{
					return (ClaimNotificationViewModelResources.ClaimAccepted) + ClaimSource;
				}

				message = ClaimNotificationViewModelResources.ClaimRefused + ClaimSource;
				if (IsReversalClaimRefused)
				{
					message += Environment.NewLine;
					message += ClaimNotificationViewModelResources.ReversalClaimRefused;
				}
				if (IsProviderClaimRefused)
				{
					message += Environment.NewLine;
					message += ClaimNotificationViewModelResources.ProviderClaimRefused;
				}
				return message;
			}
		}

		/// <summary>
		/// Builds only header lines, each wrapped in line breaks. The per-item texts come from
		/// SetValidationMessages.
		/// </summary>
		private string GetValidationMessage()
		{
			string validationMessage = string.Empty;
			if (ValidationMessages == null)
			{
				return validationMessage;
			}

			var mainValidationMessages = ValidationMessages.Where(vm => vm.ValidationType == ValidationType.CphaError).ToList();
			if (mainValidationMessages.Any())
			{
				// Cast throws InvalidCastException if a message of type CphaError is not a
				// CphaValidationMessage.
				var cphaValidationMessages = mainValidationMessages.Cast<CphaValidationMessage>().Where(vm => vm.CphaError == CphaError.FieldTooLong).ToList();
				// A too-long D6603DrugCost field for the ESI third party takes precedence over the
				// generic too-long header. Only one of those two headers appears.
				bool isDrugCostTooBig = ThirdParty != null && ThirdParty.UniqueId == ConstantUniqueIds.EsiThirdPartyUniqueId
					&& cphaValidationMessages.Any(vm => vm != null && vm.CphaFieldResult != null && vm.CphaFieldResult.FieldName == "D6603DrugCost");
				if (isDrugCostTooBig)
				{
					validationMessage += Environment.NewLine + ClaimNotificationViewModelResources.DrugCostTooBigHeaderMessage + Environment.NewLine;
				}
				else if (cphaValidationMessages.Any())
				{
					validationMessage += Environment.NewLine + ClaimNotificationViewModelResources.CphaFieldsTooLongValidationMessage + Environment.NewLine;
				}
			}

			if (ValidationMessages.Where(vm => vm.ValidationType == ValidationType.DispensingFee).ToList().Any())
			{
				validationMessage += Environment.NewLine + ClaimNotificationViewModelResources.DispensingFeeNegativeHeaderMessage + Environment.NewLine;
			}

			if (ValidationMessages.Where(vm => vm.ValidationType == ValidationType.COBNotAllowed).ToList().Any())
			{
				validationMessage += Environment.NewLine + ClaimNotificationViewModelResources.COBNotAllowedHeaderMessage + Environment.NewLine;
			}

			return validationMessage;
		}

		/// <summary>
		/// Adds one line per too-long field, formatted with the field name, the field and the
		/// maximum length. It then adds the dispensing-fee and coordination texts. InsurerMessages
		/// is replaced only when this produces at least one line.
		/// </summary>
		private void SetValidationMessages()
		{
			if (ValidationMessages == null)
			{
				return;
			}

			var messages = new List<string>();
			List<ClaimValidationMessage> mainValidationMessages = ValidationMessages.Where(vm => vm.ValidationType == ValidationType.CphaError).ToList();
			if (mainValidationMessages.Any())
			{
				List<CphaValidationMessage> cphaValidationMessages = mainValidationMessages.Cast<CphaValidationMessage>().Where(vm => vm.CphaError == CphaError.FieldTooLong).ToList();
				if (cphaValidationMessages.Any())
				{
					foreach (CphaValidationMessage cphaValidationMessage in cphaValidationMessages)
					{
						messages.Add(String.Format(ClaimNotificationViewModelResources.CphaFieldTooLongValidationMessage,
							cphaValidationMessage.CphaFieldResult.FieldName,
							cphaValidationMessage.CphaFieldResult.Field,
							cphaValidationMessage.MaxLength));
					}
				}
			}

			if (ValidationMessages.Where(vm => vm.ValidationType == ValidationType.DispensingFee).ToList().Any())
			{
				messages.Add(ClaimNotificationViewModelResources.DispensingFeeNegativeMessage);
			}

			if (ValidationMessages.Where(vm => vm.ValidationType == ValidationType.COBNotAllowed).ToList().Any())
			{
				messages.Add(ClaimNotificationViewModelResources.COBNotAllowedMessage);
			}

			if (messages.Any())
			{
				InsurerMessages = messages;
			}
		}

		public ThirdPartyDataContract ThirdParty { get; set; }

		/// <summary>
		/// Returns the name with a leading separator, so the status resources can append it
		/// directly. "ABC" becomes " - ABC", and an empty or null name yields an empty string.
		/// </summary>
		public string ClaimSource
		{
			get
			{
				if (!String.IsNullOrEmpty(_claimSource))
				{
					return " - " + _claimSource;
				}
				return String.Empty;
			}
			private set
			{
				if (_claimSource == value)
				{
					return;
				}
				_claimSource = value;
				RaisePropertyChanged(() => ClaimSource);

			}
		}

		public string DetailMessageText
		{
			get
			{
				return ServerMessage?.Current;
			}
		}

		/// <summary>
		/// Builds one line per code, as "code - description" or the bare code when there is no
		/// description text, followed by the insurer messages. The final line break is removed, so
		/// codes A1 "Desc" plus message M give "A1 - Desc", a line break, then "M".
		/// </summary>
		public string RequestMessage
		{
			get
			{
				var builder = new StringBuilder();
				foreach (var responseCode in ResponseCodes)
				{
					if (responseCode.Description == null || String.IsNullOrEmpty(responseCode.Description.Current))
					{
						builder.Append(responseCode.Code);
					}
					else
					{
						builder.AppendFormat("{0} - {1}", responseCode.Code, responseCode.Description.Current);
					}
					builder.AppendLine();
				}
				foreach (string message in InsurerMessages)
				{
					builder.AppendLine(message);
				}

				if (builder.Length > 0)
				{
					builder.Remove(builder.Length - Environment.NewLine.Length, Environment.NewLine.Length);
				}

				return builder.ToString();
			}
		}

		/// <summary>
		/// Non-empty only when there is a server error and the provider claim was refused.
		/// Otherwise it returns an empty string.
		/// </summary>
		public string RequestMessageDetail
		{
			get
			{
				var builder = new StringBuilder();
				if (ServerMessage != null && IsProviderClaimRefused)
				{
					var messages = String.Format(ClaimNotificationViewModelResources.ProviderClaimRefusedDetail, ClaimSource).Split(new[] { Environment.NewLine }, StringSplitOptions.None);
					foreach (string message in messages)
					{
						builder.AppendLine(message);
					}
				}
				if (builder.Length > 0)
				{
					builder.Remove(builder.Length - Environment.NewLine.Length, Environment.NewLine.Length);
				}

				return builder.ToString();
			}
		}

		/// <summary>
		/// Each read of a command property creates a new DelegateCommand. All commands open the
		/// detail before sending their action.
		/// </summary>
		public ICommand RetryCommand => new DelegateCommand<Object>(
			_ =>
			{
				IsDetailOpen = true;
				ManageNotification(WorkflowNotificationAction.Retry);
			});

		public ICommand ModifyRxCommand => new DelegateCommand<Object>(
			_ =>
			{
				IsDetailOpen = true;
				ManageNotification(WorkflowNotificationAction.ModifyRx);
			});

		public ICommand ModifyClinicalServiceCommand => new DelegateCommand<Object>(
			_ =>
			{
				IsDetailOpen = true;
				// Sends the same ModifyRx action as ModifyRxCommand.
				ManageNotification(WorkflowNotificationAction.ModifyRx);
			});

		public ICommand CancelRxCommand => new DelegateCommand<Object>(
			_ =>
			{
				IsDetailOpen = true;
				ManageNotification(WorkflowNotificationAction.CancelRx);
			});

		public ICommand NextInsurerCommand => new DelegateCommand<Object>(
			_ =>
			{
				IsDetailOpen = true;
				ManageNotification(WorkflowNotificationAction.MoreInsurer);
			});

		public ICommand PayCashCommand => new DelegateCommand<Object>(
			_ =>
			{
				IsDetailOpen = true;
				ManageNotification(WorkflowNotificationAction.PayCash);
			});

		public ICommand ReversalEditClaimCommand => new DelegateCommand<Object>(
			_ =>
			{
				IsDetailOpen = true;
				ManageNotification(WorkflowNotificationAction.ReversalEditClaim);
			});

		public ICommand ReversalDeleteClaimLocallyCommand => new DelegateCommand<Object>(
			_ =>
			{
				IsDetailOpen = true;
				ManageNotification(WorkflowNotificationAction.ReversalDeleteClaimLocally);
			});

		public ICommand CancelReversalModificationsCommand => new DelegateCommand<Object>(
			_ =>
			{
				IsDetailOpen = true;
				ManageNotification(WorkflowNotificationAction.CancelReversalModifications);
			});

		public ICommand OkCommand => new DelegateCommand<Object>(
			_ =>
			{
				IsDetailOpen = true;
				ManageNotification(WorkflowNotificationAction.Ok);
			});

		public ICommand QueuingCommand => new DelegateCommand<Object>(
			_ =>
			{
				IsDetailOpen = true;
				ManageNotification(WorkflowNotificationAction.Queuing);
			});

		public ICommand SynchronizePaymentCommand => new DelegateCommand<Object>(
			_ =>
			{
				IsDetailOpen = true;
				ManageNotification(WorkflowNotificationAction.SynchronizePayment);
			});

		public ICommand ReasonsCommand => new DelegateCommand<Object>(
			_ =>
			{
				IsDetailOpen = true;
				// The reasons, pin-selection and initial-meeting commands map to ReasonOne,
				// ReasonFive and ReasonNine respectively.
				ManageNotification(WorkflowNotificationAction.ReasonOne);
			});

		public ICommand PinSelectionCommand => new DelegateCommand<Object>(
			_ =>
			{
				IsDetailOpen = true;
				ManageNotification(WorkflowNotificationAction.ReasonFive);
			});

		public ICommand ConfirmInitialMeetingCommand => new DelegateCommand<Object>(
			_ =>
			{
				IsDetailOpen = true;
				ManageNotification(WorkflowNotificationAction.ReasonNine);
			});

		private void ManageNotification(WorkflowNotificationAction action)
		{
			// The request is built by the base with a null second argument. The async call's
			// result is not observed here.
			WorkflowDataContext.ManageNotificationAsync(GetWorkflowManageNotificationRequest(action, null), null);
		}

		public override void OnLanguageChanged(System.Globalization.CultureInfo e)
		{
			base.OnLanguageChanged(e);
			// Refreshes the language-dependent texts. The grouping key is not rebuilt, because
			// these names do not start with Display.
			RaisePropertyChanged(() => RequestStatus);
			RaisePropertyChanged(() => Message);
		}

		public string RequestStatusAndButtonConfiguration
		{
			get => _requestStatusAndButtonConfiguration;
			set
			{
				if (value == _requestStatusAndButtonConfiguration)
				{
					return;
				}

				_requestStatusAndButtonConfiguration = value;
				RaisePropertyChanged(() => RequestStatusAndButtonConfiguration);
			}
		}

		protected override string GetNotificationGroupingKey()
		{
			// Stays null when no Display notification was raised, which is the case when the
			// constructor got no communication response.
			return _requestStatusAndButtonConfiguration;
		}
	}
}
