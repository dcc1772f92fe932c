/*
 * String-keyed map serialized as a JSON object whose values are alert type items.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Web;

namespace Ixbenia.Data.Dur.Output
{
	public class RxvEngineAnalysisOutputSummaryAlertTypes : Dictionary<string, RxvEngineAnalysisOutputSummaryAlertTypesItem>
	{
	}
}
