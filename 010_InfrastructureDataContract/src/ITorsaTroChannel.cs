using System.ComponentModel;
using System.ServiceModel;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract
{
    /// <summary>
    /// Interface which off the base service channel contracts.
    /// </summary>
    public interface ITorsaTroChannel
    {
        /// <summary>
        /// Gets the module of the service.
        /// </summary>
        /// <value>
        /// The module of the service.
        /// </value>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        TorsaTroModule Module { get; }
    }
}
