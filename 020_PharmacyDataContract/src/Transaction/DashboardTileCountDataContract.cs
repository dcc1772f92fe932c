using Infrastructure.DataContract.Enum;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Transaction
{
    /// <summary>
    /// Class DashboardTileCountDataContract.
    /// </summary>
    [DataContract]
    public class DashboardTileCountDataContract
    {
        /// <summary>
        /// Gets or sets the update patient dashboard tile count.
        /// </summary>
        /// <value>The update patient dashboard tile count.</value>
        [DataMember]
        public int UpdatePatientDashboardTileCount { get; set; }
        /// <summary>
        /// Gets or sets the new patient dashboard tile count.
        /// </summary>
        /// <value>The new patient dashboard tile count.</value>
        [DataMember]
        public int NewPatientDashboardTileCount { get; set; }
        /// <summary>
        /// Gets or sets the new guest appointment patient dashboard tile count.
        /// </summary>
        /// <value>The new guest appointment patient dashboard tile count.</value>
        [DataMember]
        public int NewGuestAppointmentPatientDashboardTileCount { get; set; }
        /// <summary>
        /// Gets or sets the online appointment dashboard tile count.
        /// </summary>
        /// <value>The online appointment dashboard tile count.</value>
        [DataMember]
        public OnlineAppointmentDashboardTileCountDataContract OnlineAppointmentDashboardTileCount { get; set; }
        /// <summary>
        /// Gets or sets the rx data entry dashboard tile count.
        /// </summary>
        /// <value>The rx data entry dashboard tile count.</value>
        [DataMember]
        public int RxDataEntryDashboardTileCount { get; set; }
        /// <summary>
        /// Gets or sets the pre authorized refill dashboard tile count.
        /// </summary>
        /// <value>The pre authorized refill dashboard tile count.</value>
        [DataMember]
        public int PreAuthorizedRefillDashboardTileCount { get; set; }
        /// <summary>
        /// Gets or sets the work order dashboard tile count.
        /// </summary>
        /// <value>The work order dashboard tile count.</value>
        [DataMember]
        public WorkOrderDashboardTileCountDataContract WorkOrderDashboardTileCount { get; set; }
    }

    /// <summary>
    /// Helpers that add up dashboard tile counts according to which tiles are configured for
    /// display.
    /// </summary>
    public static class DashboardTileCountDataContractExtensions
    {
        /// <summary>
        /// Gets the important tile count.
        /// </summary>
        /// <param name="dashboardTileCount">The dashboard tile count.</param>
        /// <param name="dashboardDisplayConfig">The dashboard display configuration.</param>
        /// <param name="isWorkOrderValidationSwimlaneActive">True if the work order validation swimlane is active; otherwise false.</param>
        /// <param name="isOnlinePaymentsActive">True if the online payments feature is active; otherwise, false.</param>
        /// <returns>The important tile count.</returns>
        public static int GetImportantTileCount(this DashboardTileCountDataContract dashboardTileCount, DashboardDisplay dashboardDisplayConfig,
            bool isWorkOrderValidationSwimlaneActive, bool isOnlinePaymentsActive)
        {
            // A missing count object counts as zero instead of throwing.
            if (dashboardTileCount == null)
            {
                // Nothing to add up.
                return 0;
            }

            // Sum of every tile enabled by the flags in dashboardDisplayConfig. For example, with
            // UpdatePatient=3 and NewPatient=2 and only those two flags set, the result is 5.
            var result = 0;

            // Update Patient
            if (dashboardDisplayConfig.HasFlag(DashboardDisplay.PatientValidationPatientFileUpdate))
            {
                // Counted only when the UpdatePatient flag is set.
                result += dashboardTileCount.UpdatePatientDashboardTileCount;
            }

            // New Patient
            if (dashboardDisplayConfig.HasFlag(DashboardDisplay.PatientValidationNewPatientAssociation))
            {
                // Counted only when the NewPatient flag is set.
                result += dashboardTileCount.NewPatientDashboardTileCount;
            }

            // New Guest Appointment Patient
            if (dashboardDisplayConfig.HasFlag(DashboardDisplay.NewGuestAppointmentPatient))
            {
                // Counted only when the NewGuestAppointmentPatient flag is set.
                result += dashboardTileCount.NewGuestAppointmentPatientDashboardTileCount;
            }

            // Online Appointments protected with comment
            if (dashboardDisplayConfig.HasFlag(DashboardDisplay.OnlineAppointmentProtected) && dashboardTileCount.OnlineAppointmentDashboardTileCount != null)
            {
                // The null check on the nested object above prevents a NullReferenceException
                // here.
                result += dashboardTileCount.OnlineAppointmentDashboardTileCount.OnlineAppointmentWithNoteDashboardTileCount;
            }

            // Online Appointments normal
            if (dashboardDisplayConfig.HasFlag(DashboardDisplay.OnlineAppointmentNormal) && dashboardTileCount.OnlineAppointmentDashboardTileCount != null)
            {
                // The with-note and without-note counts have separate flags, so each is added only
                // when its own flag is set.
                result += dashboardTileCount.OnlineAppointmentDashboardTileCount.OnlineAppointmentWithoutNoteDashboardTileCount;
            }

            // Refill Validation, RX Data Entry Refill
            if (dashboardDisplayConfig.HasFlag(DashboardDisplay.RefillValidation))
            {
                // One flag covers two counts, so both are added together.
                result += dashboardTileCount.RxDataEntryDashboardTileCount;
                // With RxDataEntry=4 and PreAuthorizedRefill=1, this block adds 5.
                result += dashboardTileCount.PreAuthorizedRefillDashboardTileCount;
            }

            // Work Order Validation
            if (dashboardDisplayConfig.HasFlag(DashboardDisplay.WorkOrderValidation) && dashboardTileCount.WorkOrderDashboardTileCount != null
                && isWorkOrderValidationSwimlaneActive)
            {
                // Also requires the swimlane to be active. With the flag set but the swimlane off,
                // nothing is added.
                result += dashboardTileCount.WorkOrderDashboardTileCount.WorkOrderValidationDashboardTileCount;
            }

            // Pending Payment
            if (dashboardDisplayConfig.HasFlag(DashboardDisplay.Payment) && dashboardTileCount.WorkOrderDashboardTileCount != null
                && isOnlinePaymentsActive)
            {
                // Requires online payments to be active as well as the PendingPayment flag.
                result += dashboardTileCount.WorkOrderDashboardTileCount.WorkOrderPaymentDashboardTileCount;
            }

            // Packaging
            if (dashboardDisplayConfig.HasFlag(DashboardDisplay.PackagingDelivery) && dashboardTileCount.WorkOrderDashboardTileCount != null
                && isOnlinePaymentsActive)
            {
                // The Packaging count is also gated on isOnlinePaymentsActive, the same condition
                // as Pending Payment.
                result += dashboardTileCount.WorkOrderDashboardTileCount.WorkOrderPackagingDashboardTileCount;
            }

            // The int sum is unchecked, so a total above int.MaxValue wraps around instead of
            // throwing.
            return result;
        }
    }
}
