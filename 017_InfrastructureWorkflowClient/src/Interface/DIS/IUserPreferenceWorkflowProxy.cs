namespace Infrastructure.Workflow.Client.Interface.DIS
{
    /// <summary>
    /// IUserPreferenceWorkflowProxy
    /// </summary>
    public interface IUserPreferenceWorkflowProxy : IWorkflowEntityProxyBase
    {
        /// <summary>
        /// Users the preference.
        /// </summary>
        void UserPreference();      
   }
}
