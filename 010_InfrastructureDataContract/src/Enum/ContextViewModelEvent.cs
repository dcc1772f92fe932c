using System;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Define what change type should be consider a user entry or modification of the old values
    /// </summary>
    [Flags]
    public enum ContextViewModelEvent
    {
        /// <summary>
        ///  No event defined
        /// </summary>
        None = 0,
        
        /// <summary>
        /// The value change event item that should be taken into account
        /// </summary>
        ValueChange = 1,

        /// <summary>
        /// The checkbox change event item that should be taken into account
        /// </summary>
        CheckBoxChange = 1 << 1,

        /// <summary>
        /// The datepicker change event item that should be taken into account
        /// </summary>
        DateTimeChange = 1 << 2
    }
}
