/*
 * Groups a reloaded prescription with its health professional and the pack's legal status.
 */
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.Module.Prescription.Controllers.Params
{
    public class ReloadOriginalRxResult
    {
        public PrescriptionDataContract Prescription { get; set; }
        public HealthProfessionalDataContract HealthProfessional { get; set; }
        public LegalStatusDataContract PackLegalStatus { get; set; }
    }
}
