using System.Collections.Generic;

namespace Ixbenia.Data.Dur.Output
{
    /// <summary>
    /// Localized rx problem descriptions, keyed by display form.
    /// </summary>
    public class RxvEngineAnalysisOutputProfileRxProblemDisplayNames : Dictionary<string, RxvEngineAnalysisOutputLocalizedText>
    {
    }
}
