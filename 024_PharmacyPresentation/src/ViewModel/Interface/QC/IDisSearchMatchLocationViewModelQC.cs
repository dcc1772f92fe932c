namespace Pharmacy.Presentation.ViewModel.Interface.QC
{
    #region using

    using System;

    #endregion using

    /// <summary>
    /// interface fo <see cref="DisSearchMatchLocationViewModelQC"/>
    /// </summary>
    public interface IDisSearchMatchLocationViewModelQC
    {
        #region Properties

        /// <summary>
        /// Gets a value indicating whether this instance is in selection mode.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is selection mode; otherwise, <c>false</c>.
        /// </value>
        bool IsSelectionMode { get; }

        #endregion Properties

        #region Events

        /// <summary>
        /// Occurs when [close action].
        /// This is used to indicate that the close button was pressed.
        /// </summary>
        event Action CloseAction;

        #endregion Events
    }
}
