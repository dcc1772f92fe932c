namespace Pharmacy.DataContract.Workflow.Definition.Patient
{
    /// <summary>
    /// Definition of the of the following workflows
    ///     * UpdateCarePlanNote
    ///     * DeleteCarePlanNote
    /// </summary>
    public abstract class CarePlanNoteWorkflowDefinition : EmptyWorkflowDefinition
    {
        #region Constants

        /// <summary>
        /// The parameter value ends in "Param" while the constant does not; callers must use the
        /// constant, not a name guessed from it.
        /// </summary>
        public const string MasterWorkflowInstanceIdParameter = "MasterWorkflowInstanceIdParam";

        /// <summary>
        /// Activity name that markes the beginning of pricessing; Value is <b>Communication</b>
        /// </summary>
        public const string CommunicationActivityName = "Communication";


        #endregion
    }
}
