/*
 * Two event types for fast user access: a Prism event whose instance is shared through the
 * aggregator and carries a session-availability flag, and a payload holding a validation result
 * and an auto-logon flag that are fixed after construction.
 */
using Infrastructure.WPF.ViewModelService.Event;
using Microsoft.Practices.Prism.Events;
using Pharmacy.Presentation.ViewModelService.Event;

namespace Pharmacy.Presentation.Container.Event.FastUserAccess
{
    public class FastUserAccessEvent : CompositePresentationEvent<FastUserAccessEvent>
    {
        public bool HasAvailableSession { get; set; }
    }

    public class FastUserAccessValidationEvent : IArgumentValue<bool>, IEventSource
    {
        /// <summary>
        /// The valid flag is stored in Argument, so generic IArgumentValue&lt;bool&gt; handlers can
        /// read it without knowing this type.
        /// </summary>
        public FastUserAccessValidationEvent(IEventSourceIdentifier source, bool valid, bool autoLogon)
        {
            EventSourceIdentifier = source;
            this.Argument = valid;
            AutoLogon = autoLogon;
        }

        public IEventSourceIdentifier EventSourceIdentifier
        {
            get;
            private set;
        }

        public bool Argument
        {
            get;
            private set;
        }

        public bool AutoLogon
        {
            get;
            private set;
        }
    }
}
