/*
 * Defines the events that the prescription list view model raises. Each nested class pairs an
 * IEventSourceIdentifier with one typed Argument through IEventSource and IArgumentValue<T>. Most
 * classes only forward their constructor arguments to a same-named base in
 * PrescriptionViewModelEvent, so they share its properties but stay types of their own. The
 * selection, history, filter and consultation-file events implement the interfaces directly, with
 * get-only properties fixed in the constructor. Every constructor stores its arguments as given,
 * with no null checks.
 */
using Infrastructure.WPF.ViewModelService.Event;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container.Event.Prescription.Argument;
using Pharmacy.Presentation.ViewModelService.Event;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Container.Event.Prescription
{
    /// <summary>
    /// The static class only groups nested event types, and the enclosing name qualifies each one.
    /// PrescriptionListViewModelEvent.SelectedPrescription and the tree view's SelectedPrescription
    /// are therefore different types, even though their members are the same.
    /// </summary>
    public static class PrescriptionListViewModelEvent
    {
        /// <summary>
        /// PrescriptionListViewModelEvent
        /// </summary>
        public class RxProfileLoadingEvent : PrescriptionViewModelEvent.RxProfileLoadingEvent
        {
            /// <summary>
            /// PrescriptionListViewModelEvent
            /// </summary>
            /// <param name="source"></param>
            /// <param name="loading"></param>
            public RxProfileLoadingEvent(IEventSourceIdentifier source, bool loading) : base(source, loading)
            {
            }
        }

        /// <summary>
        /// PrescriptionListViewModelEvent
        /// </summary>
        public class CheckedPrescription : PrescriptionViewModelEvent.CheckedPrescription
        {
            /// <summary>
            /// PrescriptionListViewModelEvent
            /// </summary>
            /// <param name="sourceIdentifier"></param>
            /// <param name="argument"></param>
            public CheckedPrescription(IEventSourceIdentifier sourceIdentifier, bool argument) : base(sourceIdentifier, argument)
            {
            }
        }

        /// <summary>
        /// PrescriptionListViewModelEvent
        /// </summary>
        public class SelectedPrescription : IArgumentValue<PrescriptionSelectionArgument>, IEventSource
        {
            /// <summary>
            /// PrescriptionListViewModelEvent
            /// </summary>
            /// <param name="sourceIdentifier"></param>
            /// <param name="argument"></param>
            public SelectedPrescription(IEventSourceIdentifier sourceIdentifier, PrescriptionSelectionArgument argument)
            {
                // Source and argument are stored unchanged, and a null selection argument is
                // accepted and kept as null.
                this.EventSourceIdentifier = sourceIdentifier;
                // The assignment is legal only here, because Argument has no setter.
                this.Argument = argument;
            }

            /// <summary>
            /// Get-only auto-properties can be assigned only in the constructor, so the event is
            /// fixed once created. RxProfileLoadingEvent differs, because its inherited setters are
            /// protected.
            /// </summary>
            public IEventSourceIdentifier EventSourceIdentifier { get; }
            public PrescriptionSelectionArgument Argument { get; }
        }

        /// <summary>
        /// PrescriptionListViewModelEvent
        /// </summary>
        public class HistoryPrescription : IArgumentValue<PrescriptionSelectionArgument>, IEventSource
        {
            /// <summary>
            /// PrescriptionListViewModelEvent
            /// </summary>
            /// <param name="sourceIdentifier"></param>
            /// <param name="argument"></param>
            public HistoryPrescription(IEventSourceIdentifier sourceIdentifier, PrescriptionSelectionArgument argument)
            {
                // Carries the same PrescriptionSelectionArgument payload as SelectedPrescription,
                // so the two events differ only in their class type.
                this.EventSourceIdentifier = sourceIdentifier;
                this.Argument = argument;
            }

            /// <summary>
            /// Without setters, the source and selection stay as constructed for the life of the
            /// object.
            /// </summary>
            public IEventSourceIdentifier EventSourceIdentifier { get; }
            public PrescriptionSelectionArgument Argument { get; }
        }

        /// <summary>
        /// PrescriptionListViewModelEvent
        /// </summary>
        public class ConsultPrescription : PrescriptionViewModelEvent.ConsultPrescription
        {
            /// <summary>
            /// PrescriptionListViewModelEvent
            /// </summary>
            /// <param name="source"></param>
            /// <param name="summary"></param>
            public ConsultPrescription(IEventSourceIdentifier source, PrescriptionServiceSummaryDataContract summary) : base(source, summary)
            {
            }
        }

        /// <summary>
        /// PrescriptionListViewModelEvent
        /// </summary>
        public class ApplyFilterEvent : IArgumentValue<ApplyFilterEventArgs>, IEventSource
        {
            /// <summary>
            /// PrescriptionListViewModelEvent
            /// </summary>
            /// <param name="source"></param>
            /// <param name="arg"></param>
            public ApplyFilterEvent(IEventSourceIdentifier source, ApplyFilterEventArgs arg)
            {
                // Stores the source and the filter arguments exactly as passed, without
                // validation.
                this.EventSourceIdentifier = source;
                this.Argument = arg;
            }

            /// <summary>
            /// Both properties are get-only and satisfy IEventSource and
            /// IArgumentValue&lt;ApplyFilterEventArgs&gt;.
            /// </summary>
            public IEventSourceIdentifier EventSourceIdentifier { get; }
            public ApplyFilterEventArgs Argument { get; }
        }

        /// <summary>
        /// PrescriptionListViewModelEvent
        /// </summary>
        public class MouseOverPrescriptionEvent : PrescriptionViewModelEvent.MouseOverPrescriptionEvent
        {
            /// <summary>
            /// PrescriptionListViewModelEvent
            /// </summary>
            /// <param name="source"></param>
            /// <param name="argument"></param>
            public MouseOverPrescriptionEvent(IEventSourceIdentifier source, MouseOverPrescriptionArgument argument) : base(source, argument)
            {
            }
        }

        /// <summary>
        /// PrescriptionListViewModelEvent
        /// </summary>
        public class MouseOverHoaEvent : PrescriptionViewModelEvent.MouseOverHoaEvent
        {
            /// <summary>
            /// PrescriptionListViewModelEvent
            /// </summary>
            /// <param name="source"></param>
            /// <param name="argument"></param>
            public MouseOverHoaEvent(IEventSourceIdentifier source, MouseOverHoaArgument argument) : base(source, argument)
            {
            }
        }

        /// <summary>
        /// PrescriptionListViewModelEvent
        /// </summary>
        public class DisplayDeleteRxEvent : PrescriptionViewModelEvent.DisplayDeleteRx
        {
            /// <summary>
            /// PrescriptionListViewModelEvent
            /// </summary>
            /// <param name="sourceIdentifier"></param>
            /// <param name="argument"></param>
            public DisplayDeleteRxEvent(IEventSourceIdentifier sourceIdentifier, bool argument) : base(sourceIdentifier, argument)
            {
            }
        }

        /// <summary>
        /// PrescriptionListViewModelEvent
        /// </summary>
        public class RxAssessComplianceActiveEvent : PrescriptionViewModelEvent.RxAssessComplianceActiveEvent
        {
            /// <summary>
            /// PrescriptionListViewModelEvent
            /// </summary>
            /// <param name="sourceIdentifier"></param>
            /// <param name="argument"></param>
            public RxAssessComplianceActiveEvent(IEventSourceIdentifier sourceIdentifier, RxAssessComplianceActiveArgument argument) : base(sourceIdentifier, argument)
            {
            }
        }

        /// <summary>
        /// PrescriptionListViewModelEvent
        /// </summary>
        public class StartConsultationPatientFile : IArgumentValue<ConsultationPatientFileParameter>, IEventSource
        {
            /// <summary>
            /// PrescriptionListViewModelEvent
            /// </summary>
            /// <param name="sourceIdentifier"></param>
            /// <param name="argument"></param>
            public StartConsultationPatientFile(IEventSourceIdentifier sourceIdentifier, ConsultationPatientFileParameter argument)
            {
                // Like the other directly implemented events here, it keeps both values exactly as
                // given, and a null parameter is stored as null.
                this.EventSourceIdentifier = sourceIdentifier;
                this.Argument = argument;
            }

            /// <summary>
            /// Read-only, so the sender's identifier cannot be replaced after construction.
            /// </summary>
            public IEventSourceIdentifier EventSourceIdentifier { get; }

            /// <summary>
            /// Argument fulfils IArgumentValue&lt;ConsultationPatientFileParameter&gt; and is set
            /// only by the constructor above.
            /// </summary>
            public ConsultationPatientFileParameter Argument { get; }
        }
    }
}
