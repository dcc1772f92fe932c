/*
 * Request contract that carries a single service identifier for a linked-members search, on top of
 * what DataContractBase serializes.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.DataContract.Transaction;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.USS
{
    [DataContract]
    public class LinkedMembersSearchParamDataContract : DataContractBase
    {
        /// <summary>
        /// Guid is a value type, so an unset value is sent as Guid.Empty.
        /// </summary>
        [DataMember]
        public Guid ServiceUniqueId { get; set; }
    }
}
