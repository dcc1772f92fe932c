namespace Pharmacy.DataContract.Workflow.Definition
{
    /// <summary>
    /// Screen names that prefix the workflow request names, e.g. "Prescription.WorkflowMessage.SignOff".
    /// </summary>
    public static class ScreenNameKeys
    {
        public const string Prescription = "Prescription";
    }
}
