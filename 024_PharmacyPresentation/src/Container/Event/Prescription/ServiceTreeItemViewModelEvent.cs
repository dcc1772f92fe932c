/*
 * Groups the events raised by service tree items, each pairing a source identifier with an
 * optional argument. SelectedPrescription and StartConsultationPatientFile set both values in
 * their constructors behind private setters. CheckedPrescription and the two mouse-over classes
 * subclass PrescriptionViewModelEvent types and only forward their arguments, while
 * RefreshItemEvent carries nothing but its source. Several classes match those in
 * LastServiceTreeItemViewModelEvent by name and shape but are separate types.
 */
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container.Event.Prescription.Argument;
using Pharmacy.Presentation.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Event;

namespace Pharmacy.Presentation.Container.Event.Prescription
{
    public class ServiceTreeItemViewModelEvent
    {
        #region Events class

            #region Prescription
            /// <summary>
            /// The PrescriptionSelectionArgument is stored as given and cannot be replaced after
            /// construction because the setter is private.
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
            /// Forwards the bool to the base class unchanged; this class adds no members.
            /// </summary>
            public class CheckedPrescription : PrescriptionViewModelEvent.CheckedPrescription
            {
                public CheckedPrescription(IEventSourceIdentifier sourceIdentifier, bool argument)
                    : base(sourceIdentifier, argument)
                {}
            }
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
            /// The parameter type is written with its full namespace because this file has no using
            /// for Pharmacy.Presentation.Workflow.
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

            /// <summary>
            /// Implements only IEventSource, so it carries no argument; its protected setter lets a
            /// subclass change the source.
            /// </summary>
            public class RefreshItemEvent : IEventSource
            {
                public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }

                public RefreshItemEvent(IEventSourceIdentifier source)
                {
                    EventSourceIdentifier = source;
                }
            }
            #endregion
        #endregion
    }

}
