using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using System.Collections.Generic;
using Pharmacy.DataContract;
using Infrastructure.DataContract.Enum;
using System;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Prescription.Enum;
using Infrastructure.DataContract.CDM.Enum;

namespace Pharmacy.Presentation.Helpers
{
    /// <summary>
    /// Class to contain loadThirdPartiesResult parameters
    /// </summary>
    public class LoadThirdPartiesParam
    {
        /// <summary>
        /// Applicable patient card coverages
        /// </summary>
        public IEnumerable<PatientCardDataContract> ApplicableCoverageCards { get; set; }

        /// <summary>
        /// Claim statuses the third parties are loaded against.
        /// </summary>
        public PrescriptionServiceClaimStatusDataContract[] ClaimStatus { get; set; }

        /// <summary>
        /// Insurance cards to resolve to third parties.
        /// </summary>
        public InsuranceDataContract[] Cards { get; set; }

        /// <summary>
        /// Third parties available for matching.
        /// </summary>
        public IEnumerable<ThirdPartyDataContract> ThirdParties { get; set; }
    }

    /// <summary>
    /// Class that contains LoadThirdPartiesParam result
    /// </summary>
    public class LoadThirdPartiesResult
    {
        /// <summary>
        /// Standard 3rd parties
        /// </summary>
        public Dictionary<StandardThirdParty, Guid> StandardThirdParties { get; set; }
        
        /// <summary>
        /// Patient 3rd parties
        /// </summary>
        public Dictionary<PatientCardDataContract, ThirdPartyDataContract> PatientThirdParties { get; set; }
    }
}
