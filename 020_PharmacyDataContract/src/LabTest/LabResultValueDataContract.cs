/*
 * One measured lab value and its unit. Clone returns a new instance with both fields copied, so
 * changing the copy leaves the original untouched.
 */
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.LabTest
{
    [DataContract]
    public class LabResultValueDataContract :  ICloneable
    {
        [DataMember]
        public decimal Value { get; set; }
        [DataMember]
        public LabTestUnit Unit { get; set; }

        public object Clone()
        {
            return new LabResultValueDataContract()
            {
                Value = Value,
                Unit = Unit
            };
        }
    }
}
