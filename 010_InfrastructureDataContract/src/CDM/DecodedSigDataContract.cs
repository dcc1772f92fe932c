/*
 * Serializable holder for a decoded sig text in one language, plus a boolean named for codes
 * missing in that language.
 */
using Infrastructure.DataContract.Enum;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class DecodedSigDataContract
    {
        [DataMember]
        public EnumLanguage Language { get; set; }

        [DataMember]
        public string DecodedSig { get; set; }

        [DataMember]
        public bool MissingCodesInTheLanguage { get; set; }
    }
}
