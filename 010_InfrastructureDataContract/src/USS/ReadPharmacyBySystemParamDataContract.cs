/*
 * Request holding the pharmacy systems to read pharmacies for.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.USS.Enum;

namespace Infrastructure.DataContract.USS
{
    [DataContract]
    public class ReadPharmacyBySystemParamDataContract
    {
        [DataMember]
        public PharmacySystem[] Systems { get; set; }
    }
}
