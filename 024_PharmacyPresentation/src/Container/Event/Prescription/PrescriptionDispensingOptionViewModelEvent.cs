/*
 * Defines GetProductIsOralSolidEvent, which carries its source and a
 * GetProductIsOralSolidArgument, both set once in the constructor. The protected setters leave
 * them changeable only by a subclass.
 */
using Infrastructure.WPF.ViewModelService.Event;
using Pharmacy.Presentation.Container.Event.Prescription.Argument;
using Pharmacy.Presentation.ViewModelService.Event;

namespace Pharmacy.Presentation.Container.Event.Prescription
{ 
    public class PrescriptionDispensingOptionViewModelEvent
    {
        #region Public Constructors

        public PrescriptionDispensingOptionViewModelEvent()
        {
        }

        #endregion

        #region Public Class
        public class GetProductIsOralSolidEvent : IArgumentValue<GetProductIsOralSolidArgument>, IEventSource
        {
            public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }

            public GetProductIsOralSolidArgument Argument { get; protected set; }

            /// <summary>
            /// The argument is stored by reference, so changes made to that object after the event
            /// is built are visible through Argument.
            /// </summary>
            public GetProductIsOralSolidEvent(IEventSourceIdentifier source, GetProductIsOralSolidArgument arg)
            {
                EventSourceIdentifier = source;
                Argument = arg;
            }
        }
        #endregion
    }
}
