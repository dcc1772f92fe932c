/*
 * Holds two lists of patient coverage cards, one for all coverages and one for those already
 * accepted.
 */
using System.Collections.Generic;
using Infrastructure.DataContract;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.Workflow.Claim
{
    public class CoverageResultDataContract : DataContractBase
    {
        public IList<PatientCardDataContract> Coverages { get; set; }

        public IList<PatientCardDataContract> CoveragesAlreadyAccepted { get; set; }
    }
}
