namespace Pharmacy.DataContract.Workflow.Definition.EventsHistory
{
    /// <summary>
    /// Stash keys for the events history workflow. Writers and readers have to use the same string,
    /// so renaming a value breaks the handoff between them.
    /// </summary>
    public static class EventsHistoryWorkflowDefinition
    {
        /// <summary>
        /// Events History Data Retrieve
        /// </summary>
        public const string EventsHistoryDataRetrieveStash = "EventsHistory.EventsHistoryDataRetrieveStash";

        /// <summary>
        /// Events History Additional Data Retrieve 
        /// </summary>
        public const string EventsHistoryAdditionalDataRetrieveStash = "EventsHistory.EventsHistoryAdditionalDataRetrieveStash";

        /// <summary>
        /// Add Prescription Service Version
        /// </summary>
        public const string AddPrescriptionServiceVersionForHistoryStash = "EventsHistory.AddPrescriptionServiceVersionForHistoryStash";
    }
}
