/*
 * Options for a destination, holding only an optional "target" string, read from the destination's
 * "output" key.
 */
using Newtonsoft.Json;
using System.Web;

namespace Ixbenia.Data.Dur.Output
{
    public class RxvEngineAnalysisOutputViewerConfigOutputDestinationOptions
    {
		[JsonProperty("target", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string Target { get; set; }
    }
}
