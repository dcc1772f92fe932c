using Infrastructure.DataContract;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.CompliancePack
{
    /// <summary>
    /// One administration of an output detail: when, and how much.
    /// </summary>
    [DataContract]
    public class OutputDetailScheduleDataContract : DataContractBase
    {
        [DataMember]
        public DateTime AdministrationDate { get; set; }

        [DataMember]
        public decimal Quantity { get; set; }
    }
}
