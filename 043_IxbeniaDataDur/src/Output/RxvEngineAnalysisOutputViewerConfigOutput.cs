/*
 * Wrapper whose single "destinations" key holds the array of destinations. A null array leaves the
 * key out.
 */
using Newtonsoft.Json;
using System.Web;

namespace Ixbenia.Data.Dur.Output
{
    public class RxvEngineAnalysisOutputViewerConfigOutput
    {
		[JsonProperty("destinations", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public RxvEngineAnalysisOutputViewerConfigOutputDestination[] Destinations { get; set; }
    }
}
