/*
 * Payload asking to open the patient file for consultation from a Dis transaction. It wraps a
 * ConsultationPatientFileParameter with its source, just as StartConsultationPatientFile does
 * under professional services.
 */
using Infrastructure.WPF.ViewModelService.Event;
using Pharmacy.Presentation.ViewModelService.Event;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Container.Event.Transaction
{
    public class DisTransactionOpenConsultPatientEvent : IArgumentValue<ConsultationPatientFileParameter>, IEventSource
    {
        public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }
        public ConsultationPatientFileParameter Argument { get; protected set; }
        public DisTransactionOpenConsultPatientEvent(IEventSourceIdentifier source, ConsultationPatientFileParameter argument)
        {
            EventSourceIdentifier = source;
            this.Argument = argument;
        }
    }
}
