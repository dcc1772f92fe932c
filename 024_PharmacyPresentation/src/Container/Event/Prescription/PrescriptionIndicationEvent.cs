/*
 * Payload carrying a prescription indications data contract together with its source; private
 * setters fix both at construction.
 */
using System.ComponentModel;
using Infrastructure.WPF.ViewModelService.Event;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.ViewModelService.Event;

namespace Pharmacy.Presentation.Container.Event.Prescription
{
    public class PrescriptionIndicationEvent
    {
        public class UpdatePrescriptionDataContextEvent : IArgumentValue<PrescriptionIndicationsDataContract>, IEventSource
        {
            public IEventSourceIdentifier EventSourceIdentifier { get; private set; }

            public PrescriptionIndicationsDataContract Argument { get; private set; }

            /// <summary>
            /// The contract is stored as passed, without a null check, so a null contract reaches
            /// handlers as null.
            /// </summary>
            public UpdatePrescriptionDataContextEvent(IEventSourceIdentifier source, PrescriptionIndicationsDataContract argument)
            {
                EventSourceIdentifier = source;
                this.Argument = argument;
            }
        }
    }
}
