/*
 * Holds an array of StandardList values and one province. AllProvince is a nullable flag, so an
 * unset flag can be told apart from false.
 */
using Infrastructure.DataContract.Enum;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class ReadListArgumentDataContract
    {
        [DataMember]
        public StandardList[] StandardLists { get; set; }
        [DataMember]
        public EnumCanadaProvince Province { get; set; }
        [DataMember]
        public bool? AllProvince { get; set; }
    }
}
