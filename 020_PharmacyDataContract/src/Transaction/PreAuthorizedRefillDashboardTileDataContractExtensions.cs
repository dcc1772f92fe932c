using Pharmacy.DataContract.Patient;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Transaction
{
    /// <summary>
    /// Display and scheduling helpers for pre-authorized refill tiles.
    /// </summary>
    public static class PreAuthorizedRefillDashboardTileDataContractExtensions
    {
        /// <summary>
        /// Gets the formatted last name comma first name.
        /// </summary>
        /// <param name="preAuthorizedRefillDashboardTile">The pre authorized refill dashboard tile.</param>
        /// <returns>System.String.</returns>
        public static string PatientFullName(this PreAuthorizedRefillDashboardTileDataContract preAuthorizedRefillDashboardTile)
        {
            // A null tile gives null instead of throwing.
            if (preAuthorizedRefillDashboardTile == null)
            {
                return null;
            }

            // Same "Last, First" formatting as the online appointment tile.
            return Infrastructure.DataContract.Formatter.FullNameFormatter.GetFormattedLastNameCommaFirstName(preAuthorizedRefillDashboardTile.PatientLastName, preAuthorizedRefillDashboardTile.PatientFirstName);
        }

        /// <summary>
        /// Determines whether this instance is overdue.
        /// </summary>
        /// <param name="preAuthorizedRefillDashboardTile">The pre authorized refill dashboard tile.</param>
        /// <returns><c>true</c> if the specified pre authorized refill dashboard tile is overdue; otherwise, <c>false</c>.</returns>
        public static bool IsOverdue(this PreAuthorizedRefillDashboardTileDataContract preAuthorizedRefillDashboardTile)
        {
            // A null tile is treated as not overdue.
            if (preAuthorizedRefillDashboardTile == null)
            {
                // Not overdue when there is no tile.
                return false;
            }

            // Compared against DateTime.Today, so a date earlier today is not overdue but any date
            // yesterday or before is. If NextOperationDate is nullable, a null value compares
            // false.
            return preAuthorizedRefillDashboardTile.NextOperationDate < DateTime.Today;
        }
        
        /// <summary>
        /// Recurrences the description.
        /// </summary>
        /// <param name="preAuthorizedRefillDashboardTile">The pre authorized refill dashboard tile.</param>
        /// <returns>System.String.</returns>
        public static string RecurrenceDescription(this PreAuthorizedRefillDashboardTileDataContract preAuthorizedRefillDashboardTile)
        {
            // A null tile gives null instead of throwing.
            if (preAuthorizedRefillDashboardTile == null)
            {
                // No description when there is no tile.
                return null;
            }

            // Reuses the shared recurrence formatter and passes null as its third argument.
            return PreAuthorizedRefillDataContractExtensions.RecurrenceDescription(
                preAuthorizedRefillDashboardTile.RecurrenceType,
                preAuthorizedRefillDashboardTile.Recurrence,
                null
                );
        }
    }
}
