/*
 * Json.NET contract for one justification entry: "id" must be present and non-null when read,
 * while "detail" may be absent but not null.
 */
using Newtonsoft.Json;
using System.Web;

namespace Ixbenia.Data.Dur.Input
{
    public class RxvEngineAnalysisInputProfileManagedAlertsVsManagedAlertsJustifications
    {
        [JsonProperty("id", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public int Id { get; set; }

        [JsonProperty("detail", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Detail { get; set; }
    }
}
