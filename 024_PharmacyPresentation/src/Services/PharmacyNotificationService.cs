/*
 * Turns server push notifications into in-process events. Subscribe registers Publish on the
 * tenant-scoped "PharmacyNotification" channel. Each incoming contract is routed by its
 * PharmacyNotificationType, cast to the subclass that type implies, and re-published on the event
 * manager as a matching event, usually carrying a count or the contract itself.
 * SubscribeCdmCardChanged works apart from that path: it listens on a raw hub topic and hands the
 * deserialized CardChanged straight to the caller's callback. The notification client and the user
 * context manager both come from factories that run only on first use.
 */
using System;
using Infrastructure.Client.Notification;
using Infrastructure.Client.Notification.Argument;
using Infrastructure.Client.Security;
using Infrastructure.Common.Notification;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF.PrismEvent;
using Newtonsoft.Json;
using Pharmacy.DataContract.AR;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Dispenser;
using Pharmacy.DataContract.Messaging;
using Pharmacy.DataContract.Notification;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Transaction;
using Pharmacy.Presentation.PrismEvent;

namespace Pharmacy.Presentation.Services
{
    public class PharmacyNotificationService : IPharmacyNotificationService
    {
        private readonly IEventManager _eventManager;
        /// <summary>
        /// Wrapped in Lazy so the factory passed to the constructor runs once, on first access
        /// through NotificationClient, and its result is reused afterwards.
        /// </summary>
        private readonly Lazy<INotificationClient> _notificationClient;
        private INotificationClient NotificationClient { get { return _notificationClient.Value; } }
        /// <summary>
        /// Resolved the same way, so the first read of UserContextManager, in Subscribe, invokes
        /// the factory.
        /// </summary>
        private readonly Lazy<IUserContextManager> _userContextManager;

        public PharmacyNotificationService(IEventManager eventManager, Func<INotificationClient> notificationClient, Func<IUserContextManager> userContextManager)
        {
            _notificationClient = new Lazy<INotificationClient>(notificationClient);
            _eventManager = eventManager;
            _userContextManager = new Lazy<IUserContextManager>(userContextManager);
        }

        private IUserContextManager UserContextManager {get { return _userContextManager.Value; }}

        public void Subscribe()
        {
            // The tenant id from the current user context is cast to int and scopes the channel,
            // so a user context must already exist when Subscribe is called; matching
            // notifications are then delivered to Publish.
            NotificationChannel.WithName("PharmacyNotification")
                .WithTenant((int)UserContextManager.Current.TenantId)
                .Subscribe<PharmacyNotificationDataContract>(NotificationClient, Publish);
        }

        public void SubscribeCdmCardChanged(Action<CardChanged> publishCdmCardChangedCallback)
        {
            // The hub event name passed to the handler is ignored. The JSON payload is
            // deserialized with Json.NET's default settings and forwarded to the caller's callback
            // without going through the event manager.
            var subscribeArguments = new SubscribeArguments("/Cdm/CardChanged",
                (hubEventName, json) =>
                {
                    publishCdmCardChangedCallback(JsonConvert.DeserializeObject<CardChanged>(json));
                });

            NotificationClient.Subscribe(subscribeArguments);
        }

        /// <summary>
        /// Routes one notification: the first branch whose type matches wins, and a type with no
        /// branch publishes nothing.
        /// </summary>
        private void Publish(PharmacyNotificationDataContract dc)
        {
            // A null payload is dropped before its type is read.
            if (dc == null) return;

            if (dc.PharmacyNotificationType == PharmacyNotificationType.AppointmentChanged)
            {
                // Carries no data, so subscribers only learn that appointments changed.
                _eventManager.Publish(new AppointmentsChangedEvent());
            }
            else if (dc.PharmacyNotificationType == PharmacyNotificationType.Cache ||
                     dc.PharmacyNotificationType == PharmacyNotificationType.CachedSearchError)
            {
                // Both cache-related types share one event and pass the whole contract, so
                // subscribers tell them apart by its type.
                _eventManager.Publish(new CacheEvent { PharmacyNotificationDataContract = dc });
            }
            else if (dc.PharmacyNotificationType == PharmacyNotificationType.BalanceOwingChanged)
            {
                // The runtime class must match the type tag. If a BalanceOwingChanged notification
                // is not a BalanceOwingNotificationDataContract, the as cast gives null and the
                // notification is dropped without any event. The same pattern holds in every typed
                // branch below.
                var balanceOwingNotification = dc as BalanceOwingNotificationDataContract;
                if (balanceOwingNotification != null)
                    _eventManager.Publish(new BalanceOwingTransactionTotalCountEvent
                    {
                        TotalCount = balanceOwingNotification.Count
                    });
            }
            else if (dc.PharmacyNotificationType == PharmacyNotificationType.ScheduledTransactionChanged)
            {
                // Forwards the category and the pending-action count, not the whole contract.
                var scheduledTransactionNotification = dc as ScheduledTransactionNotificationDataContract;
                if (scheduledTransactionNotification != null)
                    _eventManager.Publish(new ScheduledTransactionNotificationEvent
                    {
                        Category = scheduledTransactionNotification.Category,
                        PendingWaitingActionCount = scheduledTransactionNotification.PendingWaitingActionCount
                    });
            }
            else if (dc.PharmacyNotificationType == PharmacyNotificationType.ImageScanned)
            {
                _eventManager.Publish(new ImageScannedEvent());
            }
            else if (dc.PharmacyNotificationType == PharmacyNotificationType.DispenserWorkOrderStatusAvailable)
            {
                var dispenserWorkerOrderStatus = dc as PharmacyDispenserNotificationDataContract;
                if (dispenserWorkerOrderStatus != null)
                {
                    _eventManager.Publish(new DispenserWorkOrderStatusAvailableEvent
                    {
                        Statuses = dispenserWorkerOrderStatus.Statuses
                    });
                }
            }
            else if (dc.PharmacyNotificationType == PharmacyNotificationType.TaskItemChanged)
            {
                // TaskItemChanged contracts supply the count for ActiveTaskItemsTotalCountEvent.
                var drugProductTotals = dc as TaskItemNotificationDataContract;
                if (drugProductTotals != null)
                {
                    _eventManager.Publish(new ActiveTaskItemsTotalCountEvent
                    {
                        TotalCount = drugProductTotals.Count
                    });
                }
            }
            else if (dc.PharmacyNotificationType == PharmacyNotificationType.DashboardTilesChanged)
            {
                var dashboardTilesNotificationDataContract = dc as DashboardTilesNotificationDataContract;
                if (dashboardTilesNotificationDataContract != null) _eventManager.Publish(new DashboardTilesTotalCountEvent { TotalCount = dashboardTilesNotificationDataContract.Count });
            }
            else if (dc.PharmacyNotificationType == PharmacyNotificationType.PreAuthorizedRefillsChanged)
            {
                var preAuthorizedRefillsNotificationDataContract = dc as PreAuthorizedRefillsNotificationDataContract;
                if (preAuthorizedRefillsNotificationDataContract != null) _eventManager.Publish(new PreAuthorizedRefillsTotalCountEvent { TotalCount = preAuthorizedRefillsNotificationDataContract.Count });
            }
            else if (dc.PharmacyNotificationType == PharmacyNotificationType.AssignVaccinationToAppointmentNotification)
            {
                _eventManager.Publish(new AssignVaccinationToAppointmentEvent());
            }
            else if (dc.PharmacyNotificationType == PharmacyNotificationType.CommunicationFaxChanged)
            {
                // Fax changes are reported through the unread-messages count event.
                var communicationFaxNotificationDataContract = dc as CommunicationFaxNotificationDataContract;
                if (communicationFaxNotificationDataContract != null) _eventManager.Publish(new UnreadMessagesTotalCountEvent() { TotalCount = communicationFaxNotificationDataContract.Count });
            }
            else if (dc.PharmacyNotificationType == PharmacyNotificationType.ManagePaymentCard)
            {
                var managePaymentCardNotificationDataContract = dc as ManagePaymentCardNotificationDataContract;
                // Each payment-card field is copied into the event one by one, so a field added to
                // the contract reaches subscribers only if it is also copied here.
                if (managePaymentCardNotificationDataContract != null)
                    _eventManager.Publish(new ManagePaymentCardNotificationEvent
                    {
                        StorePaymentCardReference = managePaymentCardNotificationDataContract.StorePaymentCardReference,
                        CaptureSessionId = managePaymentCardNotificationDataContract.CaptureSessionId,
                        Url = managePaymentCardNotificationDataContract.Url,
                        Status = managePaymentCardNotificationDataContract.Status,
                        ErrorMessage = managePaymentCardNotificationDataContract.ErrorMessage,
                        PatientPaymentCard = managePaymentCardNotificationDataContract.PatientPaymentCard
                    });
            }
            else if (dc.PharmacyNotificationType == PharmacyNotificationType.RefundSession)
            {
                var refundSessionNotificationDataContract = dc as RefundSessionNotificationDataContract;
                // Here and in most branches below, the whole contract is wrapped in the event
                // rather than copied field by field.
                if (refundSessionNotificationDataContract != null) _eventManager.Publish(new RefundSessionEvent { RefundSessionNotification = refundSessionNotificationDataContract });
            }
            else if (dc.PharmacyNotificationType == PharmacyNotificationType.PharmacyLinkGetUserAccount)
            {
                var pharmacyLinkGetUserAccountNotificationDataContract = dc as PharmacyLinkGetUserAccountNotificationDataContract;
                if (pharmacyLinkGetUserAccountNotificationDataContract != null) _eventManager.Publish(new PharmacyLinkGetUserAccountEvent { PharmacyLinkGetUserAccountNotification = pharmacyLinkGetUserAccountNotificationDataContract });
            }
            else if (dc.PharmacyNotificationType == PharmacyNotificationType.RegistrationLinksChanged)
            {
                var pharmacyLinkPatientRegistrationUpdatedDataContract = dc as PharmacyLinkPatientRegistrationUpdatedDataContract;
                if (pharmacyLinkPatientRegistrationUpdatedDataContract != null) _eventManager.Publish(new PharmacyLinkPatientRegistrationUpdatedEvent { PharmacylinkRegistrationUpdateData = pharmacyLinkPatientRegistrationUpdatedDataContract });
            }
            else if (dc.PharmacyNotificationType == PharmacyNotificationType.BatchOperationCompleted)
            {
                var batchOperationNotification = dc as BatchOperationCompleteNotification;
                // Only BatchOperationId is forwarded to subscribers.
                if (batchOperationNotification != null)
                {
                    _eventManager.Publish(new BatchOperationCompleteEvent
                    {
                        BatchOperationId = batchOperationNotification.BatchOperationId
                    });
                }
            }
            else if (dc.PharmacyNotificationType == PharmacyNotificationType.GetPharmacyLinkPatientNotificationRecipients)
            {
                var getPharmacyLinkPatientNotificationRecipientsNotificationDataContract = dc as GetPharmacyLinkPatientNotificationRecipientsNotificationDataContract;
                if (getPharmacyLinkPatientNotificationRecipientsNotificationDataContract != null) _eventManager.Publish(new GetPharmacyLinkPatientNotificationRecipientsEvent { GetPharmacyLinkPatientNotificationRecipientsNotification = getPharmacyLinkPatientNotificationRecipientsNotificationDataContract });
            }
        }
    }
}
