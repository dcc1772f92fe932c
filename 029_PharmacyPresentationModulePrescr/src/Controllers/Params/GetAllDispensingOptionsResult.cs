/*
 * Carries a single dispensing option back as a result.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Prescription;

namespace Pharmacy.Presentation.Module.Prescription.Controllers.Params
{
    public class GetAllDispensingOptionsResult
    {
        public DispensingOptionDataContract DispensingOptionDataContract { get; set; }
    }
}
