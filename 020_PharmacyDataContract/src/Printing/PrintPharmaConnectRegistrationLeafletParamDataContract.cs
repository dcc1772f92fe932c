/*
 * Registration leaflet print request that adds the leaflet's own data contract to the inherited
 * printing parameters, with nothing else declared.
 */
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract;
using Pharmacy.DataContract.Prescription;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Pharmacy.DataContract.Printing
{
    [DataContract]
    public class PrintPharmaConnectRegistrationLeafletParamDataContract : PrintingParamDataContract
    {
        [DataMember]
        public PharmaConnectRegistrationLeafletDataContract PharmaConnectRegistrationLeaflet { get; set; }
    }
}
