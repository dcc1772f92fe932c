/*
 * Same shape as the authorization-code variant: a health professional Guid and a clinic Guid.
 */
using System;

namespace Pharmacy.Presentation.Container.Event.Prescription.Argument
{
    public class PrintRefillAuthorizationClinicChangedParametersArgument
    {
        public Guid HealthProfessionnalUniqueId { get; set; }
        public Guid ClinicOid { get; set; }
    }
}
