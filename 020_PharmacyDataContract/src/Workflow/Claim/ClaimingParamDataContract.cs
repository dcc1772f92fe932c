/*
 * Bundles a list of patient coverage cards, a separately held first-accepted payor card, and one
 * prescription service and one professional service into a single data contract.
 */
using System.Collections.Generic;
using Infrastructure.DataContract;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.ProfessionalService;

namespace Pharmacy.DataContract.Workflow.Claim
{
    public class ClaimingParamDataContract : DataContractBase
    {
        public IList<PatientCardDataContract> Coverages { get; set; }

        public PatientCardDataContract FirstAcceptedPayorCard { get; set; }

        public PrescriptionServiceDataContract PrescriptionService { get; set; }

        public ProfessionalServiceDataContract ProfessionalService { get; set; }
    }
}
