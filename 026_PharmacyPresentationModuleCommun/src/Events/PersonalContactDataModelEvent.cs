/*
 * Provides an update event and a delete event, each carrying an address-book contact data contract
 * plus the identifier of its source. The two types have the same shape and differ only by type, so
 * a subscriber picks its action by which one it receives.
 */
namespace Pharmacy.Presentation.Module.Communications.Events
{
    using Infrastructure.WPF.ViewModelService.Event;

    using Pharmacy.DataContract.AddressBook;
    using Pharmacy.Presentation.ViewModelService.Event;

    public class PersonalContactDataModelEvent
    {
        public class UpdateEvent : IArgumentValue<AddressBookContactDataContract>, IEventSource
        {
            public UpdateEvent(IEventSourceIdentifier sourceIdentifier, AddressBookContactDataContract argument)
            {
                this.EventSourceIdentifier = sourceIdentifier;
                this.Argument = argument;
            }

            public IEventSourceIdentifier EventSourceIdentifier { get; private set; }

            public AddressBookContactDataContract Argument { get; private set; }
        }

        public class DeleteEvent : IArgumentValue<AddressBookContactDataContract>, IEventSource
        {
            public DeleteEvent(IEventSourceIdentifier sourceIdentifier, AddressBookContactDataContract argument)
            {
                this.EventSourceIdentifier = sourceIdentifier;
                // The contact is stored as given, with no null check, in both event types.
                this.Argument = argument;
            }

            public IEventSourceIdentifier EventSourceIdentifier { get; private set; }

            public AddressBookContactDataContract Argument { get; private set; }
        }
    }
}
