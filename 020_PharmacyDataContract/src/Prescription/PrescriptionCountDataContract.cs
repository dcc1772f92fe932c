/*
 * Serializable pair of a second-level prescription group and a count. The class and both members
 * carry UssIncluded names, and Clone copies both values.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Transaction;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    [UssIncluded(Name = "PrescriptionCount")]
    public class PrescriptionCountDataContract : DataContractBase, ICloneable
    {
        [DataMember]
        [UssIncluded(Name = "PrescriptionSecondLevelGroup")]
        public PrescriptionSecondLevelGroup PrescriptionSecondLevelGroup { get; set; }

        [UssIncluded(Name = "Count")]
        [DataMember]
        public int Count { get; set; }

        /// <summary>
        /// Copies the group and the count into a new instance; the class holds no other state of
        /// its own to carry over.
        /// </summary>
        public object Clone()
        {
            return new PrescriptionCountDataContract
                {
                    PrescriptionSecondLevelGroup = this.PrescriptionSecondLevelGroup,
                    Count = this.Count,

                };
        }
    }
}
