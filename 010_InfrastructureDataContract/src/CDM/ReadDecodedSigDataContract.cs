/*
 * Pairs a CodedSig string with an array of EnumLanguage values; the array may be null or empty.
 */
using Infrastructure.DataContract.Enum;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class ReadDecodedSigDataContract
    {
        [DataMember]
        public string CodedSig { get; set; }
        [DataMember]
        public EnumLanguage[] Languages { get; set; }
    }
}
