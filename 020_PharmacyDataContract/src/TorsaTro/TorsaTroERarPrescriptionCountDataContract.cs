/*
 * Pairs a 64-bit prescription id with an int count, one entry per prescription.
 */
using Infrastructure.DataContract;
using System;
using System.Runtime.Serialization;


namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroERarPrescriptionCountDataContract : DataContractBase
    {
        [DataMember]
        public Int64 PrescriptionId { get; set; }

        [DataMember]
        public int Count { get;     set; }
    }
}
