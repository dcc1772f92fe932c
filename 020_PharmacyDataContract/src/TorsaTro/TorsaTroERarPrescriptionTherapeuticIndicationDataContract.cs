/*
 * Code and description pair for a therapeutic indication, with no base contract members.
 */
using System.Runtime.Serialization;


namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroERarPrescriptionTherapeuticIndicationDataContract
    {
        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string Description { get; set; }

    }
}
