namespace Pharmacy.Presentation.Container.Parameter
{
    /// <summary>
    /// Keys exchanged with transaction screens through the event phone.
    /// </summary>
    public class TransactionParameter
    {
        // Exchange transaction search results through event phone.
        public const string TransactionSearchResultsParameter = "TransactionSearchResults";

        /// <summary>
        /// Unlike its neighbours this value carries no Parameter suffix, so key and member name
        /// differ in form.
        /// </summary>
        public const string TransactionExecute = "TransactionExecute";

        // Get the ending status of the transaction execution from event phone.
        public const string TransactionWorkflowEndParameter = "TransactionWorkflowEndParameter";

        // Get transaction tasks availability information from event phone.
        public const string TransactionStatusAvailableParameter = "TransactionStatusAvailableParameter";

        // Get workflow start from event phone.
        public const string TransactionWorkflowStartParameter = "TransactionWorkflowStartParameter";

        /// <summary>
        /// Navigate keys cover loading and the active flag as separate messages.
        /// </summary>
        public const string TransactionNavigateLoadParameter = "TransactionNavigateLoadParameter";

        public const string TransactionNavigateIsActiveParameter = "TransactionNavigateIsActiveParameter";
    }
}
