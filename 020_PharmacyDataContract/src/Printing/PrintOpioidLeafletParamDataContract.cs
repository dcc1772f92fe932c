/*
 * Opioid leaflet print request that adds one full prescription-service contract, not just an
 * identifier, to the inherited printing parameters.
 */
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract;
using Pharmacy.DataContract.Prescription;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Pharmacy.DataContract.Printing
{
    [DataContract]
    public class PrintOpioidLeafletParamDataContract : PrintingParamDataContract
    {
        [DataMember]
        public PrescriptionServiceDataContract FullPrescriptionService { get; set; }
    }
}
