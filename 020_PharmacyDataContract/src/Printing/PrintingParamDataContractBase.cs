/*
 * Base for print requests that carry a patient, typed as the base contract, and a list of full
 * prescription-service contracts; the medication card and Dispill requests derive from it.
 */
using Infrastructure.DataContract;
using Pharmacy.DataContract.Prescription;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;

namespace Pharmacy.DataContract.Printing
{
    [DataContract]
    public class PrintingParamDataContractBase : DataContractBase
    {
        [DataMember]
        public DataContractBase Patient { get; set; }

        [DataMember]
        public List<PrescriptionServiceDataContract> PrescriptionServices { get; set; }
    }
}
