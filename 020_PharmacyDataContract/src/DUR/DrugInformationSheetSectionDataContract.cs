/*
 * One titled section of a drug information sheet; its Content array holds blocks of text and
 * string lists, in array order.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Pharmacy.DataContract.DUR
{
    [DataContract]
    public class DrugInformationSheetSectionDataContract
    {
        [DataMember]
        [JsonProperty("title")] 
        public string Title { get; set; }

        [DataMember]
        [JsonProperty("content")]
        public DrugInformationSheetContentDataContract[] Content { get; set; }
    }
}
