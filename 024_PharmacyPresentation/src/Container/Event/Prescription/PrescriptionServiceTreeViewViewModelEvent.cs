/*
 * Defines the events that the prescription service tree view model raises, mirroring the list view
 * model's set class for class, with the same constructors and payloads. Each event exposes a
 * source identifier and one typed Argument through IEventSource and IArgumentValue<T>. Most
 * classes forward to a base in PrescriptionViewModelEvent. RxProfileLoadingEvent instead derives
 * from the list's RxProfileLoadingEvent, so a tree view loading event is also a list loading
 * event. The selection, history, filter and consultation-file events implement the interfaces
 * directly, with get-only properties set in the constructor.
 */
using Infrastructure.WPF.ViewModelService.Event;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container.Event.Prescription.Argument;
using Pharmacy.Presentation.ViewModelService.Event;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Container.Event.Prescription
{
    /// <summary>
    /// A static container whose nested classes take their identity from this enclosing name. A type
    /// test against PrescriptionListViewModelEvent.RxProfileLoadingEvent also matches this file's
    /// RxProfileLoadingEvent, because of its inheritance chain. Every other class here is unrelated
    /// to the list's class of the same name.
    /// </summary>
    public static class PrescriptionServiceTreeViewViewModelEvent
    {
        /// <summary>
        /// PrescriptionServiceTreeViewViewModelEvent
        /// </summary>
        public class RxProfileLoadingEvent : PrescriptionListViewModelEvent.RxProfileLoadingEvent
        {
            /// <summary>
            /// PrescriptionServiceTreeViewViewModelEvent
            /// </summary>
            /// <param name="source"></param>
            /// <param name="loading"></param>
            public RxProfileLoadingEvent(IEventSourceIdentifier source, bool loading) : base(source, loading)
            {
            }
        }

        /// <summary>
        /// PrescriptionServiceTreeViewViewModelEvent
        /// </summary>
        public class CheckedPrescription : PrescriptionViewModelEvent.CheckedPrescription
        {
            /// <summary>
            /// PrescriptionServiceTreeViewViewModelEvent
            /// </summary>
            /// <param name="sourceIdentifier"></param>
            /// <param name="argument"></param>
            public CheckedPrescription(IEventSourceIdentifier sourceIdentifier, bool argument) : base(sourceIdentifier, argument)
            {
            }
        }

        /// <summary>
        /// PrescriptionServiceTreeViewViewModelEvent
        /// </summary>
        public class SelectedPrescription : IArgumentValue<PrescriptionSelectionArgument>, IEventSource
        {
            /// <summary>
            /// PrescriptionServiceTreeViewViewModelEvent
            /// </summary>
            /// <param name="sourceIdentifier"></param>
            /// <param name="argument"></param>
            public SelectedPrescription(IEventSourceIdentifier sourceIdentifier, PrescriptionSelectionArgument argument)
            {
                // Both values are stored as given, and passing null for either is not rejected
                // here.
                this.EventSourceIdentifier = sourceIdentifier;
                this.Argument = argument;
            }

            /// <summary>
            /// Without setters, the selection event cannot be altered after construction, even by a
            /// derived class.
            /// </summary>
            public IEventSourceIdentifier EventSourceIdentifier { get; }
            public PrescriptionSelectionArgument Argument { get; }
        }

        /// <summary>
        /// PrescriptionServiceTreeViewViewModelEvent
        /// </summary>
        public class HistoryPrescription : IArgumentValue<PrescriptionSelectionArgument>, IEventSource
        {
            /// <summary>
            /// PrescriptionServiceTreeViewViewModelEvent
            /// </summary>
            /// <param name="sourceIdentifier"></param>
            /// <param name="argument"></param>
            public HistoryPrescription(IEventSourceIdentifier sourceIdentifier, PrescriptionSelectionArgument argument)
            {
                // Has the same shape and the same PrescriptionSelectionArgument payload as
                // SelectedPrescription, so only the class type tells the two apart.
                this.EventSourceIdentifier = sourceIdentifier;
                this.Argument = argument;
            }

            /// <summary>
            /// Get-only, like the selection event's properties, so both values stay as constructed.
            /// </summary>
            public IEventSourceIdentifier EventSourceIdentifier { get; }
            public PrescriptionSelectionArgument Argument { get; }
        }

        /// <summary>
        /// PrescriptionServiceTreeViewViewModelEvent
        /// </summary>
        public class ConsultPrescription : PrescriptionViewModelEvent.ConsultPrescription
        {
            /// <summary>
            /// PrescriptionServiceTreeViewViewModelEvent
            /// </summary>
            /// <param name="source"></param>
            /// <param name="summary"></param>
            public ConsultPrescription(IEventSourceIdentifier source, PrescriptionServiceSummaryDataContract summary) : base(source, summary)
            {
            }
        }

        /// <summary>
        /// PrescriptionServiceTreeViewViewModelEvent
        /// </summary>
        public class ApplyFilterEvent : IArgumentValue<ApplyFilterEventArgs>, IEventSource
        {
            /// <summary>
            /// PrescriptionServiceTreeViewViewModelEvent
            /// </summary>
            /// <param name="source"></param>
            /// <param name="arg"></param>
            public ApplyFilterEvent(IEventSourceIdentifier source, ApplyFilterEventArgs arg)
            {
                // Keeps the filter arguments unchanged and unvalidated, so Argument returns
                // exactly the ApplyFilterEventArgs the constructor received.
                this.EventSourceIdentifier = source;
                this.Argument = arg;
            }

            /// <summary>
            /// Get-only properties that fulfil IEventSource and
            /// IArgumentValue&lt;ApplyFilterEventArgs&gt;.
            /// </summary>
            public IEventSourceIdentifier EventSourceIdentifier { get; }
            public ApplyFilterEventArgs Argument { get; }
        }

        /// <summary>
        /// PrescriptionServiceTreeViewViewModelEvent
        /// </summary>
        public class MouseOverPrescriptionEvent : PrescriptionViewModelEvent.MouseOverPrescriptionEvent
        {
            /// <summary>
            /// PrescriptionServiceTreeViewViewModelEvent
            /// </summary>
            /// <param name="source"></param>
            /// <param name="argument"></param>
            public MouseOverPrescriptionEvent(IEventSourceIdentifier source, MouseOverPrescriptionArgument argument) : base(source, argument)
            {
            }
        }

        /// <summary>
        /// PrescriptionServiceTreeViewViewModelEvent
        /// </summary>
        public class MouseOverHoaEvent : PrescriptionViewModelEvent.MouseOverHoaEvent
        {
            /// <summary>
            /// PrescriptionServiceTreeViewViewModelEvent
            /// </summary>
            /// <param name="source"></param>
            /// <param name="argument"></param>
            public MouseOverHoaEvent(IEventSourceIdentifier source, MouseOverHoaArgument argument) : base(source, argument)
            {
            }
        }

        /// <summary>
        /// PrescriptionServiceTreeViewViewModelEvent
        /// </summary>
        public class DisplayDeleteRxEvent : PrescriptionViewModelEvent.DisplayDeleteRx
        {
            /// <summary>
            /// PrescriptionServiceTreeViewViewModelEvent
            /// </summary>
            /// <param name="sourceIdentifier"></param>
            /// <param name="argument"></param>
            public DisplayDeleteRxEvent(IEventSourceIdentifier sourceIdentifier, bool argument) : base(sourceIdentifier, argument)
            {
            }
        }

        /// <summary>
        /// PrescriptionServiceTreeViewViewModelEvent
        /// </summary>
        public class RxAssessComplianceActiveEvent : PrescriptionViewModelEvent.RxAssessComplianceActiveEvent
        {
            /// <summary>
            /// PrescriptionServiceTreeViewViewModelEvent
            /// </summary>
            /// <param name="sourceIdentifier"></param>
            /// <param name="argument"></param>
            public RxAssessComplianceActiveEvent(IEventSourceIdentifier sourceIdentifier, RxAssessComplianceActiveArgument argument) : base(sourceIdentifier, argument)
            {
            }
        }

        /// <summary>
        /// PrescriptionServiceTreeViewViewModelEvent
        /// </summary>
        public class StartConsultationPatientFile : IArgumentValue<ConsultationPatientFileParameter>, IEventSource
        {
            /// <summary>
            /// PrescriptionServiceTreeViewViewModelEvent
            /// </summary>
            /// <param name="sourceIdentifier"></param>
            /// <param name="argument"></param>
            public StartConsultationPatientFile(IEventSourceIdentifier sourceIdentifier, ConsultationPatientFileParameter argument)
            {
                // Keeps the source and the consultation parameter exactly as received, and a null
                // parameter is stored as null.
                this.EventSourceIdentifier = sourceIdentifier;
                this.Argument = argument;
            }

            /// <summary>
            /// Read-only, so it identifies the same sender for the lifetime of the event object.
            /// </summary>
            public IEventSourceIdentifier EventSourceIdentifier { get; }

            /// <summary>
            /// Argument is read-only and set only by the constructor above, like every property of
            /// the directly implemented events in this file.
            /// </summary>
            public ConsultationPatientFileParameter Argument { get; }
        }
    }
}
