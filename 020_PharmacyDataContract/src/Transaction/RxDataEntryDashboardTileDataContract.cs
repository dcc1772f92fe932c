/*
 * Describes one Rx data entry dashboard tile, which pairs a patient and the person responsible for
 * them with the work orders grouped under that pair, and adds read-only helpers that derive
 * display values from it. The helpers treat a null tile or a null work order list as empty, so
 * callers get empty sequences, zero counts, null names or dates and false instead of exceptions.
 * Counts and dates are worked out again from WorkOrders and their tasks on each call; nothing is
 * cached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;

namespace Pharmacy.DataContract.Transaction
{
    [DataContract]
    public class RxDataEntryDashboardTileDataContract 
    {
        [DataMember]
        public Guid ResponsibleUniqueId { get; set; }

        [DataMember]
        public string ResponsibleLastName { get; set; }

        [DataMember]
        public string ResponsibleFirstName { get; set; }

        [DataMember]
        public Guid? UserAccountGuid { get; set; }

        [DataMember]
        public Guid PatientUniqueId { get; set; }

        [DataMember]
        public string PatientLastName { get; set; }

        [DataMember]
        public string PatientFirstName { get; set; }

        /// <summary>
        /// May be null; each extension below that reads it checks for null first, directly or
        /// through WorkOrders(), Tasks() or DueDate().
        /// </summary>
        [DataMember]
        public List<RxDataEntryDashboardTileWorkOrderDataContract> WorkOrders { get; set; }
    }

    public static class RxDataEntryDashboardTileDataContractExtensions
    {
        public static string ResponsibleFullName(this RxDataEntryDashboardTileDataContract rxDataEntryDashboardTile)
        {
            if (rxDataEntryDashboardTile == null) return null;

            return FullNameFormatter.GetFormattedLastNameCommaFirstName(rxDataEntryDashboardTile.ResponsibleLastName, rxDataEntryDashboardTile.ResponsibleFirstName);
        }

        public static string PatientFullName(this RxDataEntryDashboardTileDataContract rxDataEntryDashboardTile)
        {
            if (rxDataEntryDashboardTile == null) return null;

            return FullNameFormatter.GetFormattedLastNameCommaFirstName(rxDataEntryDashboardTile.PatientLastName, rxDataEntryDashboardTile.PatientFirstName);
        }

        public static IEnumerable<long> WorkOrderNumberList(this RxDataEntryDashboardTileDataContract rxDataEntryDashboardTile)
        {
            if (rxDataEntryDashboardTile?.WorkOrders == null) { return new List<long>(); }

            // Sorted ascending and evaluated lazily, so numbers 42, 7, 19 enumerate as 7, 19, 42,
            // duplicates are kept, and changes made to WorkOrders before enumeration are
            // reflected.
            return rxDataEntryDashboardTile.WorkOrders.Select(wo => wo.WorkOrderNum)
                .OrderBy(n => n);
        }

        public static DateTime? DueDate(this RxDataEntryDashboardTileDataContract rxDataEntryDashboardTile)
        {
            if (rxDataEntryDashboardTile?.WorkOrders == null) { return null; }

            // Only work orders with a due date take part; for due dates on day 5 and day 2 plus
            // one with none, the result is day 2, and if no work order has a date the result is
            // null rather than a default date.
            var dates = rxDataEntryDashboardTile.WorkOrders
                .Where(wo => wo.DueDate.HasValue).Select(wo => wo.DueDate)
                .ToList();

            if (dates.Any())
                return dates.Min();

            return null;
        }

        public static bool IsOverdue(this RxDataEntryDashboardTileDataContract rxDataEntryDashboardTile)
        {
            if (rxDataEntryDashboardTile == null) { return false; }

            // The lifted comparison is false when DueDate() is null, so a tile with no dated work
            // order is never overdue; the due date is compared with local time as stored.
            return rxDataEntryDashboardTile.DueDate() < DateTime.Now;
        }

        public static IEnumerable<RxDataEntryDashboardTileWorkOrderDataContract> WorkOrders(this RxDataEntryDashboardTileDataContract rxDataEntryDashboardTile)
        {
            // Never returns null; WorkOrderCount and BlockedWorkOrderCount call it in static form,
            // so a null tile or list counts as zero.
            if (rxDataEntryDashboardTile?.WorkOrders == null) { return new List<RxDataEntryDashboardTileWorkOrderDataContract>(); }

            return rxDataEntryDashboardTile.WorkOrders;
        }

        public static int WorkOrderCount(this RxDataEntryDashboardTileDataContract rxDataEntryDashboardTile)
        {
            return WorkOrders(rxDataEntryDashboardTile).Count();
        }

        public static int BlockedWorkOrderCount(this RxDataEntryDashboardTileDataContract rxDataEntryDashboardTile)
        {
            // A work order counts as blocked when its Blocked timestamp is set, whatever its
            // value.
            return WorkOrders(rxDataEntryDashboardTile).Where(wo => wo.Blocked.HasValue)
                .Count();
        }

        public static IEnumerable<RxDataEntryDashboardTileTaskDataContract> Tasks(this RxDataEntryDashboardTileDataContract rxDataEntryDashboardTile)
        {
            if (rxDataEntryDashboardTile?.WorkOrders == null) { return new List<RxDataEntryDashboardTileTaskDataContract>(); }

            // Work orders with a null Tasks list are skipped rather than throwing, and the
            // flattened sequence is lazy, so TaskCount walks it again on each call.
            return rxDataEntryDashboardTile.WorkOrders.Where(wo => wo.Tasks != null)
                .SelectMany(wo => wo.Tasks);
        }

        public static int TaskCount(this RxDataEntryDashboardTileDataContract rxDataEntryDashboardTile)
        {
            return rxDataEntryDashboardTile.Tasks().Count();
        }
    }
}
