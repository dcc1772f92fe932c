/*
 * Carries a coded sig string and a PersonLanguages value together as one serializable data
 * contract.
 */
using Pharmacy.DataContract.Common;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class GetDecodedSigDataContract
    {
        [DataMember]
        public string CodedSig { get; set; }

        [DataMember]
        public PersonLanguages Languages { get; set; }
	}
}
