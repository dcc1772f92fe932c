/*
 * Serializable request that holds a start date and an end date, each checked by UtcDateValidator,
 * plus an IncludeAccepted flag. Nothing here requires the start to fall before the end.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Validator;
using System;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Pharmacy.DataContract.Ressource.Prescription;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class GetRejectedClaimsDataContract
    {
        [DataMember]
        [UtcDateValidator]
        public DateTime StartDate { get; set; }

        [DataMember]
        [UtcDateValidator]
        public DateTime EndDate { get; set; }

        [DataMember]
        public bool IncludeAccepted { get; set; }
    }
}
