namespace Ixbenia.Data.RxConsultAction.Input
{
    using System.Collections.Generic;

    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// Viewer actions, handed to the viewer as the caller gives them.
    /// </summary>
    public class RxConsultActionInputViewerConfigActions
    {
        /// <summary>
        /// The members of the JSON object as read, written back unchanged.
        /// </summary>
        [JsonExtensionData]
        public IDictionary<string, JToken> Data { get; set; }
    }

    /// <summary>
    /// Service data that the viewer saved earlier (OnSavedService) and gets back unchanged.
    /// </summary>
    public class RxConsultActionInputQueryServiceAdditionalServiceDataSavedServiceData
    {
        /// <summary>
        /// The members of the JSON object as read, written back unchanged.
        /// </summary>
        [JsonExtensionData]
        public IDictionary<string, JToken> Data { get; set; }
    }
}
