/*
 * Request wrapper that adds one ChronicServiceJustificationDataContract to the fields of
 * TorsaTroBaseRequestDataContract.
 */
using Pharmacy.DataContract.Patient;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.TorsaTro
{

    [DataContract]
    public class TorsaTroChronicServiceJustificationRequestDataContract : TorsaTroBaseRequestDataContract
    {
        [DataMember]
        public ChronicServiceJustificationDataContract ChronicServiceJustification { get; set; }
    }
}
