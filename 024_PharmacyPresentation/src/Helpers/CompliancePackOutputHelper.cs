/*
 * Builds the grid shown for a compliance pack: a sorted set of administration-time columns, one
 * summary row per product, and per-day detail rows for a single product on demand.
 * GetDistinctColumns produces the time columns. GetRows and LoadRowDetails both take a
 * column-index map keyed by those times, and slot 0 of every row holds a label. A summary whose
 * HOA calendar is a template is laid out from the calendar's columns and values. Every other
 * summary is laid out from its schedules, and only those rows can be expanded, which
 * CanLoadRowDetails decides before LoadRowDetails runs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.CompliancePack;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Helpers.Interface;

namespace Pharmacy.Presentation.Helpers
{
    public class CompliancePackOutputHelper : ICompliancePackOutputHelper
    {
        /// <summary>
        /// Returns an empty list for null input; otherwise each time of day appears once, in
        /// ascending order, e.g. schedules at 08:00, 20:00 and 08:00 give [08:00, 20:00].
        /// </summary>
        public List<TimeSpan> GetDistinctColumns(CompliancePackOutputDetailsDataContract details)
        {
            List<TimeSpan> columns = new List<TimeSpan>();

            if (details == null || details.OutputDetailSummaries == null)
            {
                return columns;
            }

            foreach (OutputDetailSummaryDataContract summary in details.OutputDetailSummaries)
            {
                AddColumns(summary, columns);
            }

            return columns.Distinct<TimeSpan>().OrderBy<TimeSpan, TimeSpan>(c => c).ToList();
        }

        /// <summary>
        /// A template calendar takes precedence and the summary's schedules are then ignored, the
        /// same choice GetRows makes when filling cells.
        /// </summary>
        private void AddColumns(OutputDetailSummaryDataContract summary, List<TimeSpan> columns)
        {
            if (summary.HoaCalendar != null && summary.HoaCalendar.Type == HoaCalendarType.Template)
            {
                columns.AddRange(GetColumns(summary.HoaCalendar));
            }
            else
            {
                if (summary.Schedules != null)
                {
                    columns.AddRange(GetColumns(summary.Schedules));
                }
            }
        }

        private IEnumerable<TimeSpan> GetColumns(HoaCalendarDataContract hoaCalendar)
        {
            if (hoaCalendar.Columns != null)
            {
                return hoaCalendar.Columns.Select(c => c.Hour).ToList();
            }

            return new List<TimeSpan>();
        }

        private IEnumerable<TimeSpan> GetColumns(IEnumerable<OutputDetailScheduleDataContract> schedules)
        {
            if (schedules != null)
            {
                // Only the time part is kept, so doses on different days at the same hour collapse
                // into one column after Distinct.
                return schedules.Select(s => s.AdministrationDate.TimeOfDay).ToList();
            }

            return new List<TimeSpan>();
        }

        /// <summary>
        /// Each row's array has columnsCount slots, so every index in columnIndexes must be below
        /// columnsCount; slot 0 is the product label. No rows are returned for null details, a null
        /// map or a zero count.
        /// </summary>
        public List<ProductOutputCompliancePack> GetRows(CompliancePackOutputDetailsDataContract details, int columnsCount, Dictionary<TimeSpan, int> columnIndexes, string activeCultureName, List<TxNumber> deletedPrescriptionServices)
        {
            List<ProductOutputCompliancePack> rows = new List<ProductOutputCompliancePack>();
            if (details == null || columnIndexes == null)
            {
                return rows;
            }

            if (columnsCount == 0)
            {
                return rows;
            }

            foreach (OutputDetailSummaryDataContract summary in details.OutputDetailSummaries)
            {
                string[] data = new string[columnsCount];
                data[0] = summary.ProductName + " " + summary.MedicationStrength + " " + summary.MedicationForm;

                if (summary.HoaCalendar != null && summary.HoaCalendar.Type == HoaCalendarType.Template && summary.HoaCalendar.Values != null && summary.HoaCalendar.Values.Any())
                {
                    // Values without a number, or whose hour has no column, are skipped rather
                    // than failing the dictionary lookup.
                    foreach (HoaCalendarValue hoaValue in summary.HoaCalendar.Values.Where(v => v.Value.HasValue && columnIndexes.ContainsKey(v.Column.Hour)))
                    {
                        data[columnIndexes[hoaValue.Column.Hour]] = hoaValue.Value.ToString();
                    }
                }
                else
                {
                    if (summary.Schedules != null)
                    {
                        // Schedule-based rows only mark that a dose exists at that time; per-day
                        // quantities are shown by LoadRowDetails.
                        foreach (OutputDetailScheduleDataContract schedule in summary.Schedules.Where(s => s.Quantity > 0))
                        {
                            if (columnIndexes.ContainsKey(schedule.AdministrationDate.TimeOfDay))
                            {
                                data[columnIndexes[schedule.AdministrationDate.TimeOfDay]] = "...";
                            }
                        }
                    }
                }

                // Flags the row when the summary's TxNumber matches the value of any deleted
                // prescription service.
                bool containsDeletedPrescriptionService = deletedPrescriptionServices != null && deletedPrescriptionServices.Select(tx => tx.Value).Contains(summary.TxNumber);
                rows.Add(new ProductOutputCompliancePack(data, summary, activeCultureName, containsDeletedPrescriptionService));
            }

            return rows;
        }

        /// <summary>
        /// Adds to the row's detail list rather than replacing it. Does nothing when
        /// CanLoadRowDetails refuses the row or the map is null.
        /// </summary>
        public void LoadRowDetails(ProductOutputCompliancePack productOutputCompliancePack, int columnsCount, Dictionary<TimeSpan, int> columnIndexes, DateTime? startDate, short? duration)
        {
            if (!CanLoadRowDetails(productOutputCompliancePack) || columnIndexes == null)
            {
                return;
            }

            List<ProductOutputCompliancePackDetail> productOutputCompliancePackDetails = new List<ProductOutputCompliancePackDetail>();
            // Shifts map indexes into the shorter detail arrays, which have Count + 1 slots with
            // the date in slot 0. With columnsCount 4 and three times, startIndex is 0 and index 2
            // lands in data[2]; with columnsCount 5 it is 1 and index 2 lands in data[1].
            int startIndex = columnsCount - columnIndexes.Count - 1;
            foreach (IGrouping<DateTime, OutputDetailScheduleDataContract> scheduleGroupingByDate in productOutputCompliancePack.Summary.Schedules.GroupBy(s => s.AdministrationDate.Date))
            {
                string[] data = new string[columnIndexes.Keys.Count + 1];
                data[0] = scheduleGroupingByDate.Key.ToString("yyyy-MM-dd");
                foreach (OutputDetailScheduleDataContract schedule in scheduleGroupingByDate)
                {
                    TimeSpan administrationTime = schedule.AdministrationDate.TimeOfDay;
                    if (schedule.Quantity > 0 && columnIndexes.ContainsKey(administrationTime))
                    {
                        // Invariant culture keeps the decimal separator independent of the user's
                        // culture.
                        data[columnIndexes[administrationTime] - startIndex] = schedule.Quantity.ToString(CultureInfo.InvariantCulture);
                    }
                }

                productOutputCompliancePackDetails.Add(new ProductOutputCompliancePackDetail() { Columns = data.ToList<string>(), DateTime = scheduleGroupingByDate.Key.Date });
            }

            // Adds an empty row for each day of the period that has no schedule, e.g. start day D
            // with duration 3 covers D, D+1 and D+2; a duration of 0 or less adds nothing.
            if (startDate != null && duration != null)
            {
                for (int i = 0; i < duration; i++)
                {
                    DateTime emptyQuantityDate = startDate.Value.Date.AddDays(i);

                    if (!productOutputCompliancePackDetails.Any(p => p.DateTime.Date == emptyQuantityDate.Date))
                    {
                        string[] data = new string[columnIndexes.Keys.Count + 1];
                        data[0] = emptyQuantityDate.ToString("yyyy-MM-dd");
                        productOutputCompliancePackDetails.Add(new ProductOutputCompliancePackDetail() { Columns = data.ToList<string>(), DateTime = emptyQuantityDate });
                    }
                }
            }

            // Newest date first.
            productOutputCompliancePackDetails = productOutputCompliancePackDetails.OrderByDescending(p => p.DateTime).ToList();

            foreach (ProductOutputCompliancePackDetail productOutputCompliancePackDetail in productOutputCompliancePackDetails)
            {
                productOutputCompliancePack.ProductOutputCompliancePackDetails.Add(productOutputCompliancePackDetail);
            }
        }

        public bool CanLoadRowDetails(ProductOutputCompliancePack productOutputCompliancePack)
        {
            if (productOutputCompliancePack == null || productOutputCompliancePack.Summary == null)
            {
                return false;
            }

            // && binds tighter than ||, so this returns false for template calendars and for
            // missing or empty schedules, the two cases LoadRowDetails cannot lay out by date.
            if (productOutputCompliancePack.Summary.HoaCalendar != null && productOutputCompliancePack.Summary.HoaCalendar.Type == HoaCalendarType.Template ||
                (productOutputCompliancePack.Summary.Schedules == null || !productOutputCompliancePack.Summary.Schedules.Any()))
            {
                return false;
            }

            return true;
        }
    }
}
