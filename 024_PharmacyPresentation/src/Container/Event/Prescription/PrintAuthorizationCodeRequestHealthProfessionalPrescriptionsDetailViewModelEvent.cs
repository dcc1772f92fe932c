/*
 * Payload announcing that the clinic changed in the authorization code request detail for health
 * professional prescriptions. It carries its parameters as a dedicated argument type.
 */
using Pharmacy.Presentation.Container.Event.Prescription.Argument;
using Pharmacy.Presentation.ViewModelService.Event;
using Microsoft.Practices.Prism;
using System.ComponentModel;
using Infrastructure.WPF.ViewModelService.Event;

namespace Pharmacy.Presentation.Container.Event.Prescription
{
    public class PrintAuthorizationCodeRequestHealthProfessionalPrescriptionsDetailViewModelEvent
    {
        public class ClinicChanged : IArgumentValue<PrintAuthorizationCodeRequestClinicChangedParametersArgument>, IEventSource
        {
            public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }
            public PrintAuthorizationCodeRequestClinicChangedParametersArgument Argument { get; protected set; }

            /// <summary>
            /// The argument is stored as given; the protected setters let only derived classes
            /// reassign either property.
            /// </summary>
            public ClinicChanged(IEventSourceIdentifier source, PrintAuthorizationCodeRequestClinicChangedParametersArgument argument)
            {
                EventSourceIdentifier = source;
                this.Argument = argument;
            }
        }
    }
}
