/*
 * Two-level string-keyed map serialized as nested JSON objects whose inner values may be null.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Web;

namespace Ixbenia.Data.Dur.Output
{
	public class RxvEngineAnalysisOutputSummaryAlertLevels : Dictionary<string, Dictionary<string, int?>>
	{
	}
}
