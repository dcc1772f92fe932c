namespace Infrastructure.DataContract.Common
{
    using System;

    /// <summary>
    /// Close action data contract.
    /// </summary>
    public class CloseActionDataContract
    {
        /// <summary>
        /// Gets or sets the on close action.
        /// </summary>
        public Action OnCloseAction { get; set; }
    }
}
