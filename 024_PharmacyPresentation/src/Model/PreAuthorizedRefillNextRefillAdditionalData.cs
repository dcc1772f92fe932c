/*
 * Carries a refill id, a patient id and warning text, all settable with no logic.
 */
using System;

namespace Pharmacy.Presentation.Model
{
    public class PreAuthorizedRefillNextRefillAdditionalData
    {
        public Guid PreAuthorizedRefillUniqueId { get; set; }

        public Guid PatientUniqueId { get; set; }

        public string DisplayedResponsibleLockWarningText { get; set; }

    }
}
