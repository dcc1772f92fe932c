/*
 * Receives faxes for one tenant and stores them as messages in the messaging stream. After base
 * initialization succeeds, it connects a notification client and subscribes to a process-wide
 * health-check channel and to the tenant's CheckFaxInbox channel. A message on that channel and
 * each tick of the base class polling thread both run the same retrieval, serialized by a static
 * lock. Each non-empty batch is stored fax by fax, then announced by one new-message notification
 * on the tenant's secure-messaging channel for the fax mailbox. Terminate disconnects the
 * notification client before the base class stops polling and closes the fax server.
 */
using System;
using Infrastructure.Client;
using Infrastructure.Client.Notification;
using Infrastructure.Client.Notification.Argument;
using Infrastructure.Common;
using Infrastructure.Common.Log;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Error;
using Infrastructure.DataContract.Messaging;
using Infrastructure.DataContract.Messaging.MailDataContract;
using Infrastructure.DataContract.Messaging.NotificationDataContract;
using Infrastructure.DataContract.Messaging.SecureMail;
using Infrastructure.SignalRClient;
using Unity;
using Newtonsoft.Json;
using Pharmacy.FaxAgent.Fax;

namespace Pharmacy.FaxAgent
{
    public class FaxInManager : FaxManagerBase
    {
        /// <summary>
        /// TypeNameHandling.All embeds type names in the serialized JSON of both the notification
        /// payload and the outer publish request.
        /// </summary>
        private static readonly JsonSerializerSettings SerializerSettings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.All };
        /// <summary>
        /// Static, so retrievals are serialized across every FaxInManager in the process, and the
        /// notification callback and the polling thread never fetch at the same time.
        /// </summary>
        private static object _incommingFaxLock = new object();
        /// <summary>
        /// Generated once per process, so every instance shares the same health-check channel:
        /// /FaxHealthCheck/ followed by this Guid.
        /// </summary>
        private static Guid KeepAliveuniqueId = Guid.NewGuid();

        protected readonly INotificationClient NotificationClient;
        private string _faxInChannel;
        private const string FaxAccount = "fax";
        private const string FaxHealthCheckChannel = "/FaxHealthCheck/{0}";
        private static string keepAliveChannel = string.Format(FaxHealthCheckChannel, KeepAliveuniqueId);

        private SubscribeArguments keepAliveArguments = new SubscribeArguments(keepAliveChannel, ReceiveHealthCheck);

        public FaxInManager()
        {
            NotificationClient = GlobalContainer.Unity.Resolve<INotificationClient>();
        }

        public void Initialize()
        {
            // BaseInitialize throws when Credential is null, and returns without setting
            // IsInitialize when no fax device with an agent is found; then no channel is built and
            // nothing is subscribed.
            BaseInitialize();
            if (!IsInitialize)
            {
                return;
            }

            // For tenant id 42 this gives /42/CheckFaxInbox; it must be set before
            // StartNotificationClient, which subscribes to it.
            _faxInChannel = string.Format("/{0}/CheckFaxInbox", Credential.TenantId);
            StartNotificationClient();

            MessageLogger.Send("Fax IN job manager started");
        }

        public override void Terminate()
        {
            // Disconnecting first stops new CheckFaxInbox callbacks before the base class marks
            // the manager terminated and closes the fax wrapper.
            StopNotificationClient();
            base.Terminate();
        }

        private void StartNotificationClient()
        {
            try
            {
                // Errors the client reports later go to ManageNotificationException; an exception
                // thrown here is logged and swallowed, so the manager keeps running on polling
                // alone.
                var connectArgs = new ConnectionArguments(ManageNotificationException, null);
                NotificationClient.Connect(connectArgs);
                NotificationClient.Subscribe(keepAliveArguments);

                // The FaxDataContract payload is ignored; any message on this channel just
                // triggers a retrieval.
                NotificationClient.Subscribe(new SubscribeArguments<FaxDataContract>(_faxInChannel, CheckFaxInbox));
            }
            catch (Exception ex)
            {
                ManageException(ex, ErrorCode.FaxNotificationServiceError);
            }
        }

        private void StopNotificationClient()
        {
            try
            {
                NotificationClient.Disconnect();
            }
            catch (Exception ex)
            {
                ManageException(ex, ErrorCode.FaxNotificationServiceError);
            }
        }

        private void ManageNotificationException(string message, NotificationError error)
        {
            // The message text is dropped; only the exception carried by the error is logged.
            ManageException(error.Exception, ErrorCode.FaxNotificationServiceError);
        }

        private void CheckFaxInbox(FaxDataContract e)
        {
            RetrieveIncommingFax();
        }

        protected override void FaxProcessing()
        {
            RetrieveIncommingFax();
        }

        protected override int GetFaxPollingInterval()
        {
            return GetFaxPollingInterval(true);
        }

        private void RetrieveIncommingFax()
        {
            try
            {
                // No wrapper exists when the fax type matched no case or after CloseFaxServer, so
                // nothing is fetched.
                if (_faxWrapper == null)
                {
                    return;
                }

                lock (_incommingFaxLock)
                {
                    var incomingFaxes = _faxWrapper.GetIncommingFaxes();

                    if (incomingFaxes != null && incomingFaxes.Count > 0)
                    {
                        foreach (var fax in incomingFaxes)
                        {
                            // Invalid base64 throws a FormatException that the outer catch logs;
                            // the rest of the batch is then not stored and no notification is
                            // sent.
                            var faxDoc = Convert.FromBase64String(fax.Body);

                            var faxMessage = new FaxMessage
                            {
                                FromName = fax.FromName,
                                SentDate = fax.SentDate,
                                Attachment = new AttachmentDataContract(faxDoc)
                            };
                            ((MailMessageDataContract)faxMessage).MessageId = fax.FaxId;

                            // Each fax goes to the folder the wrapper reports, flagged as having
                            // an attachment.
                            MessagingStreamService.StoreMessage(new StoreMessageRequest
                            {
                                Flags = MessageFlags.HasAttachment,
                                Folder = fax.Folder,
                                Message = faxMessage
                            });
                        }

                        MessageLogger.Send(string.Format("{0} faxes received", incomingFaxes.Count));
                        // One notification per batch: three faxes give a single notification with
                        // NumberOfMessages 3 for the inbox folder.
                        var newMessageNotification = JsonConvert.SerializeObject(new NewMessageDataContract
                        {
                            Folder = Infrastructure.DataContract.Communication.Common.SystemFolder.InboxFolderName,
                            NumberOfMessages = incomingFaxes.Count
                        }, SerializerSettings);

                        // The payload is already a JSON string, so it ends up as an escaped string
                        // inside the serialized request.
                        var request = JsonConvert.SerializeObject(new PublishNotificationRequest
                        {
                            MailBoxUsername = FaxAccount,
                            MessagingNotificationType = MessagingNotificationType.NewMessage,
                            Payload = newMessageNotification,
                            TenantId = Credential.TenantId
                        }, SerializerSettings);

                        var channel = string.Format("/{0}/SecureMessaging/{1}", Credential.TenantId, FaxAccount);
                        NotificationClient.Publish(new PublishArguments(channel, request));
                    }
                }
            }
            catch (Exception ex)
            {
                ManageException(ex, ErrorCode.FaxProcessingError);
            }
        }

        #region Receive healthchecks
        /// <summary>
        /// Ping the server to check for availability
        /// </summary>
        public void PingNotificationServeur()
        {
            MessageLogger.Send("Sending healthcheck notification.");

            // Skipped while disconnected; when the client is not a SignalRClientBase, the cast
            // yields null and no ping is sent.
            if (NotificationClient.IsConnected)
            {
                // Same channel as keepAliveChannel, so the server's reply arrives at
                // ReceiveHealthCheck.
                var channel = string.Format(FaxHealthCheckChannel, KeepAliveuniqueId);
                (NotificationClient as SignalRClientBase)?.Ping(channel, null);
            }
        }

        /// <summary>
        /// Receive a healthcheck from the server
        /// </summary>
        /// <param name="channel"> the healthcheck channel</param>
        /// <param name="payload"> never used in this context </param>
        private static void ReceiveHealthCheck(string channel, string payload)
        {
            // Only signals the agent service that a health check arrived; channel and payload are
            // not inspected.
            AgentServiceBase.OnReceiveHealthCheck();
        }
        #endregion
    }
}
