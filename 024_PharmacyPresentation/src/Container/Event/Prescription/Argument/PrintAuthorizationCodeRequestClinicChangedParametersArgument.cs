/*
 * Pairs a health professional Guid with a clinic Guid after a clinic change.
 */
using System;

namespace Pharmacy.Presentation.Container.Event.Prescription.Argument
{
    public class PrintAuthorizationCodeRequestClinicChangedParametersArgument
    {
        public Guid HealthProfessionnalUniqueId { get; set; }
        public Guid ClinicOid { get; set; }
    }
}
