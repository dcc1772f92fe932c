/*
 * Declares the Prism events passed between the pharmacy presentation's view models. Each event
 * class doubles as its own payload, so publishers fill its properties and subscribers read them
 * from the same object. Most carry ids, contracts, flags or counts, and several carry nothing and
 * act as bare signals. EventManager wraps IEventAggregator and adds key-identifier routing:
 * PublishToKeyIdentifier stamps a Guid on the payload, SubscribeWithKeyIdentifier filters on that
 * Guid and records the token under it, and UnsubscribeByKeyIdentifier later drops the recorded
 * tokens for that key. ShowCancelReasonEvent also maps workflow types to cancel reasons, and
 * CompleteDurOperation is a plain data holder.
 */
using System;

using Pharmacy.Presentation.ViewModelService.Event;

using Microsoft.Practices.Prism.Events;
using Infrastructure.WPF.PrismEvent;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.PrismEvent
{
    /// <summary>
    /// Event class for group selection change.
    /// </summary>
    public class GroupSelectedEvent : CompositePresentationEvent<GroupSelectedEvent>
    {
        /// <summary>
        /// The value is nullable, so subscribers must handle a payload that carries no group id.
        /// </summary>
        public Guid? SelectedGroup { get; set; }
    }
    
    /// <summary>
    /// Carries no data, so receiving the event is the whole message.
    /// </summary>
    public class DisOnlineEvent: CompositePresentationEvent<DisOnlineEvent> { }

    /// <summary>
    /// Event class when dashboard message bar is up / Patient selection is changed on Dashboard.
    /// </summary>
    public class PatientGroupSelectedEvent : CompositePresentationEvent<PatientGroupSelectedEvent>
    {
        /// <summary>
        /// Carries the whole group contract, unlike GroupSelectedEvent, which carries only an
        /// optional Guid.
        /// </summary>
        public DataContract.Group.GroupDataContract SelectedGroup { get; set; }
    }
}

namespace Pharmacy.Presentation.PrismEvent
{
    /// <summary>
    /// Event for checking an image's status
    /// </summary>
    public class ImageCheckedEvent : CompositePresentationEvent<ImageCheckedEvent>
    {
        /// <summary>
        /// The Helpers-qualified name picks a FileInfo type from a Helpers namespace, not
        /// System.IO.FileInfo.
        /// </summary>
        public Helpers.FileInfo ImageChecked { get; set; }
    }
}
namespace Pharmacy.Presentation.PrismEvent
{
    /// <summary>
    /// Event for subscription and publication of image deleter event.
    /// </summary>
    public class ImageDeletedEvent : CompositePresentationEvent<ImageDeletedEvent>
    {
        /// <summary>
        /// File Info from deleted image
        /// </summary>
        public DataContract.File.FileInfoDataContract DeletedFileInfoDataContract { get; set; }
    }
}
namespace Pharmacy.Presentation.PrismEvent
{
    /// <summary>
    /// Event for subscription and publication of image updated event.
    /// </summary>
    public class ImageUpdatedEvent : CompositePresentationEvent<ImageUpdatedEvent>
    {
        /// <summary>
        /// Event's source
        /// </summary>
        public Infrastructure.WPF.ViewModelService.Event.IEventSourceIdentifier EventSourceIdentifier { get; set; }
        /// <summary>
        /// GUID for the image that is added.
        /// </summary>
        public Guid? FileGuid { get; set; }

        /// <summary>
        /// Image data added.
        /// </summary>
        public System.IO.Stream FileData { get; set; }

        /// <summary>
        /// Thumbnail data, if got Scale One directly from scanner.
        /// </summary>
        public System.IO.Stream ThumbnailData { get; set; }

    }
}
namespace Pharmacy.Presentation.PrismEvent
{
    /// <summary>
    /// Has no members, so subscribers must look up for themselves whatever changed.
    /// </summary>
    public class ItemSourceChanged : CompositePresentationEvent<ItemSourceChanged> { }
}
namespace Pharmacy.Presentation.PrismEvent
{
    /// <summary>
    /// Has no payload members, so publishing it is the whole signal.
    /// </summary>
    public class NotificationClientConnectEvent : CompositePresentationEvent<NotificationClientConnectEvent>
    { }
}
namespace Pharmacy.Presentation.PrismEvent
{
    /// <summary>
    /// Like NotificationClientConnectEvent, this event carries no members.
    /// </summary>
    public class MonographCloseEvent : CompositePresentationEvent<MonographCloseEvent>
    { }
}
namespace Pharmacy.Presentation.PrismEvent
{
    /// <summary>
    /// Also carries no members; only the event's arrival matters.
    /// </summary>
    public class OpenManagementViewEvent : CompositePresentationEvent<OpenManagementViewEvent>
    {
    }
}
namespace Pharmacy.Presentation.PrismEvent
{
    public class PatientDashboardVisibilityChangedEvent : CompositePresentationEvent<PatientDashboardVisibilityChangedEvent>
    {
        /// <summary>
        /// Publishers set this flag to the new visibility; a default-constructed payload reports
        /// false.
        /// </summary>
        public Boolean IsPatientDashboardVisibile { get; set; }
    }
}
namespace Pharmacy.Presentation.PrismEvent
{
    /// <summary>
    /// As a key-identifier event, it can be published with EventManager.PublishToKeyIdentifier so
    /// that it reaches only handlers subscribed through SubscribeWithKeyIdentifier with the same
    /// Guid.
    /// </summary>
    public class PatientImageUpdatedEvent : CompositePresentationKeyIdentifierEvent<PatientImageUpdatedEvent>
    {
        /// <summary>
        /// GUID for the image that is added.
        /// </summary>
        public Guid? FileGuid { get; set; }

        /// <summary>
        /// Thumbnail data for the added image.
        /// </summary>
        public System.IO.Stream ThumbnailData { get; set; }
        /// <summary>
        /// Clear Image Photo
        /// </summary>
        public Boolean Clear { get; set; }
    }
}
namespace Pharmacy.Presentation.PrismEvent
{
    /// <summary>
    /// Each publication reports the count for one category, so a subscriber that tracks several
    /// categories must store the counts per Category.
    /// </summary>
    public class TorsaTroPendingTransactionCountEvent : CompositePresentationEvent<TorsaTroPendingTransactionCountEvent>
    {
        public DataContract.TorsaTro.TorsaTroTransactionCategory Category { get; set; }        
        public int Count { get; set; }
    }
}
namespace Pharmacy.Presentation.PrismEvent
{
    public class PrintPreviewClosedEvent : CompositePresentationEvent<PrintPreviewClosedEvent>
    {
        /// <summary>
        /// When a publisher leaves this unset, it reads as the enum's zero value.
        /// </summary>
        public PrintPreviewAction Action { get; set; }
    }

    /// <summary>
    /// Asks for the preview of a printing queue entry; CallBackCompleted runs once the preview
    /// is closed.
    /// </summary>
    public class PrintPreviewEvent : CompositePresentationEvent<PrintPreviewEvent>
    {
        public Pharmacy.DataContract.Printing.PrintingQueueDataContract PrintingQueue { get; set; }
        /// <summary>
        /// Publishers may leave the delegate unset, so the receiver must check it for null before
        /// invoking it.
        /// </summary>
        public System.Action CallBackCompleted { get; set; }
    }
    // PrintPreviewAction stands in PrintPreviewAction.cs (one copy).
}
namespace Pharmacy.Presentation.PrismEvent
{
    using System;

    using Ixbenia.Data.RxConsultAction.Eco;

    using Infrastructure.DataContract;
    using Infrastructure.DataContract.ProfessionalService.Enum;

    using Microsoft.Practices.Prism.Events;

    using Pharmacy.DataContract.Prescription;

    /// <summary>
    /// Carries a saved professional service both as a string and as an array of RxConsultActionEco
    /// records, together with its subtype, source, special considerations and account, all in one
    /// payload.
    /// </summary>
    public class SaveProfessionalServiceEvent : CompositePresentationEvent<SaveProfessionalServiceEvent>
    {
        public string ProfessionalServiceOutput { get; set; }
        public RxConsultActionEco[] ProfessionalServiceEcoOutput { get; set; }
        public string ProfessionalServiceSavedServiceData { get; set; }
        public ProfessionalServiceSubtype ProfessionalServiceSubtype { get; set; }
        public ProfessionalServiceSource ProfessionalServiceSource { get; set; }
        /// <summary>
        /// The array may be null or empty, so subscribers should handle both cases.
        /// </summary>
        public ThirdPartySpecialConsiderationDataContract[] SpecialConsiderations { get; set; }
        /// <summary>
        /// Typed as the DataContractBase base class, so subscribers must cast it to reach the
        /// concrete account type.
        /// </summary>
        public DataContractBase Account { get; set; }
    }
}
namespace Pharmacy.Presentation.PrismEvent
{
    /// <summary>
    /// This event is raised when attached image is closed or detached.
    /// </summary>
    public class ScannedImageDetachedEvent : CompositePresentationEvent<ScannedImageDetachedEvent>
    {
        /// <summary>
        /// These five ids are non-nullable Guids, so any id a publisher leaves unset reads as
        /// Guid.Empty and must be treated as absent.
        /// </summary>
        public Guid ImageUniqueId { get; set; }
        public Guid PatientId { get; set; }
        public Guid PrescriptionId { get; set; }
        public Guid PrescriptionServiceId { get; set; }
        public Guid ProfessionalServiceUniqueId { get; set; }
    }
}
namespace Pharmacy.Presentation.PrismEvent
{
    /// <summary>
    /// This event is raised when attached image window gets activated, so it will be brought on top of other windows.
    /// </summary>
    public class ScannedImageWindowActivateEvent : CompositePresentationEvent<ScannedImageWindowActivateEvent>
    {
        /// <summary>
        /// The id is a non-nullable Guid, so an unset value arrives as Guid.Empty.
        /// </summary>
        public Guid UniqueId { get; set; }
    }
}
namespace Pharmacy.Presentation.PrismEvent
{
    /// <summary>
    /// Has the same single-Guid shape as ScannedImageWindowActivateEvent but is a separate event
    /// type, so its subscribers are not reached by activation publications.
    /// </summary>
    public class ScannedImageWindowInteractionEvent : CompositePresentationEvent<ScannedImageWindowInteractionEvent>
    {
        public Guid UniqueId { get; set; }
    }
}
namespace Pharmacy.Presentation.PrismEvent
{
    using DataContract.Prescription.Enum;

    using Infrastructure.DataContract.Workflow;

    using Microsoft.Practices.Prism.Events;

    using System;

    /// <summary>
    /// An Event which indicates opening the RxDetail screen for cancellation reason...
    /// </summary>
    public class ShowCancelReasonEvent : CompositePresentationEvent<ShowCancelReasonEvent>
    {
        /// <summary>
        /// Can be filled from CancelReasonTypeByWorkflowType below.
        /// </summary>
        public CancelReasonType CancelReasonType { get; set; }

        /// <summary>
        /// Maps a workflow type to its cancel-reason category by grouping cases. Transfer in,
        /// transfer out and received prescriptions give Pharmacy; the five authorization workflows
        /// give PrescriberOwner; the two DinChange workflows give DinChange. For example,
        /// TransferAuthorizationRequired falls through to PrescriberOwner. Any other WorkflowType
        /// throws ArgumentOutOfRangeException, so callers must pass one of these ten values or
        /// catch the exception, and a new workflow type needs a case here before it can be mapped.
        /// </summary>
        public static CancelReasonType CancelReasonTypeByWorkflowType(WorkflowType workflowType)
        {
            switch (workflowType)
            {
                // Stacked case labels fall through to a single return, so each group shares one
                // result.
                case WorkflowType.TransferPharmacyIn:
                case WorkflowType.TransferOutPrescription:
                case WorkflowType.PrescriptionReceived:
                    return CancelReasonType.Pharmacy;

                case WorkflowType.AuthorizationRefusal:
                case WorkflowType.AuthorizationRequired:
                case WorkflowType.TransferAuthorizationRefusal:
                case WorkflowType.TransferAuthorizationRequired:
                case WorkflowType.AuthorizationPriorCollection:
                    return CancelReasonType.PrescriberOwner;

                case WorkflowType.TransferDinChange:
                case WorkflowType.DinChange:
                    return CancelReasonType.DinChange;

                default:
                    throw new ArgumentOutOfRangeException("workflowType is not valid");
            }
        }
    }
}
namespace Pharmacy.Presentation.PrismEvent
{
    using DataContract.Communication;
    using DataContract.Enum;
    using DataContract.Patient;
    using DataContract.Prescription;

    using Microsoft.Practices.Prism.Events;
    using System.Collections.Generic;

    /// <summary>
    /// Bundles a patient, prescriptions and message items; CommunicationMessage is nullable, so
    /// subscribers must handle a payload that carries no message value.
    /// </summary>
    public class ShowCommunicationWindowEvent : CompositePresentationEvent<ShowCommunicationWindowEvent>
    {
        public PatientDataContract Patient { get; set; }
        /// <summary>
        /// Because this is an IEnumerable, it may be lazy, and a subscriber that walks it more than
        /// once may run its source again.
        /// </summary>
        public IEnumerable<PrescriptionServiceDataContract> Prescriptions { get; set; }
        public List<MessageItem> MessageItems { get; set; }
        public CommunicationMessage? CommunicationMessage { get; set; }
        public bool ReloadConfiguration { get; set; }

    }
}
namespace Pharmacy.Presentation.PrismEvent
{
    using Infrastructure.DataContract.ProfessionalService.Enum;

    using Microsoft.Practices.Prism.Events;
    /// <summary>
    /// Brief: This event tells the listeners that a pharmacist Prescriber needs to be created.
    /// </summary>
    public class CreatePharmacistPrescriberEvent : CompositePresentationEvent<CreatePharmacistPrescriberEvent>
    {
        /// <summary>
        /// Both properties are get-only and fixed, so every payload reports the
        /// pharmacist-prescriber type and the creation subtype; only RxNumber varies, and it may be
        /// null.
        /// </summary>
        public ProfessionalServiceType ServiceType { get { return ProfessionalServiceType.PharmacistPrescriber; } }
        public ProfessionalServiceSubtype ServiceSubtype { get { return ProfessionalServiceSubtype.PharmacistPrescriberCreation; } }
        public long? RxNumber { get; set; }
    }
}
namespace Pharmacy.Presentation.PrismEvent
{
    /// <summary>
    /// This event is published by the frmMainWindow when it needs to push DataContract and ProfessionalServiceType details to refusaldetails view model
    /// </summary>
    public class CreateRefusalEvent : Microsoft.Practices.Prism.Events.CompositePresentationEvent<CreateRefusalEvent>
    {
        /// <summary>
        /// Every property here is settable and starts at its type default; RxNumber is a
        /// non-nullable long, so an unset one reads 0.
        /// </summary>
        public Infrastructure.DataContract.ProfessionalService.Enum.ProfessionalServiceType ServiceType { get; set; }
        public Guid? ProductUniqueId { get; set; } 
        public Guid? HealthProfessionalUniqueId { get; set; }
        public Guid? PrescriptionUniqueId { get; set; }
        public long RxNumber { get; set; }
        /// <summary>
        /// DisRxNumber and IsDisRx are independent properties, and the payload itself does not keep
        /// them consistent.
        /// </summary>
        public string DisRxNumber { get; set; }
        public bool IsDisRx { get; set; }
        public bool IsElectronicRx { get; set; }
        
        /// <summary>
        /// The full CDM product and professional contracts sit beside the id-only ProductUniqueId
        /// and HealthProfessionalUniqueId, so a payload can carry either form or both.
        /// </summary>
        public Infrastructure.DataContract.CDM.ProductDataContract DisProduct { get; set; }
        public Infrastructure.DataContract.CDM.HealthProfessionalDataContract DisHealthProfessional { get; set; }
        public Infrastructure.DataContract.ProfessionalService.Enum.ProfessionalServiceSubtype ServiceSubtype { get; set; }
    }

}
namespace Pharmacy.Presentation.PrismEvent
{
    using DataContract.Note;

    using Microsoft.Practices.Prism.Events;

    using System;

    /// <summary>
    /// Pairs the owner's Guid with its note array; the array may be empty or null, so subscribers
    /// need to handle both cases.
    /// </summary>
    public class HasNotesChangedEvent : CompositePresentationEvent<HasNotesChangedEvent>
    {
        public Guid SourceUniqueId { get; set; }
        public NoteDataContract[] Notes { get; set; }
    }
}
namespace Pharmacy.Presentation.PrismEvent
{
    using Infrastructure.Common.Collection;
    using Infrastructure.WPF.ViewModelService.Event;
    using Microsoft.Practices.Prism.Events;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Infrastructure.WPF.PrismEvent;

    /// <summary>
    /// Wraps the Prism IEventAggregator. Plain publish and subscribe calls forward to the
    /// aggregator's event for each type, while the key-identifier methods stamp a Guid on the
    /// payload, subscribe with a filter on that Guid, and record the tokens in _subscriptionTokens
    /// so that every subscription for one key can be dropped at once. For example, with two
    /// handlers subscribed under key K and one under key L, publishing with K reaches the first
    /// two, and unsubscribing K leaves only the L handler.
    /// </summary>
    public class EventManager : IEventManager
    {
        /// <summary>
        /// This is the source of every event instance; GetEvent returns the single instance the
        /// aggregator holds for each event type, so all calls here for the same type share its
        /// subscriber list.
        /// </summary>
        private readonly IEventAggregator _eventAggregator;
        private readonly object _subscriptionTokensLock = new object();
        /// <summary>
        /// Token lists per key identifier; the lock covers the whole of adding a token, so a new key
        /// is added once.
        /// </summary>
        private readonly Dictionary<Guid, ConcurrentList<SubscriptionToken>> _subscriptionTokens = new Dictionary<Guid, ConcurrentList<SubscriptionToken>>();

        /// <summary>
        /// Takes the aggregator by injection; the manager holds no other dependency.
        /// </summary>
        public EventManager(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        /// <summary>
        /// The payload is an instance of the event type itself, because each event class is
        /// declared as its own payload type.
        /// </summary>
        public void Publish<TEventType>(TEventType param) where TEventType : CompositePresentationEvent<TEventType>, new()
        {
            _eventAggregator.GetEvent<TEventType>().Publish(param);
        }

        /// <summary>
        /// Overwrites param.KeyIdentifier before publishing, so the caller's object is changed and
        /// any earlier key is lost. The filter added by SubscribeWithKeyIdentifier then compares
        /// this value; for example, key K reaches only handlers subscribed with K.
        /// </summary>
        public void PublishToKeyIdentifier<TEventType>(TEventType param, Guid keyIdentifier) where TEventType : CompositePresentationKeyIdentifierEvent<TEventType>, new()
        {
            param.KeyIdentifier = keyIdentifier;
            this.Publish(param);
        }

        /// <summary>
        /// Uses Prism's defaults, which run the action on the publisher thread and keep only a weak
        /// reference to it; the returned token is what Unsubscribe&lt;TEventType&gt;(token) needs
        /// later.
        /// </summary>
        public SubscriptionToken Subscribe<TEventType>(Action<TEventType> action) where TEventType : CompositePresentationEvent<TEventType>, new()
        {
            return _eventAggregator.GetEvent<TEventType>().Subscribe(action);
        }

        public SubscriptionToken Subscribe<TEventType>(Action<TEventType> action, bool keepSubscriberReferenceAlive) where TEventType : CompositePresentationEvent<TEventType>, new()
        {
            return _eventAggregator.GetEvent<TEventType>().Subscribe(action, true);
        }

        /// <summary>
        /// Chooses the thread the handler runs on, such as the UI thread or a background thread,
        /// and leaves Prism's other options at their defaults.
        /// </summary>
        public SubscriptionToken Subscribe<TEventType>(Action<TEventType> action, ThreadOption threadOption) where TEventType : CompositePresentationEvent<TEventType>, new()
        {
            return _eventAggregator.GetEvent<TEventType>().Subscribe(action, threadOption);
        }

        /// <summary>
        /// Passes every option through, including a filter the aggregator runs before the action,
        /// so a false filter result skips that handler for that publication.
        /// </summary>
        public SubscriptionToken Subscribe<TEventType>(Action<TEventType> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive, Predicate<TEventType> filter) where TEventType : CompositePresentationEvent<TEventType>, new()
        {
            return _eventAggregator.GetEvent<TEventType>().Subscribe(action, threadOption, keepSubscriberReferenceAlive, filter);
        }

        /// <summary>
        /// Subscribes on the publisher thread with a strong reference, so the handler stays alive
        /// until it is unsubscribed even if nothing else holds its owner. The filter captures
        /// keyIdentifier and lets through only payloads whose KeyIdentifier equals it, and the
        /// token is recorded under the key so that UnsubscribeByKeyIdentifier can find it.
        /// </summary>
        public SubscriptionToken SubscribeWithKeyIdentifier<TEventType>(Action<TEventType> action, Guid keyIdentifier) where TEventType : CompositePresentationKeyIdentifierEvent<TEventType>, new()
        {
            var subscriptionToken = _eventAggregator.GetEvent<TEventType>().Subscribe(action, ThreadOption.PublisherThread, true, p => p.KeyIdentifier == keyIdentifier);
            // Recording happens after the aggregator subscription, so if Subscribe throws, nothing
            // gets recorded.
            this.AddSubscriptionToken(keyIdentifier, subscriptionToken);
            return subscriptionToken;
        }

        /// <summary>
        /// Removes by token; a token from SubscribeWithKeyIdentifier stays listed in
        /// _subscriptionTokens afterwards, and the Contains check in UnsubscribeByKeyIdentifier
        /// then skips it.
        /// </summary>
        public void Unsubscribe<TEventType>(SubscriptionToken token) where TEventType : CompositePresentationEvent<TEventType>, new()
        {
            _eventAggregator.GetEvent<TEventType>().Unsubscribe(token);
        }

        /// <summary>
        /// Removes by delegate instead of by token; the aggregator matches the given action against
        /// its subscriptions.
        /// </summary>
        public void Unsubscribe<TEventType>(Action<TEventType> action) where TEventType : CompositePresentationEvent<TEventType>, new()
        {
            _eventAggregator.GetEvent<TEventType>().Unsubscribe(action);
        }

        /// <summary>
        /// Removes every recorded subscription of TEventType for the key, and returns at once for a
        /// key that was never used. One key's list can hold tokens of several event types, so a
        /// view subscribed to two key events must call this once for each type.
        /// </summary>
        public void UnsubscribeByKeyIdentifier<TEventType>(Guid keyIdentifier) where TEventType : CompositePresentationKeyIdentifierEvent<TEventType>, new()
        {
            if (!_subscriptionTokens.ContainsKey(keyIdentifier))
            {
                return;
            }

            // A copy is walked, since the list's enumeration holds its read lock and removing from
            // it during the walk would need its write lock.
            foreach (var subscriptionToken in _subscriptionTokens[keyIdentifier].ToArray())
            {
                // Contains is false for tokens that belong to another event type or were already
                // removed by Unsubscribe, so those tokens are left alone.
                if (_eventAggregator.GetEvent<TEventType>().Contains(subscriptionToken))
                {
                    _eventAggregator.GetEvent<TEventType>().Unsubscribe(subscriptionToken);

                    // Dropping the token keeps a later call from checking it again; the key itself
                    // stays in the dictionary even when its list becomes empty.
                    _subscriptionTokens[keyIdentifier].Remove(subscriptionToken);
                }
            }
        }

        /// <summary>
        /// Appends to an existing list, or creates one with the token; the check and the add run
        /// under the lock, so two subscriptions with the same new key share one list.
        /// </summary>
        private void AddSubscriptionToken(Guid keyIdentifer, SubscriptionToken token)
        {
            lock (_subscriptionTokensLock)
            {
                if (_subscriptionTokens.ContainsKey(keyIdentifer))
                {
                    _subscriptionTokens[keyIdentifer].Add(token);
                }
                else
                {
                    var subscriptionTokens = new ConcurrentList<SubscriptionToken> { token };

                    _subscriptionTokens.Add(keyIdentifer, subscriptionTokens);
                }
            }
        }
    }
}
namespace Pharmacy.Presentation.PrismEvent
{
    using Microsoft.Practices.Prism.Events;

    using System;

    /// <summary>
    /// This is a separate type from PatientDashboardVisibilityChangedEvent, so subscribers of one
    /// never receive the other.
    /// </summary>
    public class PatientDashboardToggleStateEvent : CompositePresentationEvent<PatientDashboardToggleStateEvent>
    {
        /// <summary>
        /// A default-constructed payload reads false.
        /// </summary>
        public Boolean IsOpen { get; set; }
    }
}
namespace Pharmacy.Presentation.PrismEvent
{
    using Microsoft.Practices.Prism.Events;

    /// <summary>
    /// Carries a single total, unlike TorsaTroPendingTransactionCountEvent, which reports one
    /// category at a time.
    /// </summary>
    public class PendingTransactionTotalCountEvent : CompositePresentationEvent<PendingTransactionTotalCountEvent>
    {
        public int TotalCount { get; set; }
    }
}
namespace Pharmacy.Presentation.PrismEvent
{
    using Microsoft.Practices.Prism.Events;

    using System;

    public class PickupDateChangedEvent : CompositePresentationEvent<PickupDateChangedEvent>
    {
        /// <summary>
        /// The value is nullable, so a payload may carry no date at all.
        /// </summary>
        public DateTime? PickupDateValue { get; set; }
    }
}
namespace Pharmacy.Presentation.PrismEvent
{
    using Microsoft.Practices.Prism.Events;

    using System;
    using System.Collections.Generic;

    using Pharmacy.DataContract.Prescription;

    /// <summary>
    /// Lists the services to print together with a patient id and a same-date flag, all set by the
    /// publisher.
    /// </summary>
    public class PrintReceiptEvent : CompositePresentationEvent<PrintReceiptEvent>
    {
        public List<PrescriptionServiceDataContract> PrescriptionServices { get; set; }
        /// <summary>
        /// This is a non-nullable Guid, so an unset value arrives as Guid.Empty.
        /// </summary>
        public Guid PatientUniqueId { get; set; }
        public bool IsPrintingSameDateRx { get; set; }
    }
}
namespace Pharmacy.Presentation.PrismEvent
{
    using System;

    using Infrastructure.DataContract;
    using Infrastructure.DataContract.Common;

    using Microsoft.Practices.Prism.Events;
    using System.Windows.Input;


    /// <summary>
    /// Carries one keystroke with its modifiers and command context. Handled sits on the shared
    /// payload object, so when handlers run on the publisher thread, one that sets it can be seen
    /// by later handlers and by the publisher after Publish returns.
    /// </summary>
    public class ShortcutKeyEvent : CompositePresentationEvent<ShortcutKeyEvent>
    {
        /// <summary>
        /// This is the WPF Key type; Modifiers is a flags value, so Ctrl+Shift appears as both bits
        /// set.
        /// </summary>
        public Key Key { get; set; }
        public bool PopupsOpen { get; set; }
        /// <summary>
        /// IsKeyUp and IsKeyDown are separate flags, so the payload itself does not force exactly
        /// one of them to be true.
        /// </summary>
        public bool IsKeyUp { get; set; }
        public bool IsKeyDown { get; set; }
        public bool Handled { get; set; }
        public ModifierKeys Modifiers { get; set; }
        public ButtonCommandContext CommandContext { get; set; }
    }
}
namespace Pharmacy.Presentation.PrismEvent
{
    using Pharmacy.DataContract;

    using Microsoft.Practices.Prism.Events;

    public class ShowNotesEvent : CompositePresentationEvent<ShowNotesEvent>
    {
        /// <summary>
        /// The payload is only this ModuleType value.
        /// </summary>
        public ModuleType ModuleType { get; set; }
    }
}
namespace Pharmacy.Presentation.PrismEvent
{
    using Microsoft.Practices.Prism.Events;

    /// <summary>
    /// Has no members, so the event's arrival is the whole signal.
    /// </summary>
    public class StartProfessionalServicesEvent : CompositePresentationEvent<StartProfessionalServicesEvent> { }
}
namespace Pharmacy.Presentation.PrismEvent
{
    using Microsoft.Practices.Prism.Events;

    /// <summary>
    /// Has an empty body, so the payload carries nothing beyond its type.
    /// </summary>
    public class SyncCacheEvent : CompositePresentationEvent<SyncCacheEvent>
    {

    }
}
namespace Pharmacy.Presentation.PrismEvent
{
    using Microsoft.Practices.Prism.Events;

    /// <summary>
    /// Pairs a count with the section it belongs to, so subscribers must read both values together.
    /// </summary>
    public class TransactionLoadedEvent : CompositePresentationEvent<TransactionLoadedEvent>
    {
        public int PendingWaitingActionCount { get; set; }
        public TransactionSection Section { get; set; }
    }

    // TransactionSection stands in TransactionSection.cs (one copy).
}
namespace Pharmacy.Presentation.PrismEvent
{
    using Pharmacy.DataContract.Workflow;

    using Microsoft.Practices.Prism.Events;

    /// <summary> Published when the patient notification is saved on db and has to be transfer to the editor</summary>
    public class PatientNotificationEvent : CompositePresentationEvent<PatientNotificationEvent>
    {
        /// <summary>
        /// Subscribers receive the publisher's own contract instance, since the payload object is
        /// passed along as it is.
        /// </summary>
        public PatientNotificationDataContract PatientNotification { get; set; }
    }
}
namespace Pharmacy.Presentation.PrismEvent
{
    using System.Collections.Generic;

    using Pharmacy.DataContract.Prescription;

    using Infrastructure.DataContract.CDM.Enum;

    using Microsoft.Practices.Prism.Events;

    /// <summary>
    /// Pairs a list of prescriptions with the PrintingTemplateType used to print them.
    /// </summary>
    public class BatchPrintingEvent : CompositePresentationEvent<BatchPrintingEvent>
    {
        public List<PrescriptionServiceDataContract> Prescriptions { get; set; }
        public PrintingTemplateType PrintingTemplateType { get; set; }
    }
}
namespace Pharmacy.Presentation.PrismEvent
{
    using Pharmacy.Presentation.ViewModel;

    using Microsoft.Practices.Prism.Events;

    using System;

    /// <summary>
    /// Kind says which pop-out action applies, while CurrentAddress and WebAddress carry the
    /// location as a plain string and as a typed WebAddress.
    /// </summary>
    public class PopOutVigilanceEvent : CompositePresentationEvent<PopOutVigilanceEvent>
    {
        public PopOutEventKind Kind { get; set; }

        public String CurrentAddress { get; set; }

        public WebAddress WebAddress { get; set; }
    }
}
namespace Pharmacy.Presentation.PrismEvent
{
    using Pharmacy.DataContract.Workflow;

    using Microsoft.Practices.Prism.Events;

    using System;

    /// <summary> Published when the prescription notification is saved on db and has to be transfer to the editor</summary>
    public class PrescriptionNotificationEvent : CompositePresentationEvent<PrescriptionNotificationEvent>
    {
        /// <summary>
        /// This is a non-nullable Guid, so an unset patient id reads as Guid.Empty.
        /// </summary>
        public Guid PatientUniqueId { get; set; }
        public PrescriptionNotificationDataContract PrescriptionNotification { get; set; }
    }
}
namespace Pharmacy.Presentation.PrismEvent
{
    using Pharmacy.DataContract.Patient;
    using Pharmacy.DataContract.Prescription;

    using Microsoft.Practices.Prism.Events;

    /// <summary>
    /// This event is published when user select a valid prescription entity (either from dashboard or within the patient dashboard)
    /// </summary>
    public class PrescriptionServiceSelectionEvent : CompositePresentationEvent<PrescriptionServiceSelectionEvent>
    {
        /// <summary>
        /// Both contracts are set by the publisher, and nothing here ties ActivePatient to
        /// ActivePrescriptionService, so subscribers get them exactly as published.
        /// </summary>
        public PrescriptionServiceDataContract ActivePrescriptionService { get; set; }
        public PatientDataContract ActivePatient { get; set; }
    }
}
namespace Pharmacy.Presentation.PrismEvent
{
    using Pharmacy.DataContract.Prescription;

    using Microsoft.Practices.Prism.Events;

    /// <summary>
    /// This event is published when user select a valid prescription service entity (Rx or Tx)
    /// </summary>
    public class PrescriptionServiceSelectionWithRxOrTxNumberEvent : CompositePresentationEvent<PrescriptionServiceSelectionWithRxOrTxNumberEvent>
    {
        /// <summary>
        /// RxNumber and TxNumber are separate typed values, so a publisher may set either one or
        /// both.
        /// </summary>
        public RxNumber RxNumber { get; set; }

        public TxNumber TxNumber { get; set; }
    }
}
namespace Pharmacy.Presentation.PrismEvent
{
    /// <summary>
    /// Carries the whole patient contract rather than only an id.
    /// </summary>
    public class PatientRefreshSummaryEvent : Microsoft.Practices.Prism.Events.CompositePresentationEvent<PatientRefreshSummaryEvent>
    {
        public Pharmacy.DataContract.Patient.PatientDataContract PatientDataContract { set; get; }
    }
}
namespace Pharmacy.Presentation.PrismEvent
{
    using Infrastructure.Common;

    using System;

    /// <summary>
    /// This is not an event but a plain IDurOperation holder with a nullable patient id and a
    /// WithEhr flag, kept in this namespace alongside the events.
    /// </summary>
    public class CompleteDurOperation : IDurOperation
    {
        #region Implementation of IDurOperation

        /// <summary>
        /// Nullable&lt;Guid&gt; is the same as Guid?, so null means no patient id was given.
        /// </summary>
        public Nullable<Guid> PatientUniqueId { get; set; }
        public bool WithEhr { get; set; }

        #endregion
    }
}
