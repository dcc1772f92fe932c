/*
 * One block of a drug information sheet section: text plus a string list, named "text" and "list"
 * in JSON.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Pharmacy.DataContract.DUR
{
    [DataContract]
    public class DrugInformationSheetContentDataContract
    {
        [DataMember]
        [JsonProperty("text")] 
        public string Text { get; set; }

        [DataMember]
        [JsonProperty("list")] 
        public string[] List { get; set; }
    }
}
