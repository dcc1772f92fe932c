/*
 * The serialized part of the pre-qualification parameters consists of the include flags, a minimum
 * prescription count with a flag to ignore it, and a renewal window.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroPreQualificationParametersDataContract
    {
        [DataMember]
        public bool IncludeNarcotic { get; set; }

        [DataMember]
        public bool IncludeControlled { get; set; }

        [DataMember]
        public bool IncludeTargetSubstances { get; set; }

        [DataMember]
        public bool IncludeDeferred { get; set; }

        [DataMember]
        public bool IncludePrn { get; set; }

        [DataMember]
        public int NbMinPrescription { get; set; }

        [DataMember]
        public int PrescriptionRenewedSince { get; set; }

        [DataMember]
        public bool IgnoreNbMinPrescription { get; set; }

        /// <summary>
        /// The Internal properties carry no [DataMember], and a [DataContract] type serializes only
        /// the members it marks, so these are never sent and read 0 or false after deserialization.
        /// </summary>
        public int InternalListNbDays { get; set; }

        public bool InternalIncludeCompound { get; set; }

        public int InternalPrescriptionNonRenewableSince { get; set; }

        public int InternalPrescriptionRenewedSince { get; set; }

        public int InternalExpirationDateExtension { get; set; }
    }
}
