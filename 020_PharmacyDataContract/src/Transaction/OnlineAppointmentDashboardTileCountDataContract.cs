using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Transaction
{
    /// <summary>
    /// Class OnlineAppointmentDashboardTileCountDataContract.
    /// </summary>
    [DataContract]
    public class OnlineAppointmentDashboardTileCountDataContract
    {
        /// <summary>
        /// Gets or sets the online appointment with note dashboard tile count.
        /// </summary>
        /// <value>The online appointment with note dashboard tile count.</value>
        [DataMember]
        public int OnlineAppointmentWithNoteDashboardTileCount { get; set; }
        /// <summary>
        /// Gets or sets the online appointment without note dashboard tile count.
        /// </summary>
        /// <value>The online appointment without note dashboard tile count.</value>
        [DataMember]
        public int OnlineAppointmentWithoutNoteDashboardTileCount { get; set; }

    }
}
