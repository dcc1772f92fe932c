namespace Ixbenia.Data.RxConsultAction.Print
{
    using System.Collections.Generic;

    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// A print request of the consult action viewer, kept as the viewer sends it until the
    /// printed document is stashed with the workflow.
    /// </summary>
    public class RxConsultActionPrint
    {
        /// <summary>
        /// The members of the JSON object as read, written back unchanged.
        /// </summary>
        [JsonExtensionData]
        public IDictionary<string, JToken> Data { get; set; }
    }
}
