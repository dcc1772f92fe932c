/*
 * Request shape for setting one status on a batch of outputs picked by their OutputNumber values,
 * with an optional status date and a status meant for their details.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.CompliancePack
{
    [DataContract]
    public class BatchUpdateStatusOutputAndDetailStatusDataContract : DataContractBase
    {
        [DataMember]
        public OutputNumber[] OutputNumbers { get; set; }

        [DataMember]
        public OutputStatus Status { get; set; }

        [DataMember]
        public DateTime? StatusDate { get; set; }

        [DataMember]
        public OutputDetailStatus DetailStatus { get; set; }
    }
}
