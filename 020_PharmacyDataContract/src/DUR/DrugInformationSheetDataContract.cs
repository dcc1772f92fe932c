/*
 * Root of a drug information sheet: an array of titled sections, serialized under the JSON name
 * "sections".
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
namespace Pharmacy.DataContract.DUR
{
    [DataContract]
    public class DrugInformationSheetDataContract
    {
        [DataMember]
        [JsonProperty("sections")] 
        public DrugInformationSheetSectionDataContract[] Sections { get; set; }
    }
}
