namespace Pharmacy.DataContract.TorsaTro.Enum
{
    /// <summary>
    /// Actions that patients can perform on their requests from the patient portal
    /// </summary>
    public enum PatientPortalRequestAction
    {
        /// <summary>
        /// No action available for the patient at this time
        /// </summary>
        None = 0,

        /// <summary>
        /// Accept action
        /// </summary>
        Accept = 1,

        /// <summary>
        /// Decline action
        /// </summary>
        Decline = 2,

        /// <summary>
        /// Accept without refill action
        /// </summary>
        AcceptWithoutRefill = 3
    }
}
