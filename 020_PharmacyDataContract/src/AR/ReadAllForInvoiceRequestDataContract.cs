/*
 * Requests every AR detail of one invoice. The constructor sets the invoice id and whether
 * reversed details are included; the load flags default to false and must be set afterwards.
 */
namespace Pharmacy.DataContract.AR
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class ReadAllForInvoiceRequestDataContract
    {
        public ReadAllForInvoiceRequestDataContract(Guid invoiceUniqueId, bool includeReversedDetails)
        {
            this.InvoiceUniqueId = invoiceUniqueId;
            this.IncludeReversedDetails = includeReversedDetails;
        }

        [DataMember]
        public Guid InvoiceUniqueId { get; set; }

        [DataMember]
        public bool IncludeReversedDetails { get; set; }

        [DataMember]
        public bool LoadFullPatients { get; set; }

        [DataMember]
        public bool LoadARDetailSignedModes { get; set; }

        [DataMember]
        public bool LoadProductImages { get; set; }

        [DataMember]
        public bool LoadCreationUserFullNames { get; set; }
    }
}
