/*
 * Pairs a date with a string of XML so both can travel through data-contract serialization.
 */
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.ExternalSystem
{
    [DataContract]
    public class PharmacyTransactionsDataContract
    {
        [DataMember]
        public DateTime Date { get; set; }

        [DataMember]
        public string Xml { get; set; }
    }
}
