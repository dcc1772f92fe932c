namespace Infrastructure.Workflow.Client.Enum
{
    /// <summary>
    /// ViewState
    /// </summary>
    public enum ViewState
    {
        /// <summary>
        /// Idle
        /// </summary>
        Idle,

        /// <summary>
        /// Read
        /// </summary>
        Read,

        /// <summary>
        /// Add
        /// </summary>
        Add,

        /// <summary>
        /// Update
        /// </summary>
        Update,

        /// <summary>
        /// Several items edited at once
        /// </summary>
        MultipleEdit,

        /// <summary>
        /// Several items added at once
        /// </summary>
        MultipleAdd,

        /// <summary>
        /// Screen driven by the user, not by request data
        /// </summary>
        Manual,

        /// <summary>
        /// Editing through an action screen
        /// </summary>
        ActionEdit,

        /// <summary>
        /// Going back to the calling screen
        /// </summary>
        Returning,

        /// <summary>
        /// Waiting for a validation step
        /// </summary>
        Validating,

        /// <summary>
        /// Managed by a master workflow
        /// </summary>
        SlaveManage,

        /// <summary>
        /// Active
        /// </summary>
        Active,

        /// <summary>
        /// Refresh
        /// </summary>
        Refresh,

        /// <summary>
        /// Accepting an order
        /// </summary>
        AcceptingOrder,

        /// <summary>
        /// Enabled
        /// </summary>
        Enabled,

        /// <summary>
        /// Input
        /// </summary>
        Input,

        /// <summary>
        /// Output
        /// </summary>
        Output,

        /// <summary>
        /// Inactive
        /// </summary>
        Inactive,

        /// <summary>
        /// Normal
        /// </summary>
        Normal,

        /// <summary>
        /// Screen not kept; several may be open
        /// </summary>
        NonPersistent,

        /// <summary>
        /// Screen kept; only one may be open
        /// </summary>
        Persistent,

        /// <summary>
        /// Read then update
        /// </summary>
        ReadUpdate,

        /// <summary>
        /// Manage
        /// </summary>
        Manage,

        /// <summary>
        /// Save
        /// </summary>
        Save,

        /// <summary>
        /// Editing enabled
        /// </summary>
        EditEnabledState,

        /// <summary>
        /// Processing
        /// </summary>
        Processing,

        /// <summary>
        /// History
        /// </summary>
        History,

        /// <summary>
        /// Search
        /// </summary>
        Search,

        /// <summary>
        /// Patient
        /// </summary>
        Patient,

        /// <summary>
        /// Prescription
        /// </summary>
        Prescription,

        /// <summary>
        /// Saving; a save is under way
        /// </summary>
        Saving,

        /// <summary>
        /// GetValue
        /// </summary>
        GetValue
    }
}
