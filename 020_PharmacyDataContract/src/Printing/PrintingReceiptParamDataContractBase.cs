/*
 * Base for receipt print requests: the patient and prescription services, both as base-contract
 * identifiers rather than full contracts, plus a copy count and preview flag.
 * PrintReceiptParamDataContract derives from it unchanged.
 */
using Infrastructure.DataContract;
using Pharmacy.DataContract.Patient;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;

namespace Pharmacy.DataContract.Printing
{
    [DataContract]
    public class PrintingReceiptParamDataContractBase : DataContractBase
    {
        [DataMember]
        public DataContractBase Patient { get; set; }

        [DataMember]
        public List<DataContractBase> PrescriptionServiceIdentifiers { get; set; }

        [DataMember]
        public int NumberOfCopies { get; set; }

        [DataMember]
        public bool PrintPreview { get; set; }
    }
}
