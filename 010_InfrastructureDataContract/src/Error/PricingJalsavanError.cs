/*
 * Pricing error payload whose only data member is a PricingErrorType value.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.Error
{
    [Serializable]
    [DataContract]
    public class PricingJalsavanError
    {
        [DataMember]
        public PricingErrorType ErrorType { get; set; }
    }
}
