/*
 * Renewal check input holding a birth-date month and a list of Rx numbers, both required and
 * serialized in that order.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroValidateRenewalRequestDataContract
    {
        [DataMember(IsRequired = true, Order = 0)]
        public int BirthDateMonth { get; set; }

        [DataMember(IsRequired = true, Order = 1)]
        public List<string> RxNumber { get; set; }
    }
}
