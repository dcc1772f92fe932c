/*
 * Carries the responsible and patient identity of an Rx data entry dashboard tile into its popup.
 * The values are copied once from the tile at construction, and null-tolerant helpers format both
 * full names.
 */
using Pharmacy.DataContract.Transaction;
using System;

namespace Pharmacy.Presentation.Model
{
    public class RxDataEntryDashboardTilePopupAdditionalData
    {
        /// <summary>
        /// Copies each field from the tile, which must not be null; no reference to the tile is
        /// kept, so later changes to the tile are not seen here.
        /// </summary>
        public RxDataEntryDashboardTilePopupAdditionalData(RxDataEntryDashboardTileDataContract rxDataEntryDashboardTile)
        {
            ResponsibleUniqueId = rxDataEntryDashboardTile.ResponsibleUniqueId;
            ResponsibleLastName = rxDataEntryDashboardTile.ResponsibleLastName;
            ResponsibleFirstName = rxDataEntryDashboardTile.ResponsibleFirstName;
            UserAccountGuid = rxDataEntryDashboardTile.UserAccountGuid;
            PatientUniqueId = rxDataEntryDashboardTile.PatientUniqueId;
            PatientLastName = rxDataEntryDashboardTile.PatientLastName;
            PatientFirstName = rxDataEntryDashboardTile.PatientFirstName;
        }

        public Guid ResponsibleUniqueId { get; set; }
        public string ResponsibleLastName { get; set; }
        public string ResponsibleFirstName { get; set; }
        /// <summary>
        /// Nullable, unlike the other ids, so a tile may have no user account.
        /// </summary>
        public Guid? UserAccountGuid { get; set; }
        public Guid PatientUniqueId { get; set; }
        public string PatientLastName { get; set; }
        public string PatientFirstName { get; set; }
    }

    public static class RxDataEntryDashboardTilePopupAdditionalDataExtensions
    {
        /// <summary>
        /// Returns null for a null instance; otherwise passes the last and first names to
        /// FullNameFormatter.GetFormattedLastNameCommaFirstName.
        /// </summary>
        public static string ResponsibleFullName(this RxDataEntryDashboardTilePopupAdditionalData rxDataEntryDashboardTilePopupAdditionalData)
        {
            if (rxDataEntryDashboardTilePopupAdditionalData == null)
                return null;

            return Infrastructure.DataContract.Formatter.FullNameFormatter.GetFormattedLastNameCommaFirstName(rxDataEntryDashboardTilePopupAdditionalData.ResponsibleLastName, rxDataEntryDashboardTilePopupAdditionalData.ResponsibleFirstName);
        }

        /// <summary>
        /// Follows the same rule as ResponsibleFullName, applied to the patient's names.
        /// </summary>
        public static string PatientFullName(this RxDataEntryDashboardTilePopupAdditionalData rxDataEntryDashboardTilePopupAdditionalData)
        {
            if (rxDataEntryDashboardTilePopupAdditionalData == null)
                return null;

            return Infrastructure.DataContract.Formatter.FullNameFormatter.GetFormattedLastNameCommaFirstName(rxDataEntryDashboardTilePopupAdditionalData.PatientLastName, rxDataEntryDashboardTilePopupAdditionalData.PatientFirstName);
        }
    }
}
