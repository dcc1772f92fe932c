/*
 * Holds an optional config block and an optional service block. Either one may be omitted, but
 * neither may arrive as JSON null.
 */
using Newtonsoft.Json;
using System.Web;

namespace Ixbenia.Data.Dur.Output
{
    public class RxvEngineAnalysisOutputQuery
    {
		[JsonProperty("config", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public RxvEngineAnalysisOutputQueryConfig Config { get; set; }
		
		[JsonProperty("service", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public RxvEngineAnalysisOutputQueryService Service { get; set; }
    }
}
