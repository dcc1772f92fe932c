/*
 * Asks for missing cash transactions to be created for services within a start and end date, given
 * by id. A flag tells professional services apart from prescription services.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Claim
{
    [DataContract]
    public class CreateMissingCashTransactionsDataContract
    {
        [DataMember]
        public DateTime StartDate { get; set; }

        [DataMember]
        public DateTime EndDate { get; set; }

        [DataMember]
        public List<long> ServiceIds { get; set; }

        [DataMember]
        public bool IsProfessionalService { get; set; }
    }
}
