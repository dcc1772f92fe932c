/*
 * Request that carries a collection of product and pack information entries.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class CdmDisPrescriptionRequestDataContract
    {
        [DataMember]
        public DisProductInformationsDataContract ProductInformations { get; set; }
    }
}
