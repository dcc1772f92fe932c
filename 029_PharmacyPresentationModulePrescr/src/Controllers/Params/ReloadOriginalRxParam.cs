/*
 * Identifies an optional prescription to reload and the patient's language.
 */
using Infrastructure.DataContract.Enum;
using System;

namespace Pharmacy.Presentation.Module.Prescription.Controllers.Params
{
    public class ReloadOriginalRxParam
    {
        public Guid? PrescriptionSpecificUniqueId { get; set; }
        public SoftwareLanguage PatientLanguage { get; set; }
    }
}
