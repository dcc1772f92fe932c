/*
 * One output destination with a type string, an int? critical flag and an options block. The
 * options property is bound to the JSON key "output", so renaming it in C# keeps that key.
 */
using Newtonsoft.Json;
using System;
using System.Web;

namespace Ixbenia.Data.Dur.Output
{
    public class RxvEngineAnalysisOutputViewerConfigOutputDestination
    {
		[JsonProperty("type", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public string Type { get; set; }
		
		[JsonProperty("isCritical", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public int? IsCritical { get; set; }
		
		[JsonProperty("output", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
		public RxvEngineAnalysisOutputViewerConfigOutputDestinationOptions Options { get; set; }
    }
}
