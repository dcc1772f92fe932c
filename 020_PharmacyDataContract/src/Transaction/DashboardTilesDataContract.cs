using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Prescription;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Transaction
{
    /// <summary>
    /// Class DashboardTilesDataContract.
    /// </summary>
    [DataContract]
    public class DashboardTilesDataContract
    {
        /// <summary>
        /// Gets or sets the update patient dashboard tiles.
        /// </summary>
        /// <value>The update patient dashboard tiles.</value>
        [DataMember]
        public List<UpdatePatientDashboardTileDataContract> UpdatePatientDashboardTiles { get; set; }
        /// <summary>
        /// Gets or sets the new patient dashboard tiles.
        /// </summary>
        /// <value>The new patient dashboard tiles.</value>
        [DataMember]
        public List<NewPatientDashboardTileDataContract> NewPatientDashboardTiles { get; set; }
        /// <summary>
        /// Gets or sets the new guest appointment patient dashboard tiles.
        /// </summary>
        /// <value>The new guest appointment patient dashboard tiles.</value>
        [DataMember]
        public List<NewGuestAppointmentPatientDashboardTileDataContract> NewGuestAppointmentPatientDashboardTiles { get; set; }
        /// <summary>
        /// Gets or sets the online appointment dashboard tiles.
        /// </summary>
        /// <value>The online appointment dashboard tiles.</value>
        [DataMember]
        public List<OnlineAppointmentDashboardTileDataContract> OnlineAppointmentDashboardTiles { get; set; }
        /// <summary>
        /// Gets or sets the rx data entry dashboard tiles.
        /// </summary>
        /// <value>The rx data entry dashboard tiles.</value>
        [DataMember]
        public List<RxDataEntryDashboardTileDataContract> RxDataEntryDashboardTiles { get; set; }
        /// <summary>
        /// Gets or sets the pre authorized refill dashboard tiles.
        /// </summary>
        /// <value>The pre authorized refill dashboard tiles.</value>
        [DataMember]
        public List<PreAuthorizedRefillDashboardTileDataContract> PreAuthorizedRefillDashboardTiles { get; set; }
        /// <summary>
        /// Gets or sets the work order dashboard tiles.
        /// </summary>
        /// <value>The work order dashboard tiles.</value>
        [DataMember]
        public List<WorkOrderDashboardTileDataContract> WorkOrderDashboardTiles { get; set; }
    }
}
