/*
 * Groups the events raised by last-service tree items, each nested class pairing an
 * IEventSourceIdentifier for the sender with a typed Argument. Classes that implement the
 * interfaces directly set both values once in the constructor and use private setters, so a
 * message cannot be altered after creation. CheckedPrescription and the two mouse-over classes
 * instead inherit from PrescriptionViewModelEvent types and only forward their constructor
 * arguments, so their storage and rules come from those bases.
 */
using System.Collections.Specialized;
using Pharmacy.Presentation.ViewModelService.Event;
using Pharmacy.Presentation.Container.Event.Prescription.Argument;
using Infrastructure.WPF.ViewModelService.Event;

namespace Pharmacy.Presentation.Container.Event.Prescription
{
    public class LastServiceTreeItemViewModelEvent
    {
        #region Events class

        #region Prescription
        /// <summary>
        /// Carries a PrescriptionSelectionArgument for a selected prescription; the argument is
        /// stored as passed, with no null check.
        /// </summary>
        public class SelectedPrescription : IArgumentValue<PrescriptionSelectionArgument>, IEventSource
        {
            public SelectedPrescription(IEventSourceIdentifier sourceIdentifier, PrescriptionSelectionArgument argument)
            {
                EventSourceIdentifier = sourceIdentifier;
                Argument = argument;
            }

            #region IEventSource Members

            public IEventSourceIdentifier EventSourceIdentifier { get; private set; }

            public PrescriptionSelectionArgument Argument { get; private set; }

            #endregion
        }

        /// <summary>
        /// Holds the same PrescriptionSelectionArgument type as SelectedPrescription but is a
        /// distinct class, sharing nothing with it beyond the two interfaces.
        /// </summary>
        public class HistoryPrescription : IArgumentValue<PrescriptionSelectionArgument>, IEventSource
        {
            public HistoryPrescription(IEventSourceIdentifier sourceIdentifier, PrescriptionSelectionArgument argument)
            {
                EventSourceIdentifier = sourceIdentifier;
                Argument = argument;
            }

            #region IEventSource Members

            public IEventSourceIdentifier EventSourceIdentifier { get; private set; }

            public PrescriptionSelectionArgument Argument { get; private set; }

            #endregion
        }

        /// <summary>
        /// Wraps the standard NotifyCollectionChangedEventArgs, so the receiver gets the Action
        /// and, for example on an Add, the NewItems and NewStartingIndex of the changed children
        /// collection.
        /// </summary>
        public class ChildrenCollectionChanged : IArgumentValue<NotifyCollectionChangedEventArgs>, IEventSource
        {

            public ChildrenCollectionChanged(IEventSourceIdentifier sourceIdentifier, NotifyCollectionChangedEventArgs argument)
            {
                EventSourceIdentifier = sourceIdentifier;
                Argument = argument;
            }

            #region IEventSource Members

            public IEventSourceIdentifier EventSourceIdentifier { get; private set; }

            public NotifyCollectionChangedEventArgs Argument { get; private set; }

            #endregion
        }

        /// <summary>
        /// The bool Argument is a plain value copied in at construction; false is as valid a
        /// payload as true and does not mean the argument is absent.
        /// </summary>
        public class CollapseHistoryPrescription : IArgumentValue<bool>, IEventSource
        {
            public CollapseHistoryPrescription(IEventSourceIdentifier sourceIdentifier, bool argument)
            {
                EventSourceIdentifier = sourceIdentifier;
                Argument = argument;
            }

            #region IEventSource Members

            public IEventSourceIdentifier EventSourceIdentifier { get; private set; }

            public bool Argument { get; private set; }

            #endregion
        }
        /// <summary>
        /// Adds no members: both constructor arguments go straight to the
        /// PrescriptionViewModelEvent base class, which holds them.
        /// </summary>
        public class CheckedPrescription : PrescriptionViewModelEvent.CheckedPrescription
        {
            public CheckedPrescription(IEventSourceIdentifier sourceIdentifier, bool argument) :
                base(sourceIdentifier, argument)
            { }
        }

        /// <summary>
        /// Like CheckedPrescription, this is a pass-through subclass; the
        /// MouseOverPrescriptionArgument is handed unchanged to the base constructor.
        /// </summary>
        public class MouseOverPrescriptionEvent : PrescriptionViewModelEvent.MouseOverPrescriptionEvent
        {
            public MouseOverPrescriptionEvent(IEventSourceIdentifier source, MouseOverPrescriptionArgument argument) :
                base(source, argument)
            { }
        }
        public class MouseOverHoaEvent : PrescriptionViewModelEvent.MouseOverHoaEvent
        {
            public MouseOverHoaEvent(IEventSourceIdentifier source, MouseOverHoaArgument argument) :
                base(source, argument)
            { }
        }
        /// <summary>
        /// Names its argument type with the full namespace, since this file has no using for
        /// Pharmacy.Presentation.Workflow.
        /// </summary>
        public class StartConsultationPatientFile : IArgumentValue<Pharmacy.Presentation.Workflow.ConsultationPatientFileParameter>, IEventSource
        {
            public StartConsultationPatientFile(IEventSourceIdentifier sourceIdentifier, Pharmacy.Presentation.Workflow.ConsultationPatientFileParameter argument)
            {
                EventSourceIdentifier = sourceIdentifier;
                Argument = argument;
            }

            #region IEventSource Members

            public IEventSourceIdentifier EventSourceIdentifier { get; private set; }

            public Pharmacy.Presentation.Workflow.ConsultationPatientFileParameter Argument { get; private set; }

            #endregion
        }
        #endregion
        #endregion
    }

}
