/*
 * Pairs a CompliancePackChangedType with the array of OutputDataContract entries the change
 * concerns, so one change type can cover several outputs.
 */
using Pharmacy.DataContract.CompliancePack.Enum;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.CompliancePack
{
    [DataContract]
    public class CompliancePackChangedDataContract
    {
        [DataMember]
        public CompliancePackChangedType Type { get; set; }

        [DataMember]
        public OutputDataContract[] DataContracts { get; set; }
    }
}
