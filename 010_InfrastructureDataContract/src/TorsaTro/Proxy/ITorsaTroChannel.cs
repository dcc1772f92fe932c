using System;

namespace Infrastructure.DataContract.TorsaTro.Proxy
{
    public interface ITorsaTroChannel
    {
        #region Properties

        /// <summary>
        /// Module is read-only and names the TorsaTro module the channel serves.
        /// </summary>
        Enum.TorsaTroModule Module { get; }

        #endregion

        #region Methods
        /// <summary>
        /// Close ends use of the channel. Call it once the channel is no longer needed.
        /// </summary>
        void Close();
        #endregion
    }
}
