/*
 * Builds a display notification from a communication response. The constructor rejects a missing
 * notification or response. It copies the status, third party, acceptance flag, response codes,
 * insurer messages and server error into read-only properties, and derives which buttons to show.
 * The text and severity getters recompute their results from those values on every read. Each
 * command opens the detail and sends a workflow notification action through the base's data
 * context. Changing the language re-raises the status text and message, and the status text also
 * serves as the grouping key.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Input;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Workflow;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Workflow;
using ClaimSeverity = Pharmacy.DataContract.Common.ClaimSeverity;

namespace Pharmacy.Presentation.ViewModel
{
    public class CommunicationNotificationViewModel : NotificationBaseViewModel
    {
        /// <summary>
        /// This is compared with the response's RequestMessage cast to int. Combined with a refused
        /// request from the ODB third party, a match marks a refused reversal.
        /// </summary>
        private const int ReversalMessageIdentifier = 502;

        public List<CommunicationResponseCodeDataContract> ResponseCodes { get; private set; }
        public List<string> InsurerMessages { get; private set; }
        public StringDataContract ServerMessage { get; private set; }
        public string ClaimStatus { get; private set; }
        public bool DisplayRetry { get; private set; }
        public bool DisplayOk { get; private set; }
        public bool DisplayReversalDeleteClaimLocallyButton { get; private set; }
        public bool DisplayReversalCancelModificationsButton { get; private set; }
        public bool RequestAccepted { get; private set; }
        /// <summary>
        /// This is always the exact inverse of RequestAccepted.
        /// </summary>
        public bool RequestRefused { get { return !RequestAccepted; } }
        public bool NmsRequestRefused { get; private set; }
        public bool NmsReversalRefused { get; private set; }

        /// <summary>
        /// Stays at its default when the response has no third party.
        /// </summary>
        public Guid ClaimSourceUniqueId { get; private set; }
        private string _claimSource;

        private IWorkflowDataContext _workflowDataContext;

        public CommunicationNotificationViewModel(WorkflowCommunicationNotificationDataContract notification, IModuleWorkflowProxy moduleWorkflowProxy, IWorkflowDataContext workflowDataContext)
            : base(notification, moduleWorkflowProxy, workflowDataContext)
        {
            // A null notification throws ArgumentNullException. A response-less notification
            // throws InvalidOperationException before any property is set.
            if (notification == null) throw new ArgumentNullException("notification");
            if (notification.CommunicationResponse == null) throw new InvalidOperationException();

            var communicationResponse = notification.CommunicationResponse;

            ClaimStatus = communicationResponse.ResponseStatus;
            if (communicationResponse.ThirdParty != null)
            {
                // ThirdParty.Name is dereferenced, so a third party without a name throws here.
                ClaimSource = communicationResponse.ThirdParty.Name.Current;
                ClaimSourceUniqueId = communicationResponse.ThirdParty.UniqueId;
            }

            RequestAccepted = communicationResponse.RequestAccepted;

            // True only for a refused request whose third party id equals the ODB constant.
            NmsRequestRefused = RequestRefused && ClaimSourceUniqueId.Equals(ConstantUniqueIds.OdbThirdPartyUniqueId);
            // A refused reversal requires NmsRequestRefused, so it implies a refused request from
            // the ODB third party.
            NmsReversalRefused = (int)notification.CommunicationResponse.RequestMessage == ReversalMessageIdentifier && NmsRequestRefused;

            // Retry shows only for a refused request that carries an error message. OK is hidden
            // exactly when a refused reversal brings up its two reversal buttons instead.
            DisplayRetry = RequestRefused && communicationResponse.MessageError != null;
            DisplayOk = !NmsReversalRefused;
            DisplayReversalDeleteClaimLocallyButton = NmsReversalRefused;
            DisplayReversalCancelModificationsButton = NmsReversalRefused;

            // Copying into a new list keeps ResponseCodes non-null even when the response has no
            // codes.
            var responseCodes = new List<CommunicationResponseCodeDataContract>(5);
            if (communicationResponse.CommunicationResponseCodes != null)
                responseCodes.AddRange(communicationResponse.CommunicationResponseCodes);
            ResponseCodes = responseCodes;

            // Only non-empty message data is kept, in the order 1, 2, 3.
            var insurerMessages = new List<string>(4);
            if (!string.IsNullOrEmpty(communicationResponse.MessageData1))
                insurerMessages.Add(communicationResponse.MessageData1);
            if (!string.IsNullOrEmpty(communicationResponse.MessageData2))
                insurerMessages.Add(communicationResponse.MessageData2);
            if (!string.IsNullOrEmpty(communicationResponse.MessageData3))
                insurerMessages.Add(communicationResponse.MessageData3);
            InsurerMessages = insurerMessages;

            if (communicationResponse.MessageError != null)
                ServerMessage = communicationResponse.MessageError;

            // Stored after the base call; WorkflowName reads this copy, not the base's.
            _workflowDataContext = workflowDataContext;
        }

        /// <summary>
        /// Returns the workflow type and tag separated by a space, or an empty string without a
        /// data context.
        /// </summary>
        public string WorkflowName
        {
            get
            {
                if (_workflowDataContext == null)
                    return string.Empty;

                return _workflowDataContext.WorkflowType + " " + _workflowDataContext.Tag;
            }
        }

        /// <summary>
        /// Severity throws for an unknown status, so reading Rank throws in that case too.
        /// </summary>
        public override int Rank
        {
            get { return SeverityToRank(Severity); }
        }

        /// <summary>
        /// A server error overrides the status code. For example, status "R" gives Warning without
        /// an error and Error with one.
        /// </summary>
        public ClaimSeverity Severity
        {
            get
            {
                if (ServerMessage != null)
                    return ClaimSeverity.Error;
                switch (ClaimStatus)
                {
                    case "A":
                        return ClaimSeverity.Accepted;
                    case "R":
                        return ClaimSeverity.Warning;
                    case "B":
                        return ClaimSeverity.Information;
                    case "C":
                    case "D":
                    case "V":
                        return ClaimSeverity.Accepted;
                    default:
                        // A null status also reaches this branch and throws.
                        throw new InvalidOperationException(string.Format("Invalid CPHA response status '{0}'", ClaimStatus));
                }
            }
        }

        /// <summary>
        /// Gives the status line alone, or the status line and the request message on the next line
        /// when that message is not empty.
        /// </summary>
        public string Message
        {
            get
            {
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
        /// With an error present, only the error text is returned. Otherwise, an accepted request
        /// from a third party named X gives the accepted text followed by " - X". A refused
        /// reversal adds its own line.
        /// </summary>
        public string RequestStatus
        {
            get
            {
                if (ServerMessage != null)
                    return Resources.CommunicationNotificationViewModel.CommunicationError;
                var message = RequestAccepted ?
                    Resources.CommunicationNotificationViewModel.CommunicationAccepted + ClaimSource :
                    Resources.CommunicationNotificationViewModel.CommunicationRefused + ClaimSource;

                if (NmsReversalRefused)
                    message += Environment.NewLine + Resources.CommunicationNotificationViewModel.NMSReversalRefused;
                return message;
            }
        }
        /// <summary>
        /// Adds the separator prefix only when a name exists, so callers can append it directly.
        /// </summary>
        public string ClaimSource
        {
            get
            {
                if (!string.IsNullOrEmpty(_claimSource))
                    return " - " + _claimSource;
                return string.Empty;
            }
            private set { _claimSource = value; }
        }

        /// <summary>
        /// Builds one line for each response code, then the insurer messages, then the server
        /// message. The generic refusal text is added only when this is not a refused reversal,
        /// because that case already appears in RequestStatus.
        /// </summary>
        public string RequestMessage
        {
            get
            {
                var builder = new StringBuilder();
                foreach (var responseCode in ResponseCodes)
                {
                    // A code with no description shows alone; otherwise it is shown as "code -
                    // description".
                    if (responseCode.Description == null || string.IsNullOrEmpty(responseCode.Description.Current))
                        builder.Append(responseCode.Code);
                    else
                        builder.AppendFormat("{0} - {1}", responseCode.Code, responseCode.Description.Current);
                    builder.AppendLine();
                }

                foreach (var insurerMessage in InsurerMessages)
                    builder.AppendLine(insurerMessage);

                if (ServerMessage != null)
                    builder.AppendLine(ServerMessage.Current);

                if (NmsRequestRefused && !NmsReversalRefused)
                    builder.AppendLine(Resources.CommunicationNotificationViewModel.NMSCommunicationRefused);

                // Each appended part ends with a newline, so removing one newline's length drops
                // only the trailing break. For example, code "A1" and insurer message "m" give
                // "A1" and "m" on two lines.
                if (builder.Length > 0)
                    builder.Remove(builder.Length - Environment.NewLine.Length, Environment.NewLine.Length);

                return builder.ToString();
            }
        }

        /// <summary>
        /// Each read creates a new command that has no can-execute check. The detail is marked open
        /// before the action is sent.
        /// </summary>
        public ICommand RetryCommand
        {
            get
            {
                return new DelegateCommand<object>(
                    o =>
                    {
                        IsDetailOpen = true;
                        ManageNotification(WorkflowNotificationAction.Retry);
                    });
            }
        }

        public ICommand OkCommand
        {
            get
            {
                return new DelegateCommand<object>(
                    o =>
                    {
                        IsDetailOpen = true;
                        ManageNotification(WorkflowNotificationAction.Close);
                    });
            }
        }

        public ICommand ReversalDeleteClaimLocallyCommand
        {
            get
            {
                return new DelegateCommand<object>(
                    o =>
                    {
                        IsDetailOpen = true;
                        ManageNotification(WorkflowNotificationAction.ReversalDeleteClaimLocally);
                    });
            }
        }

        public ICommand CancelReversalModificationsCommand
        {
            get
            {
                return new DelegateCommand<object>(
                    o =>
                    {
                        IsDetailOpen = true;
                        ManageNotification(WorkflowNotificationAction.CancelReversalModifications);
                    });
            }
        }

        /// <summary>
        /// The request is built by the base with a null second argument. The asynchronous call is
        /// started and not awaited.
        /// </summary>
        private void ManageNotification(WorkflowNotificationAction action)
        {
            WorkflowDataContext.ManageNotificationAsync(GetWorkflowManageNotificationRequest(action, null), null);
        }

        /// <summary>
        /// The status and message texts come from resources that depend on the culture, so they are
        /// re-raised after the base handles the change.
        /// </summary>
        public override void OnLanguageChanged(CultureInfo e)
        {
            base.OnLanguageChanged(e);
            RaisePropertyChanged(() => RequestStatus);
            RaisePropertyChanged(() => Message);
        }

        /// <summary>
        /// Notifications with identical status text share a grouping key.
        /// </summary>
        protected override string GetNotificationGroupingKey()
        {
            return RequestStatus;
        }
    }
}
