/*
 * Carries a single, non-nullable patient link id for a registration rejection.
 */
using System;

namespace Pharmacy.Presentation.Module.Agenda.Model
{
    public class RejectVirtualPharmacyRegistrationAdditionalData
    {
        public Guid PatientLinkGuid { get; set; }
    }
}
