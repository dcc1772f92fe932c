/*
 * Each base event here holds an IEventSourceIdentifier and one typed Argument through IEventSource
 * and IArgumentValue<T>. Three are abstract with protected constructors, so they must be
 * subclassed. The rest are concrete and can be created directly. Every constructor stores both of
 * its arguments unchanged, without checks.
 */
using Infrastructure.WPF.ViewModelService.Event;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container.Event.Prescription.Argument;
using Pharmacy.Presentation.ViewModelService.Event;

namespace Pharmacy.Presentation.Container.Event.Prescription
{
    /// <summary>
    /// This is base class for both PrescriptionListViewModelEvent and PrescriptionServiceTreeViewViewModelEvent
    /// </summary>
    public static class PrescriptionViewModelEvent
    {
        /// <summary>
        /// Abstract with a protected constructor, so only a subclass can create an instance
        /// carrying a GetServiceDateArgument.
        /// </summary>
        public abstract class GetServiceDateEvent : IArgumentValue<GetServiceDateArgument>, IEventSource
        {
            /// <summary>
            /// Protected setters let a subclass reassign the source and argument after
            /// construction, unlike the get-only properties of the concrete events below.
            /// </summary>
            public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }

            public GetServiceDateArgument Argument { get; protected set; }

            protected GetServiceDateEvent(IEventSourceIdentifier source, GetServiceDateArgument arg)
            {
                this.EventSourceIdentifier = source;
                this.Argument = arg;
            }
        }

        /// <summary>
        /// Carries a single bool payload taken from the loading parameter. Both derived loading
        /// events pass their flag straight through to this constructor.
        /// </summary>
        public abstract class RxProfileLoadingEvent : IArgumentValue<bool>, IEventSource
        {
            /// <summary>
            /// Settable only from derived classes, as with GetServiceDateEvent.
            /// </summary>
            public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }

            public bool Argument { get; protected set; }

            protected RxProfileLoadingEvent(IEventSourceIdentifier source, bool loading)
            {
                this.EventSourceIdentifier = source;
                this.Argument = loading;
            }
        }

        /// <summary>
        /// Prescription event
        /// </summary>
        public class CheckedPrescription : IArgumentValue<bool>, IEventSource
        {
            /// <summary>
            /// Concrete, so it can be created directly as well as through the list and tree view
            /// subclasses. Its bool payload cannot change after construction.
            /// </summary>
            public IEventSourceIdentifier EventSourceIdentifier { get; }
            public bool Argument { get; }

            public CheckedPrescription(IEventSourceIdentifier sourceIdentifier, bool argument)
            {
                this.EventSourceIdentifier = sourceIdentifier;
                this.Argument = argument;
            }
        }

        /// <summary>
        /// Prescription event
        /// </summary>
        public abstract class ConsultPrescription : IArgumentValue<PrescriptionServiceSummaryDataContract>, IEventSource
        {
            /// <summary>
            /// The protected constructor makes this summary event usable only through a subclass.
            /// It assigns get-only auto-properties, which C# allows only inside a constructor.
            /// </summary>
            protected ConsultPrescription(IEventSourceIdentifier sourceIdentifier, PrescriptionServiceSummaryDataContract argument)
            {
                EventSourceIdentifier = sourceIdentifier;
                Argument = argument;
            }

            public IEventSourceIdentifier EventSourceIdentifier { get; }
            public PrescriptionServiceSummaryDataContract Argument { get; }
        }

        /// <summary>
        /// Prescription event
        /// </summary>
        public class MouseOverPrescriptionEvent : IArgumentValue<MouseOverPrescriptionArgument>, IEventSource
        {
            /// <summary>
            /// Concrete with get-only properties, and the derived mouse-over events add nothing but
            /// their own type.
            /// </summary>
            public IEventSourceIdentifier EventSourceIdentifier { get; }
            public MouseOverPrescriptionArgument Argument { get; }

            public MouseOverPrescriptionEvent(IEventSourceIdentifier source, MouseOverPrescriptionArgument argument)
            {
                this.EventSourceIdentifier = source;
                this.Argument = argument;
            }
        }

        /// <summary>
        /// Prescription event
        /// </summary>
        public class MouseOverHoaEvent : IArgumentValue<MouseOverHoaArgument>, IEventSource
        {
            public IEventSourceIdentifier EventSourceIdentifier { get; }
            public MouseOverHoaArgument Argument { get; }

            public MouseOverHoaEvent(IEventSourceIdentifier source, MouseOverHoaArgument argument)
            {
                this.EventSourceIdentifier = source;
                this.Argument = argument;
            }
        }

        /// <summary>
        /// Prescription event
        /// </summary>
        public class DisplayDeleteRx : IArgumentValue<bool>, IEventSource
        {
            /// <summary>
            /// Shares the bool payload shape of CheckedPrescription and RxProfileLoadingEvent, so
            /// only the event's type tells a delete-display flag apart from those.
            /// </summary>
            public IEventSourceIdentifier EventSourceIdentifier { get; }
            public bool Argument { get; }

            /// <summary>
            /// DisplayDeleteRxEvent
            /// </summary>
            /// <param name="sourceIdentifier"></param>
            /// <param name="argument"></param>
            public DisplayDeleteRx(IEventSourceIdentifier sourceIdentifier, bool argument)
            {
                this.EventSourceIdentifier = sourceIdentifier;
                this.Argument = argument;
            }
        }

        /// <summary>
        /// Prescription event
        /// </summary>
        public class RxAssessComplianceActiveEvent : IArgumentValue<RxAssessComplianceActiveArgument>, IEventSource
        {
            /// <summary>
            /// The compliance argument and the source are fixed at construction, and the derived
            /// events forward both unchanged.
            /// </summary>
            public IEventSourceIdentifier EventSourceIdentifier { get; }
            public RxAssessComplianceActiveArgument Argument { get; }

            public RxAssessComplianceActiveEvent(IEventSourceIdentifier sourceIdentifier, RxAssessComplianceActiveArgument argument)
            {
                this.EventSourceIdentifier = sourceIdentifier;
                this.Argument = argument;
            }
        }
    }
}
