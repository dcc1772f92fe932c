using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Ixbenia.Data.Dur.Output
{
    /// <summary>
    /// One source of the filter applied to an alert, kept as the engine sends it.
    /// </summary>
    public class RxvEngineAnalysisOutputAlertFilterSource
    {
        /// <summary>
        /// The members of the JSON object as read, written back unchanged.
        /// </summary>
        [JsonExtensionData]
        public IDictionary<string, JToken> Data { get; set; }
    }
}
