/*
 * Turns a prescription's hour-of-administration calendar into flat string values that a print
 * template reads, most of them exposed as properties tagged with a PrintingMetaData item. The
 * constructor stores the calendar, its definition, the group and the decoded sig. Optional calls
 * to SetExactTimeSpans and SetCalendarEntries then narrow the hours used and supply per-day
 * entries. Posology strings, six daily time labels and the conditional sig are filled lazily by
 * CalculatePosologies, which ComputePosologies feeds by summing quantities into morning, noon,
 * dinner and night slots; the Has… flags keep their own cached copy of that computation. A 40-by-6
 * grid of day and column properties routes through FormatQtyDayHoa, and the remaining getters
 * derive visibility strings from the calendar and its compliance pack instructions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Text;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Group;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Printing.Data
{
    /// <summary>
    /// Instances are built per prescription calendar and read property by property. Several getters
    /// write shared state (the posology fields, _DailyHOA, _computedPosologies), so what they
    /// return depends on IsDispill, ExactTimeSpans and the calendar as they stand when a
    /// calculation first runs.
    /// </summary>
    public class PrintableHoaCalendarDataContract : PrintableDataContract
    {
        /// <summary>
        /// When true, CalculatePosologies and ComputePosologies ignore the calendar's start and end
        /// dates, and DinnerPosology stops triggering a calculation of its own. Because it is a
        /// plain field, it only affects calculations that run after it is set.
        /// </summary>
        public bool IsDispill = false;

        /// <summary>
        /// Optional filter of hours. When non-null, ComputePosologies keeps only calendar values
        /// whose column hour appears in it; when null, every value is used.
        /// </summary>
        protected IEnumerable<TimeSpan> ExactTimeSpans;
        /// <summary>
        /// Stores the hour filter and, for a non-null filter, recalculates the posology fields and
        /// _DailyHOA at once, so later getters see the filtered totals. The _computedPosologies
        /// cache behind the Has… flags is not rebuilt here, so those flags keep whatever was
        /// computed before this call.
        /// </summary>
        public void SetExactTimeSpans(IEnumerable<TimeSpan> exactTimeSpans)
        {
            this.ExactTimeSpans = exactTimeSpans;
            // A null filter only clears the field. Values already calculated stay until the next
            // calculation, which will then include all hours.
            if (this.ExactTimeSpans != null)
                CalculatePosologies();
        }

        /// <summary>
        /// Per-day entries set by SetCalendarEntries. FormatQtyDayHoa looks up one entry by date
        /// and asks it for the quantity at a header time.
        /// </summary>
        public IEnumerable<PrintableCalendarEntryDataContract> CalendarEntries { get; private set; }
        /// <summary>
        /// First day of the printed grid; day index N in FormatQtyDayHoa means this date plus N
        /// days. It is null until SetCalendarEntries runs, and while it is null every grid cell is
        /// an empty string.
        /// </summary>
        protected DateTime? _calendarStartDate { get; private set; }
        /// <summary>
        /// When false, grid cells are filled only for calendars whose type is not
        /// ListOfQuantityPerHour.
        /// </summary>
        public bool _enterDosesOfDailyCalendar { get; private set; }
        /// <summary>
        /// Null or Stock lets FormatQtyDayHoa fill grid cells; any other period leaves them empty.
        /// </summary>
        public MarChartPeriod? _marChartPeriod { get; private set; }

        /// <summary>
        /// Both this and the group are passed unchanged to HoaTimeHelper, which decides whether an
        /// hour counts as morning, noon, dinner or night.
        /// </summary>
        private readonly HoaCalendarDefinitionDataContract _hoaCalendarDefinition;
        private readonly GroupDataContract _group;

        /// <summary>
        /// Maps a column index from 0 to 5 to a time. When it is unset, or returns no time for an
        /// index, FormatQtyDayHoa returns an empty string for that cell.
        /// </summary>
        public PrintableHoaHeaderDataContract HoaHeader { get; set; }

        /// <summary>
        /// Culture and time zone go to the base class, and CultureInfo is later used to format the
        /// daily time labels. The calendar may be null; the posology getters, FormattedHoa and
        /// CalendarHeader then return empty strings, and ConditionalSigDecoded returns the decoded
        /// sig.
        /// </summary>
        public PrintableHoaCalendarDataContract(HoaCalendarDataContract hoaCalendarDataContract, HoaCalendarDefinitionDataContract hoaCalendarDefinition, GroupDataContract group, string prescriptionDecodedSig, CultureInfo cultureInfo, TimeZoneInfo timeZoneInfo)
            : base(cultureInfo, timeZoneInfo)
        {
            _prescriptionDecodedSig = prescriptionDecodedSig;
            HoaCalendarDataContract = hoaCalendarDataContract;
            _hoaCalendarDefinition = hoaCalendarDefinition;
            _group = group;
        }

        /// <summary>
        /// Supplies the data for the day-by-column grid in one call, since FormatQtyDayHoa needs
        /// the entries, the start date and both flags together. The period defaults to null, which
        /// the grid treats the same as Stock.
        /// </summary>
        public void SetCalendarEntries(IEnumerable<PrintableCalendarEntryDataContract> calendarEntries, DateTime startDate, bool enterDosesOfDailyCalendar, MarChartPeriod? marChartPeriod = null)
        {
            CalendarEntries = calendarEntries;
            _calendarStartDate = startDate;
            _enterDosesOfDailyCalendar = enterDosesOfDailyCalendar;
            _marChartPeriod = marChartPeriod;
        }

        /// <summary>
        /// Source calendar. Its Type chooses between quantity output (ListOfQuantityPerHour) and an
        /// X mark per hour, and its Values, Columns and dates drive every computed property.
        /// </summary>
        public HoaCalendarDataContract HoaCalendarDataContract { get; private set; }

        /// <summary>
        /// Flags value whose bits are tested by IsDrugAppearance, IsDecodedSig and IsIndication.
        /// </summary>
        public CompliancePackPrintingFormat PrintingFormat { get; set; }

        /// <summary>
        /// Backing strings for the four slot getters. An empty string means not yet calculated, so
        /// a slot whose total is zero stays empty and is recalculated on each read.
        /// </summary>
        protected string _morningPosology = string.Empty;
        protected string _noonPosology = string.Empty;
        protected string _dinnerPosology = string.Empty;
        protected string _nightPosology = string.Empty;
        /// <summary>
        /// Holds the decoded sig only when there is no calendar; CalculatePosologies clears it as
        /// soon as a calendar exists.
        /// </summary>
        protected string _conditionalSigDecoded = string.Empty;
        /// <summary>
        /// Six time labels shown by DailyHoa0 to DailyHoa5. Entries are null until
        /// CalculatePosologies first runs, which resets them to empty strings and then swaps in the
        /// array built by ComputePosologies.
        /// </summary>
        private string[] _DailyHOA = new string[6];
        /// <summary>
        /// Decoded sig text given at construction, returned as is by PrescriptionDecodedSig.
        /// </summary>
        protected readonly string _prescriptionDecodedSig = string.Empty;

        /// <summary>
        /// Returns the decoded sig when no calendar is attached and an empty string otherwise. The
        /// value is produced as a side effect of CalculatePosologies, so reading this property also
        /// fills the posology fields and _DailyHOA.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.ConditionalSigDecoded)]
        public string ConditionalSigDecoded
        {
            get
            {
                // Every calendar-backed instance yields an empty value here, so each read of this
                // property runs CalculatePosologies again.
                if (string.IsNullOrEmpty(_conditionalSigDecoded))
                    CalculatePosologies();
                return _conditionalSigDecoded;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionDecodedSig)]
        public string PrescriptionDecodedSig
        {
            get { return _prescriptionDecodedSig; }
        }


        /// <summary>
        /// Visible only when a calendar exists and it carries no compliance pack instructions, so a
        /// calendar with instructions is reported Hidden.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionHoaCalendarVisibility)]
        public string PrescriptionHoaCalendarVisibility
        {
            get { return (HoaCalendarDataContract != null && string.IsNullOrEmpty(PrescriptionHoaCompliancePackInstructions)) ? Visible : Hidden; }
        }

        /// <summary>
        /// Set by the caller to force the calendar visible through
        /// PrescriptionHoaCalendarConditionalVisibility, even when instructions exist.
        /// </summary>
        public bool HoaCalendarConditionalVisibility { get; set; }

        /// <summary>
        /// Visible when a calendar exists and the flag is set. Otherwise it defers to
        /// PrescriptionHoaCalendarVisibility, so with the flag off the two properties always agree.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionHoaCalendarConditionalVisibility)]
        public string PrescriptionHoaCalendarConditionalVisibility
        {
            get { return (HoaCalendarDataContract != null && HoaCalendarConditionalVisibility) ? Visible : PrescriptionHoaCalendarVisibility; }
        }

        /// <summary>
        /// Visible only when both ConditionalSigDecoded and the compliance pack instructions are
        /// empty. Reading it goes through ConditionalSigDecoded and so runs CalculatePosologies as
        /// a side effect.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.ConditionalSigDecodedVisibility)]
        public string ConditionalSigDecodedVisibility
        {
            get { return (string.IsNullOrEmpty(this.ConditionalSigDecoded) && string.IsNullOrEmpty(this.PrescriptionHoaCompliancePackInstructions)) ? Visible : Hidden;  }
        }

        /// <summary>
        /// One-line summary of the calendar. Each hour that has a quantity becomes the hour, 'h',
        /// two-digit minutes, a colon and either the processed quantity or an X, with entries
        /// separated by two spaces. Returns an empty string when there is no calendar or its values
        /// are null.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.FormattedHoa)]
        public string FormattedHoa
        {
            get
            {
                if (this.HoaCalendarDataContract == null || HoaCalendarDataContract.Values == null)
                {
                    return string.Empty;
                }

                IEnumerable<string> elements;

                // Quantity calendars list every value that has a quantity, sorted by hour, so two
                // values at the same hour produce two entries and a zero quantity leaves nothing
                // after the colon. Example: 8:00 with 1 and 20:30 with 1.5 give '8h00:1  20h30:1
                // ½'.
                if (this.HoaCalendarDataContract.Type == HoaCalendarType.ListOfQuantityPerHour)
                    elements = HoaCalendarDataContract.Values
                            .Where(v => v.Value.HasValue)
                            .OrderBy(v => v.Column.Hour)
                            .Select(v => $"{v.Column.Hour.Hours}h{v.Column.Hour.Minutes:00}:{ProcessPosology(v.Value.Value)}");
                else
                    elements = this.HoaCalendarDataContract.Values.Where(v => v.Value.HasValue)
                            .Select(v => v.Column).Distinct().OrderBy(col => col.Hour)
                            .Select(col => $"{col.Hour.Hours}h{col.Hour.Minutes:00}:X");

                string output = string.Join("  ", elements);
                return output;
            }

        }

        /// <summary>
        /// Reports whether the morning slot has a non-empty total, using the shared
        /// _computedPosologies cache rather than the string fields. Unlike MorningPosology, this
        /// path has no start-date check, so a calendar that starts in the future can report true
        /// here while MorningPosology is empty.
        /// </summary>
        public bool HasMorningPosology
        {
            get
            {
                // ComputePosologies returns null when there is no calendar or the calendar has
                // ended. A null result is not cached, so the computation repeats on the next read.
                if (_computedPosologies == null)
                    _computedPosologies = ComputePosologies();

                return _computedPosologies != null && !string.IsNullOrEmpty(_computedPosologies.MorningPosology);
            }
        }

        /// <summary>
        /// Same cached computation as HasMorningPosology, checked for the noon slot. Whichever Has…
        /// flag is read first fills the cache for all four.
        /// </summary>
        public bool HasNoonPosology
        {
            get
            {
                if (_computedPosologies == null)
                    _computedPosologies = ComputePosologies();

                return _computedPosologies != null && !string.IsNullOrEmpty(_computedPosologies.NoonPosology);

            }
        }

        /// <summary>
        /// Dinner check on the shared cache. IsDispill affects it only through the end-date check
        /// in ComputePosologies, not through the skip in DinnerPosology.
        /// </summary>
        public bool HasDinnerPosology
        {
            get
            {
                if (_computedPosologies == null)
                    _computedPosologies = ComputePosologies();

                return _computedPosologies != null && !string.IsNullOrEmpty(_computedPosologies.DinnerPosology);
            }
        }

        /// <summary>
        /// Night check. Like the others, it returns false when the total was zero, because
        /// ProcessPosology turns zero into an empty string.
        /// </summary>
        public bool HasNightPosology
        {
            get
            {
                if (_computedPosologies == null)
                    _computedPosologies = ComputePosologies();

                return _computedPosologies != null && !string.IsNullOrEmpty(_computedPosologies.NightPosology);
            }
        }

        /// <summary>
        /// Morning total text from CalculatePosologies, computed on the first read and again
        /// whenever the stored value is still empty.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.MorningPosology)]
        public string MorningPosology
        {
            get
            {
                if (string.IsNullOrEmpty(_morningPosology))
                    CalculatePosologies();
                return _morningPosology;

            }
        }

        /// <summary>
        /// Noon total text. A read here also refreshes the other three slots and _DailyHOA, since
        /// CalculatePosologies fills them together.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.NoonPosology)]
        public string NoonPosology
        {
            get
            {
                if (string.IsNullOrEmpty(_noonPosology))
                    CalculatePosologies();
                return _noonPosology;

            }
        }

        /// <summary>
        /// Dinner total text. With IsDispill set it never triggers a calculation itself, so it
        /// returns whatever an earlier SetExactTimeSpans call or another slot getter left, or an
        /// empty string if nothing ran before it.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.DinnerPosology)]
        public string DinnerPosology
        {
            get
            {
                if (!IsDispill && string.IsNullOrEmpty(_dinnerPosology))
                    CalculatePosologies();
                return _dinnerPosology;
            }
        }

        /// <summary>
        /// Night total text, calculated lazily in the same way as MorningPosology.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.NightPosology)]
        public string NightPosology
        {
            get
            {
                if (string.IsNullOrEmpty(_nightPosology))
                    CalculatePosologies();
                return _nightPosology;

            }
        }

        /// <summary>
        /// Cache used only by the four Has… flags. It is separate from the string fields and is
        /// never recomputed once it is non-null.
        /// </summary>
        private Posologies _computedPosologies;

        /// <summary>
        /// Refreshes _DailyHOA, the conditional sig and the four posology strings. Without a
        /// calendar it only resets _DailyHOA and copies the decoded sig. With a calendar outside
        /// today's date window, unless IsDispill is set, it returns after resetting the labels and
        /// leaves the posology fields as they were. Subclasses may override it; SetExactTimeSpans
        /// and every lazy getter call it.
        /// </summary>
        protected virtual void CalculatePosologies()
        {
            // Labels are reset first, so an early return below leaves six empty strings rather
            // than the initial nulls or labels from an earlier run.
            for (var i = 0; i < 6; i++)
                _DailyHOA[i] = string.Empty;
            this._conditionalSigDecoded = this._prescriptionDecodedSig;

            if (this.HoaCalendarDataContract != null)
            {
                // With a calendar, the sig is never shown through ConditionalSigDecoded, even when
                // the date check below stops the calculation.
                _conditionalSigDecoded = string.Empty;

                if (!this.IsDispill)
                {
                    // The date window uses DateTime.Today, the machine's local date, not the time
                    // zone passed to the constructor. Example: a calendar starting tomorrow, or
                    // one whose end date was yesterday, returns here; a calendar ending today
                    // still counts.
                    if (this.HoaCalendarDataContract.StartDate.Date > DateTime.Today
                        ||
                        (this.HoaCalendarDataContract.EndDate.HasValue && this.HoaCalendarDataContract.EndDate.Value.Date < DateTime.Today)) return;
                }
                
                var posologies = this.ComputePosologies();

                if (posologies != null)
                {
                    this._morningPosology = posologies.MorningPosology;
                    this._noonPosology = posologies.NoonPosology;
                    this._dinnerPosology = posologies.DinnerPosology;
                    this._nightPosology = posologies.NightPosology;
                    // The array from ComputePosologies replaces the field, so _DailyHOA has
                    // exactly six entries after a full run.
                    this._DailyHOA = posologies.DailyHOA;
                }
            }
        }

        /// <summary>
        /// Builds a fresh Posologies from the calendar without touching instance fields: quantities
        /// are summed per day slot, and up to six distinct time labels are collected in hour order.
        /// Returns null without a calendar or, unless IsDispill is set, when the end date is before
        /// today. The start date is not checked here.
        /// </summary>
        protected Posologies ComputePosologies()
        {
            if (this.HoaCalendarDataContract == null)
                return null;

            if (!this.IsDispill)
            {
                if (this.HoaCalendarDataContract.EndDate.HasValue && this.HoaCalendarDataContract.EndDate.Value.Date < DateTime.Today)
                    return null;
            }
            // Running totals per slot. Values whose hour falls in none of the four slots are left
            // out of every total.
            double morningPosologyTotal = 0;
            double noonPosologyTotal = 0;
            double dinnerPosologyTotal = 0;
            double nightPosologyTotal = 0;
            // Next free label position; it stops advancing at 6.
            int i = 0;
            string[] DailyHOA = new string[6];

            for (var x = 0; x < 6; x++)
                DailyHOA[x] = string.Empty;

            if (this.HoaCalendarDataContract.Values != null)
            {
                // Values are sorted by hour so the labels come out in time order. With a filter,
                // only hours present in ExactTimeSpans are kept, and a filter that matches no
                // hours yields empty labels and empty slot texts.
                var values = ExactTimeSpans == null
                    ? this.HoaCalendarDataContract.Values.OrderBy(hc => hc.Column.Hour)
                    : this.HoaCalendarDataContract.Values.Where(hc => ExactTimeSpans.Contains(hc.Column.Hour)).OrderBy(hc => hc.Column.Hour);

                foreach (var value in values)
                {
                    // Values without a quantity are skipped. A zero quantity still records a label
                    // but adds nothing to any total.
                    if (value.Value.HasValue)
                    {
                        double quantity = (double)value.Value.Value;
                        TimeSpan hour = value.Column.Hour;

                        // Deduplication compares short-time labels formatted in the instance's
                        // CultureInfo, so a second value at an already seen time is skipped
                        // entirely and its quantity is not summed. Once six labels exist, new
                        // times are still summed but not recorded, so repeats among those later
                        // times are counted each time.
                        if (!DailyHOA.Any(dh => dh == DateTime.Now.Date.Add(hour).ToString("t", CultureInfo)))
                        {
                            if ((i < 6))
                                DailyHOA[i++] = DateTime.Now.Date.Add(hour).ToString("t", CultureInfo);

                            // Slots are tested in the order morning, noon, dinner, night, and the
                            // first match wins, so an hour that two slots both claim is counted
                            // once. Example: values of 1 at 08:00 and 0.5 at 09:00, both judged
                            // morning, give a morning total of 1.5, shown as '1 ½' on a quantity
                            // calendar.
                            if (HoaTimeHelper.IsHourDuringMorning(_hoaCalendarDefinition, _group, hour))
                                morningPosologyTotal += quantity;
                            else if (HoaTimeHelper.IsHourDuringNoon(_hoaCalendarDefinition, _group, hour))
                                noonPosologyTotal += quantity;
                            else if (HoaTimeHelper.IsHourDuringDinner(_hoaCalendarDefinition, _group, hour))
                                dinnerPosologyTotal += quantity;
                            else if (HoaTimeHelper.IsHourDuringNight(_hoaCalendarDefinition, _group, hour))
                                nightPosologyTotal += quantity;
                        }
                    }
                }
            }

            // Each total becomes display text through ProcessPosology, so a zero total becomes an
            // empty string for every calendar type.
            return new Posologies()
            {
                MorningPosology = ProcessPosology(morningPosologyTotal),
                NoonPosology = ProcessPosology(noonPosologyTotal),
                DinnerPosology = ProcessPosology(dinnerPosologyTotal),
                NightPosology = ProcessPosology(nightPosologyTotal),
                DailyHOA = DailyHOA,
            };
        }

        /// <summary>
        /// Plain result holder passed from ComputePosologies to CalculatePosologies and to the Has…
        /// cache.
        /// </summary>
        protected class Posologies
        {
            public string MorningPosology { get; set; }
            public string NoonPosology { get; set; }
            public string DinnerPosology { get; set; }
            public string NightPosology { get; set; }
            public string[] DailyHOA { get; set; }
        }

        /// <summary>
        /// Formats one quantity for display. Quantity calendars show the absolute value, with exact
        /// quarters, halves and three-quarters written as the integer part, a space and the
        /// character ¼, ½ or ¾. Other types show X for any positive value. It reads the calendar's
        /// Type, so it needs a non-null calendar, and every caller in this class checks for one
        /// first.
        /// </summary>
        protected string ProcessPosology(double posologyValue)
        {
            if (HoaCalendarDataContract.Type == HoaCalendarType.ListOfQuantityPerHour)
            {
                // Negative quantities are shown by their magnitude, so -0.5 prints as ½.
                posologyValue = Math.Abs(posologyValue);
                if (posologyValue > 0)
                {
                    // Example: 2.75 truncates to 2, giving the prefix '2 ' and a remainder of
                    // 0.75, so the result is '2 ¾'. For 0.5 the integer part is 0, the prefix is
                    // empty, and the result is '½'.
                    var posologyValueRounded = Math.Truncate(posologyValue);
                    string posologyValueRoundedToStr = posologyValueRounded > 0 ? posologyValueRounded + " " : string.Empty;
                    var posologyRest = posologyValue - posologyValueRounded;

                    // Remainders are compared exactly. These three fractions are exact in binary
                    // floating point, so 1.25 minus 1 does match 0.25.
                    if (posologyRest.Equals(0.25))
                        return posologyValueRoundedToStr + '\xBC';
                    if(posologyRest.Equals(0.5))
                        return posologyValueRoundedToStr + '\xBD';
                    if(posologyRest.Equals(0.75))
                        return posologyValueRoundedToStr + '\xBE';

                    // Whole numbers and other fractions fall through to the plain number,
                    // formatted with the current thread culture: 3 gives '3', and 1.2 gives '1.2'
                    // or '1,2' depending on that culture.
                    return posologyValue.ToString();
                }
                else
                    return string.Empty;
            }
            else
            {
                // Zero or negative values give an empty string here, because the absolute value is
                // taken only for quantity calendars.
                return posologyValue > 0 ? "X" : string.Empty;
            }
        }

        /// <summary>
        /// Builds a grid header as tagged markup: one star-width column definition and one bold,
        /// centred, size-11 text cell for each calendar column whose hour appears in at least one
        /// value, up to 12 columns. Returns an empty string when the calendar, its columns or its
        /// values are null.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.CalendarHeader)]
        public string CalendarHeader
        {
            get
            {
                if (this.HoaCalendarDataContract == null || HoaCalendarDataContract.Columns == null || HoaCalendarDataContract.Values == null)
                {
                    return "";
                }
                var sb = new StringBuilder();
                // Each tag body is wrapped in #BeginTag# and #EndTag# tokens. This opening Grid
                // tag is closed by the final append, so the two must stay paired.
                sb.Append("#BeginTag#Grid#EndTag#");
                sb.Append("#BeginTag#Grid.ColumnDefinitions#EndTag#");

                // Column definitions use the same hour filter and 12-column cap as the cells
                // below, so both produce the same count. Values without a quantity still make
                // their hour count.
                this.HoaCalendarDataContract.Columns
                    .Where(column => this.HoaCalendarDataContract.Values.Any(value => value.Column.Hour == column.Hour))
                    .Take(12).ToList()
                    .ForEach(value => sb.Append("#BeginTag#ColumnDefinition Width=\"*\" /#EndTag#"));
                sb.Append("#BeginTag#/Grid.ColumnDefinitions#EndTag#");
                int columnIndex = 0;
                // Cells are sorted by hour and numbered from 0, so each text lands in its own grid
                // column. The text comes from the base class's GetFormattedTimeSpan.
                foreach (var column in this.HoaCalendarDataContract.Columns
                    .Where(column => this.HoaCalendarDataContract.Values.Any(value => value.Column.Hour == column.Hour))
                    .OrderBy(value => value.Hour)
                    .Take(12))
                {
                    sb.AppendFormat("#BeginTag#TextBlock Grid.Column=\"{0}\" FontSize=\"11\" HorizontalAlignment=\"Center\"#EndTag##BeginTag#Bold#EndTag#{1}#BeginTag#/Bold#EndTag##BeginTag#/TextBlock#EndTag#", columnIndex, GetFormattedTimeSpan(column.Hour));
                    ++columnIndex;
                }

                sb.Append("#BeginTag#/Grid#EndTag#");
                return sb.ToString();
            }
        }

        /// <summary>
        /// Collapsed only for DailyQuantity calendars. Without a calendar, or for any other type,
        /// the day column is Visible.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.CalendarDayColumnVisibility)]
        public string CalendarDayColumnVisibility
        {
            get
            {
                return this.HoaCalendarDataContract == null || this.HoaCalendarDataContract.Type != HoaCalendarType.DailyQuantity ? Visible : Collapsed;
            }
        }

        /// <summary>
        /// Six label slots filled by CalculatePosologies in hour order. Nothing here triggers a
        /// calculation, so these return null until a posology getter or SetExactTimeSpans has run,
        /// and empty strings for unused positions afterwards.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.DailyHoa0)]
        public string DailyHoa0
        {
            get
            {
                return _DailyHOA[0];
            }
        }

        /// <summary>
        /// Second label: the next later distinct time after DailyHoa0, or an empty string if only
        /// one time exists.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.DailyHoa1)]
        public string DailyHoa1
        {
            get
            {
                return _DailyHOA[1];
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.DailyHoa2)]
        public string DailyHoa2
        {
            get
            {
                return _DailyHOA[2];
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.DailyHoa3)]
        public string DailyHoa3
        {
            get
            {
                return _DailyHOA[3];
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.DailyHoa4)]
        public string DailyHoa4
        {
            get
            {
                return _DailyHOA[4];
            }
        }

        /// <summary>
        /// Sixth and last label. Distinct times beyond the sixth get no slot, though their
        /// quantities still enter the totals.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.DailyHoa5)]
        public string DailyHoa5
        {
            get
            {
                return _DailyHOA[5];
            }
        }

        /// <summary>
        /// Returns the text for one grid cell, where day is an offset from the calendar start date
        /// and hoa is a header column index. A value is looked up only when all of these hold: a
        /// header time exists, a start date is set, doses are entered or the calendar is not a
        /// per-hour quantity type, the period is null or Stock, and entries exist. Otherwise the
        /// cell is an empty string.
        /// </summary>
        public string FormatQtyDayHoa(short day, short hoa)
        {
            // Null when HoaHeader is unset or GetHoaHeader returns no time.
            var time = this.HoaHeader?.GetHoaHeader(hoa);
            if (time != null)
            {
                if (this._calendarStartDate != null)
                {
                    // When doses are not entered, this reads the calendar's Type, so it relies on
                    // a calendar being attached.
                    if (this._enterDosesOfDailyCalendar || this.HoaCalendarDataContract.Type != HoaCalendarType.ListOfQuantityPerHour)
                    {
                        if ((!this._marChartPeriod.HasValue) || (this._marChartPeriod.Value == MarChartPeriod.Stock))
                        {
                            if ((CalendarEntries != null) && (CalendarEntries.Any()))
                            {
                                // Entry dates are matched with exact DateTime equality against the
                                // start date plus the day offset, so an entry whose time of day
                                // differs from the start date's does not match. Example: day 3
                                // looks for the entry dated exactly three days after the start
                                // date.
                                var calendarEntry = CalendarEntries.FirstOrDefault(i => i.EntryDate == this._calendarStartDate.Value.AddDays(day));
                                // A missing entry gives null rather than an empty string.
                                // Otherwise the entry's own GetQtyForTime formats the quantity for
                                // the header time.
                                return calendarEntry?.GetQtyForTime(time.Value);
                            }
                        }
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Grid cells for day 0, the start date itself, across header columns 0 to 5. Each cell
        /// reads the same entry and differs only in the time it asks for.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.QtyDay0Hoa0)]
        public string QtyDay0Hoa0
        {
            get
            {
                return this.FormatQtyDayHoa(0, 0);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay0Hoa1)]
        public string QtyDay0Hoa1
        {
            get
            {
                return this.FormatQtyDayHoa(0, 1);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay0Hoa2)]
        public string QtyDay0Hoa2
        {
            get
            {
                return this.FormatQtyDayHoa(0, 2);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay0Hoa3)]
        public string QtyDay0Hoa3
        {
            get
            {
                return this.FormatQtyDayHoa(0, 3);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay0Hoa4)]
        public string QtyDay0Hoa4
        {
            get
            {
                return this.FormatQtyDayHoa(0, 4);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay0Hoa5)]
        public string QtyDay0Hoa5
        {
            get
            {
                return this.FormatQtyDayHoa(0, 5);
            }
        }
        /// <summary>
        /// Day 1 cells, read from the entry dated the day after the start date. The first property
        /// is named QtyDa1yHoa0 but carries the QtyDay1Hoa0 metadata item and reads day 1, column
        /// 0.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.QtyDay1Hoa0)]
        public string QtyDa1yHoa0
        {
            get
            {
                return this.FormatQtyDayHoa(1, 0);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay1Hoa1)]
        public string QtyDay1Hoa1
        {
            get
            {
                return this.FormatQtyDayHoa(1, 1);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay1Hoa2)]
        public string QtyDay1Hoa2
        {
            get
            {
                return this.FormatQtyDayHoa(1, 2);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay1Hoa3)]
        public string QtyDay1Hoa3
        {
            get
            {
                return this.FormatQtyDayHoa(1, 3);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay1Hoa4)]
        public string QtyDay1Hoa4
        {
            get
            {
                return this.FormatQtyDayHoa(1, 4);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay1Hoa5)]
        public string QtyDay1Hoa5
        {
            get
            {
                return this.FormatQtyDayHoa(1, 5);
            }
        }
        /// <summary>
        /// Day 2 cells. Like every cell, they return an empty string while the MAR chart period is
        /// set to anything other than Stock.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.QtyDay2Hoa0)]
        public string QtyDay2Hoa0
        {
            get
            {
                return this.FormatQtyDayHoa(2, 0);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay2Hoa1)]
        public string QtyDay2Hoa1
        {
            get
            {
                return this.FormatQtyDayHoa(2, 1);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay2Hoa2)]
        public string QtyDay2Hoa2
        {
            get
            {
                return this.FormatQtyDayHoa(2, 2);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay2Hoa3)]
        public string QtyDay2Hoa3
        {
            get
            {
                return this.FormatQtyDayHoa(2, 3);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay2Hoa4)]
        public string QtyDay2Hoa4
        {
            get
            {
                return this.FormatQtyDayHoa(2, 4);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay2Hoa5)]
        public string QtyDay2Hoa5
        {
            get
            {
                return this.FormatQtyDayHoa(2, 5);
            }
        }
        /// <summary>
        /// Day 3 cells read the entry three days after the start date. The day argument is a short
        /// that is added to the start date as whole days.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.QtyDay3Hoa0)]
        public string QtyDay3Hoa0
        {
            get
            {
                return this.FormatQtyDayHoa(3, 0);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay3Hoa1)]
        public string QtyDay3Hoa1
        {
            get
            {
                return this.FormatQtyDayHoa(3, 1);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay3Hoa2)]
        public string QtyDay3Hoa2
        {
            get
            {
                return this.FormatQtyDayHoa(3, 2);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay3Hoa3)]
        public string QtyDay3Hoa3
        {
            get
            {
                return this.FormatQtyDayHoa(3, 3);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay3Hoa4)]
        public string QtyDay3Hoa4
        {
            get
            {
                return this.FormatQtyDayHoa(3, 4);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay3Hoa5)]
        public string QtyDay3Hoa5
        {
            get
            {
                return this.FormatQtyDayHoa(3, 5);
            }
        }
        /// <summary>
        /// Day 4 cells. When HoaHeader has no time for a column index, that column stays empty on
        /// every day.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.QtyDay4Hoa0)]
        public string QtyDay4Hoa0
        {
            get
            {
                return this.FormatQtyDayHoa(4, 0);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay4Hoa1)]
        public string QtyDay4Hoa1
        {
            get
            {
                return this.FormatQtyDayHoa(4, 1);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay4Hoa2)]
        public string QtyDay4Hoa2
        {
            get
            {
                return this.FormatQtyDayHoa(4, 2);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay4Hoa3)]
        public string QtyDay4Hoa3
        {
            get
            {
                return this.FormatQtyDayHoa(4, 3);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay4Hoa4)]
        public string QtyDay4Hoa4
        {
            get
            {
                return this.FormatQtyDayHoa(4, 4);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay4Hoa5)]
        public string QtyDay4Hoa5
        {
            get
            {
                return this.FormatQtyDayHoa(4, 5);
            }
        }
        /// <summary>
        /// Day 5, column 0, reads the entry five days after the start date.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.QtyDay5Hoa0)]
        public string QtyDay5Hoa0
        {
            get
            {
                return this.FormatQtyDayHoa(5, 0);
            }
        }
        /// <summary>
        /// Property QtyDayHoa1 carries the QtyDayHoa1 metadata item and reads day 5, column 1,
        /// completing the day 5 row with its neighbours.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.QtyDayHoa1)]
        public string QtyDayHoa1
        {
            get
            {
                return this.FormatQtyDayHoa(5, 1);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay5Hoa2)]
        public string QtyDay5Hoa2
        {
            get
            {
                return this.FormatQtyDayHoa(5, 2);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay5Hoa3)]
        public string QtyDay5Hoa3
        {
            get
            {
                return this.FormatQtyDayHoa(5, 3);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay5Hoa4)]
        public string QtyDay5Hoa4
        {
            get
            {
                return this.FormatQtyDayHoa(5, 4);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay5Hoa5)]
        public string QtyDay5Hoa5
        {
            get
            {
                return this.FormatQtyDayHoa(5, 5);
            }
        }

        /// <summary>
        /// Day 6 cells. When no entry is dated exactly six days after the start, these return null
        /// rather than an empty string.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.QtyDay6Hoa0)]
        public string QtyDay6Hoa0
        {
            get
            {
                return this.FormatQtyDayHoa(6, 0);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay6Hoa1)]
        public string QtyDay6Hoa1
        {
            get
            {
                return this.FormatQtyDayHoa(6, 1);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay6Hoa2)]
        public string QtyDay6Hoa2
        {
            get
            {
                return this.FormatQtyDayHoa(6, 2);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay6Hoa3)]
        public string QtyDay6Hoa3
        {
            get
            {
                return this.FormatQtyDayHoa(6, 3);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay6Hoa4)]
        public string QtyDay6Hoa4
        {
            get
            {
                return this.FormatQtyDayHoa(6, 4);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay6Hoa5)]
        public string QtyDay6Hoa5
        {
            get
            {
                return this.FormatQtyDayHoa(6, 5);
            }
        }
        /// <summary>
        /// Day 7 cells read the entry one week after the start date.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.QtyDay7Hoa0)]
        public string QtyDay7Hoa0
        {
            get
            {
                return this.FormatQtyDayHoa(7, 0);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay7Hoa1)]
        public string QtyDay7Hoa1
        {
            get
            {
                return this.FormatQtyDayHoa(7, 1);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay7Hoa2)]
        public string QtyDay7Hoa2
        {
            get
            {
                return this.FormatQtyDayHoa(7, 2);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay7Hoa3)]
        public string QtyDay7Hoa3
        {
            get
            {
                return this.FormatQtyDayHoa(7, 3);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay7Hoa4)]
        public string QtyDay7Hoa4
        {
            get
            {
                return this.FormatQtyDayHoa(7, 4);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay7Hoa5)]
        public string QtyDay7Hoa5
        {
            get
            {
                return this.FormatQtyDayHoa(7, 5);
            }
        }
        /// <summary>
        /// Day 8 cells. For ListOfQuantityPerHour calendars they stay empty unless
        /// SetCalendarEntries was told that doses of the daily calendar were entered.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.QtyDay8Hoa0)]
        public string QtyDay8Hoa0
        {
            get
            {
                return this.FormatQtyDayHoa(8, 0);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay8Hoa1)]
        public string QtyDay8Hoa1
        {
            get
            {
                return this.FormatQtyDayHoa(8, 1);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay8Hoa2)]
        public string QtyDay8Hoa2
        {
            get
            {
                return this.FormatQtyDayHoa(8, 2);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay8Hoa3)]
        public string QtyDay8Hoa3
        {
            get
            {
                return this.FormatQtyDayHoa(8, 3);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay8Hoa4)]
        public string QtyDay8Hoa4
        {
            get
            {
                return this.FormatQtyDayHoa(8, 4);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay8Hoa5)]
        public string QtyDay8Hoa5
        {
            get
            {
                return this.FormatQtyDayHoa(8, 5);
            }
        }
        /// <summary>
        /// Day 9 cells. An empty CalendarEntries collection gives an empty string, while a
        /// non-empty one without a matching date gives null.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.QtyDay9Hoa0)]
        public string QtyDay9Hoa0
        {
            get
            {
                return this.FormatQtyDayHoa(9, 0);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay9Hoa1)]
        public string QtyDay9Hoa1
        {
            get
            {
                return this.FormatQtyDayHoa(9, 1);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay9Hoa2)]
        public string QtyDay9Hoa2
        {
            get
            {
                return this.FormatQtyDayHoa(9, 2);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay9Hoa3)]
        public string QtyDay9Hoa3
        {
            get
            {
                return this.FormatQtyDayHoa(9, 3);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay9Hoa4)]
        public string QtyDay9Hoa4
        {
            get
            {
                return this.FormatQtyDayHoa(9, 4);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay9Hoa5)]
        public string QtyDay9Hoa5
        {
            get
            {
                return this.FormatQtyDayHoa(9, 5);
            }
        }
        /// <summary>
        /// Day 10 cells, ten days after the start date.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.QtyDay10Hoa0)]
        public string QtyDay10Hoa0
        {
            get
            {
                return this.FormatQtyDayHoa(10, 0);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay10Hoa1)]
        public string QtyDay10Hoa1
        {
            get
            {
                return this.FormatQtyDayHoa(10, 1);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay10Hoa2)]
        public string QtyDay10Hoa2
        {
            get
            {
                return this.FormatQtyDayHoa(10, 2);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay10Hoa3)]
        public string QtyDay10Hoa3
        {
            get
            {
                return this.FormatQtyDayHoa(10, 3);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay10Hoa4)]
        public string QtyDay10Hoa4
        {
            get
            {
                return this.FormatQtyDayHoa(10, 4);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay10Hoa5)]
        public string QtyDay10Hoa5
        {
            get
            {
                return this.FormatQtyDayHoa(10, 5);
            }
        }
        /// <summary>
        /// Day 11 cells. FirstOrDefault means that if two entries share a date, the earlier one in
        /// the collection answers.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.QtyDay11Hoa0)]
        public string QtyDay11Hoa0
        {
            get
            {
                return this.FormatQtyDayHoa(11, 0);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay11Hoa1)]
        public string QtyDay11Hoa1
        {
            get
            {
                return this.FormatQtyDayHoa(11, 1);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay11Hoa2)]
        public string QtyDay11Hoa2
        {
            get
            {
                return this.FormatQtyDayHoa(11, 2);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay11Hoa3)]
        public string QtyDay11Hoa3
        {
            get
            {
                return this.FormatQtyDayHoa(11, 3);
            }
        }
        /// <summary>
        /// Property QtyDa11yHoa4 carries the QtyDay11Hoa4 metadata item and reads day 11, column 4.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.QtyDay11Hoa4)]
        public string QtyDa11yHoa4
        {
            get
            {
                return this.FormatQtyDayHoa(11, 4);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay11Hoa5)]
        public string QtyDay11Hoa5
        {
            get
            {
                return this.FormatQtyDayHoa(11, 5);
            }
        }
        /// <summary>
        /// Day 12 cells. Each read scans CalendarEntries again, because nothing is cached per day.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.QtyDay12Hoa0)]
        public string QtyDay12Hoa0
        {
            get
            {
                return this.FormatQtyDayHoa(12, 0);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay12Hoa1)]
        public string QtyDay12Hoa1
        {
            get
            {
                return this.FormatQtyDayHoa(12, 1);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay12Hoa2)]
        public string QtyDay12Hoa2
        {
            get
            {
                return this.FormatQtyDayHoa(12, 2);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay12Hoa3)]
        public string QtyDay12Hoa3
        {
            get
            {
                return this.FormatQtyDayHoa(12, 3);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay12Hoa4)]
        public string QtyDay12Hoa4
        {
            get
            {
                return this.FormatQtyDayHoa(12, 4);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay12Hoa5)]
        public string QtyDay12Hoa5
        {
            get
            {
                return this.FormatQtyDayHoa(12, 5);
            }
        }
        /// <summary>
        /// Day 13 cells, thirteen days after the start date.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.QtyDay13Hoa0)]
        public string QtyDay13Hoa0
        {
            get
            {
                return this.FormatQtyDayHoa(13, 0);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay13Hoa1)]
        public string QtyDay13Hoa1
        {
            get
            {
                return this.FormatQtyDayHoa(13, 1);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay13Hoa2)]
        public string QtyDay13Hoa2
        {
            get
            {
                return this.FormatQtyDayHoa(13, 2);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay13Hoa3)]
        public string QtyDay13Hoa3
        {
            get
            {
                return this.FormatQtyDayHoa(13, 3);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay13Hoa4)]
        public string QtyDay13Hoa4
        {
            get
            {
                return this.FormatQtyDayHoa(13, 4);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay13Hoa5)]
        public string QtyDay13Hoa5
        {
            get
            {
                return this.FormatQtyDayHoa(13, 5);
            }
        }
        /// <summary>
        /// Day 14 cells read the entry two weeks after the start date.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.QtyDay14Hoa0)]
        public string QtyDay14Hoa0
        {
            get
            {
                return this.FormatQtyDayHoa(14, 0);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay14Hoa1)]
        public string QtyDay14Hoa1
        {
            get
            {
                return this.FormatQtyDayHoa(14, 1);
            }
        }
        /// <summary>
        /// Property QtyDa14yHoa2 carries the QtyDay14Hoa2 metadata item and reads day 14, column 2.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.QtyDay14Hoa2)]
        public string QtyDa14yHoa2
        {
            get
            {
                return this.FormatQtyDayHoa(14, 2);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay14Hoa3)]
        public string QtyDay14Hoa3
        {
            get
            {
                return this.FormatQtyDayHoa(14, 3);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay14Hoa4)]
        public string QtyDay14Hoa4
        {
            get
            {
                return this.FormatQtyDayHoa(14, 4);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay14Hoa5)]
        public string QtyDay14Hoa5
        {
            get
            {
                return this.FormatQtyDayHoa(14, 5);
            }
        }
        /// <summary>
        /// Day 15 cells. The header time for each column comes from HoaHeader, not from the
        /// calendar's own columns or from _DailyHOA.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.QtyDay15Hoa0)]
        public string QtyDay15Hoa0
        {
            get
            {
                return this.FormatQtyDayHoa(15, 0);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay15Hoa1)]
        public string QtyDay15Hoa1
        {
            get
            {
                return this.FormatQtyDayHoa(15, 1);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay15Hoa2)]
        public string QtyDay15Hoa2
        {
            get
            {
                return this.FormatQtyDayHoa(15, 2);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay15Hoa3)]
        public string QtyDay15Hoa3
        {
            get
            {
                return this.FormatQtyDayHoa(15, 3);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay15Hoa4)]
        public string QtyDay15Hoa4
        {
            get
            {
                return this.FormatQtyDayHoa(15, 4);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay15Hoa5)]
        public string QtyDay15Hoa5
        {
            get
            {
                return this.FormatQtyDayHoa(15, 5);
            }
        }
        /// <summary>
        /// Day 16 cells, sixteen days after the start date.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.QtyDay16Hoa0)]
        public string QtyDay16Hoa0
        {
            get
            {
                return this.FormatQtyDayHoa(16, 0);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay16Hoa1)]
        public string QtyDay16Hoa1
        {
            get
            {
                return this.FormatQtyDayHoa(16, 1);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay16Hoa2)]
        public string QtyDay16Hoa2
        {
            get
            {
                return this.FormatQtyDayHoa(16, 2);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay16Hoa3)]
        public string QtyDay16Hoa3
        {
            get
            {
                return this.FormatQtyDayHoa(16, 3);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay16Hoa4)]
        public string QtyDay16Hoa4
        {
            get
            {
                return this.FormatQtyDayHoa(16, 4);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay16Hoa5)]
        public string QtyDay16Hoa5
        {
            get
            {
                return this.FormatQtyDayHoa(16, 5);
            }
        }
        /// <summary>
        /// Day 17 cells. AddDays on the start date rolls across month ends, so offsets this large
        /// stay valid when the grid spans two months.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.QtyDay17Hoa0)]
        public string QtyDay17Hoa0
        {
            get
            {
                return this.FormatQtyDayHoa(17, 0);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay17Hoa1)]
        public string QtyDay17Hoa1
        {
            get
            {
                return this.FormatQtyDayHoa(17, 1);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay17Hoa2)]
        public string QtyDay17Hoa2
        {
            get
            {
                return this.FormatQtyDayHoa(17, 2);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay17Hoa3)]
        public string QtyDay17Hoa3
        {
            get
            {
                return this.FormatQtyDayHoa(17, 3);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay17Hoa4)]
        public string QtyDay17Hoa4
        {
            get
            {
                return this.FormatQtyDayHoa(17, 4);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay17Hoa5)]
        public string QtyDay17Hoa5
        {
            get
            {
                return this.FormatQtyDayHoa(17, 5);
            }
        }
        /// <summary>
        /// Day 18 cells, eighteen days after the start date.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.QtyDay18Hoa0)]
        public string QtyDay18Hoa0
        {
            get
            {
                return this.FormatQtyDayHoa(18, 0);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay18Hoa1)]
        public string QtyDay18Hoa1
        {
            get
            {
                return this.FormatQtyDayHoa(18, 1);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay18Hoa2)]
        public string QtyDay18Hoa2
        {
            get
            {
                return this.FormatQtyDayHoa(18, 2);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay18Hoa3)]
        public string QtyDay18Hoa3
        {
            get
            {
                return this.FormatQtyDayHoa(18, 3);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay18Hoa4)]
        public string QtyDay18Hoa4
        {
            get
            {
                return this.FormatQtyDayHoa(18, 4);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay18Hoa5)]
        public string QtyDay18Hoa5
        {
            get
            {
                return this.FormatQtyDayHoa(18, 5);
            }
        }
        /// <summary>
        /// Day 19 cells. The quantity text is whatever the matching entry's GetQtyForTime returns
        /// for the header time.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.QtyDay19Hoa0)]
        public string QtyDay19Hoa0
        {
            get
            {
                return this.FormatQtyDayHoa(19, 0);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay19Hoa1)]
        public string QtyDay19Hoa1
        {
            get
            {
                return this.FormatQtyDayHoa(19, 1);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay19Hoa2)]
        public string QtyDay19Hoa2
        {
            get
            {
                return this.FormatQtyDayHoa(19, 2);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay19Hoa3)]
        public string QtyDay19Hoa3
        {
            get
            {
                return this.FormatQtyDayHoa(19, 3);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay19Hoa4)]
        public string QtyDay19Hoa4
        {
            get
            {
                return this.FormatQtyDayHoa(19, 4);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay19Hoa5)]
        public string QtyDay19Hoa5
        {
            get
            {
                return this.FormatQtyDayHoa(19, 5);
            }
        }
        /// <summary>
        /// Day 20 cells, twenty days after the start date.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.QtyDay20Hoa0)]
        public string QtyDay20Hoa0
        {
            get
            {
                return this.FormatQtyDayHoa(20, 0);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay20Hoa1)]
        public string QtyDay20Hoa1
        {
            get
            {
                return this.FormatQtyDayHoa(20, 1);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay20Hoa2)]
        public string QtyDay20Hoa2
        {
            get
            {
                return this.FormatQtyDayHoa(20, 2);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay20Hoa3)]
        public string QtyDay20Hoa3
        {
            get
            {
                return this.FormatQtyDayHoa(20, 3);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay20Hoa4)]
        public string QtyDay20Hoa4
        {
            get
            {
                return this.FormatQtyDayHoa(20, 4);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay20Hoa5)]
        public string QtyDay20Hoa5
        {
            get
            {
                return this.FormatQtyDayHoa(20, 5);
            }
        }
        /// <summary>
        /// Day 21 cells read the entry three weeks after the start date.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.QtyDay21Hoa0)]
        public string QtyDay21Hoa0
        {
            get
            {
                return this.FormatQtyDayHoa(21, 0);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay21Hoa1)]
        public string QtyDay21Hoa1
        {
            get
            {
                return this.FormatQtyDayHoa(21, 1);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay21Hoa2)]
        public string QtyDay21Hoa2
        {
            get
            {
                return this.FormatQtyDayHoa(21, 2);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay21Hoa3)]
        public string QtyDay21Hoa3
        {
            get
            {
                return this.FormatQtyDayHoa(21, 3);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay21Hoa4)]
        public string QtyDay21Hoa4
        {
            get
            {
                return this.FormatQtyDayHoa(21, 4);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay21Hoa5)]
        public string QtyDay21Hoa5
        {
            get
            {
                return this.FormatQtyDayHoa(21, 5);
            }
        }
        /// <summary>
        /// Day 22 cells, twenty-two days after the start date.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.QtyDay22Hoa0)]
        public string QtyDay22Hoa0
        {
            get
            {
                return this.FormatQtyDayHoa(22, 0);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay22Hoa1)]
        public string QtyDay22Hoa1
        {
            get
            {
                return this.FormatQtyDayHoa(22, 1);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay22Hoa2)]
        public string QtyDay22Hoa2
        {
            get
            {
                return this.FormatQtyDayHoa(22, 2);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay22Hoa3)]
        public string QtyDay22Hoa3
        {
            get
            {
                return this.FormatQtyDayHoa(22, 3);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay22Hoa4)]
        public string QtyDay22Hoa4
        {
            get
            {
                return this.FormatQtyDayHoa(22, 4);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay22Hoa5)]
        public string QtyDay22Hoa5
        {
            get
            {
                return this.FormatQtyDayHoa(22, 5);
            }
        }
        /// <summary>
        /// Day 23 cells. As on every day, columns 0 to 5 here match the six HoaHeader indexes.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.QtyDay23Hoa0)]
        public string QtyDay23Hoa0
        {
            get
            {
                return this.FormatQtyDayHoa(23, 0);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay23Hoa1)]
        public string QtyDay23Hoa1
        {
            get
            {
                return this.FormatQtyDayHoa(23, 1);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay23Hoa2)]
        public string QtyDay23Hoa2
        {
            get
            {
                return this.FormatQtyDayHoa(23, 2);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay23Hoa3)]
        public string QtyDay23Hoa3
        {
            get
            {
                return this.FormatQtyDayHoa(23, 3);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay23Hoa4)]
        public string QtyDay23Hoa4
        {
            get
            {
                return this.FormatQtyDayHoa(23, 4);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay23Hoa5)]
        public string QtyDay23Hoa5
        {
            get
            {
                return this.FormatQtyDayHoa(23, 5);
            }
        }
        /// <summary>
        /// Day 24 cells, twenty-four days after the start date.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.QtyDay24Hoa0)]
        public string QtyDay24Hoa0
        {
            get
            {
                return this.FormatQtyDayHoa(24, 0);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay24Hoa1)]
        public string QtyDay24Hoa1
        {
            get
            {
                return this.FormatQtyDayHoa(24, 1);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay24Hoa2)]
        public string QtyDay24Hoa2
        {
            get
            {
                return this.FormatQtyDayHoa(24, 2);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay24Hoa3)]
        public string QtyDay24Hoa3
        {
            get
            {
                return this.FormatQtyDayHoa(24, 3);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay24Hoa4)]
        public string QtyDay24Hoa4
        {
            get
            {
                return this.FormatQtyDayHoa(24, 4);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay24Hoa5)]
        public string QtyDay24Hoa5
        {
            get
            {
                return this.FormatQtyDayHoa(24, 5);
            }
        }
        /// <summary>
        /// Day 25 cells. The checks in FormatQtyDayHoa run on every read, so a later
        /// SetCalendarEntries call changes what these return.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.QtyDay25Hoa0)]
        public string QtyDay25Hoa0
        {
            get
            {
                return this.FormatQtyDayHoa(25, 0);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay25Hoa1)]
        public string QtyDay25Hoa1
        {
            get
            {
                return this.FormatQtyDayHoa(25, 1);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay25Hoa2)]
        public string QtyDay25Hoa2
        {
            get
            {
                return this.FormatQtyDayHoa(25, 2);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay25Hoa3)]
        public string QtyDay25Hoa3
        {
            get
            {
                return this.FormatQtyDayHoa(25, 3);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay25Hoa4)]
        public string QtyDay25Hoa4
        {
            get
            {
                return this.FormatQtyDayHoa(25, 4);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay25Hoa5)]
        public string QtyDay25Hoa5
        {
            get
            {
                return this.FormatQtyDayHoa(25, 5);
            }
        }
        /// <summary>
        /// Day 26 cells, twenty-six days after the start date.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.QtyDay26Hoa0)]
        public string QtyDay26Hoa0
        {
            get
            {
                return this.FormatQtyDayHoa(26, 0);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay26Hoa1)]
        public string QtyDay26Hoa1
        {
            get
            {
                return this.FormatQtyDayHoa(26, 1);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay26Hoa2)]
        public string QtyDay26Hoa2
        {
            get
            {
                return this.FormatQtyDayHoa(26, 2);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay26Hoa3)]
        public string QtyDay26Hoa3
        {
            get
            {
                return this.FormatQtyDayHoa(26, 3);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay26Hoa4)]
        public string QtyDay26Hoa4
        {
            get
            {
                return this.FormatQtyDayHoa(26, 4);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay26Hoa5)]
        public string QtyDay26Hoa5
        {
            get
            {
                return this.FormatQtyDayHoa(26, 5);
            }
        }
        /// <summary>
        /// Day 27 cells, twenty-seven days after the start date.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.QtyDay27Hoa0)]
        public string QtyDay27Hoa0
        {
            get
            {
                return this.FormatQtyDayHoa(27, 0);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay27Hoa1)]
        public string QtyDay27Hoa1
        {
            get
            {
                return this.FormatQtyDayHoa(27, 1);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay27Hoa2)]
        public string QtyDay27Hoa2
        {
            get
            {
                return this.FormatQtyDayHoa(27, 2);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay27Hoa3)]
        public string QtyDay27Hoa3
        {
            get
            {
                return this.FormatQtyDayHoa(27, 3);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay27Hoa4)]
        public string QtyDay27Hoa4
        {
            get
            {
                return this.FormatQtyDayHoa(27, 4);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay27Hoa5)]
        public string QtyDay27Hoa5
        {
            get
            {
                return this.FormatQtyDayHoa(27, 5);
            }
        }
        /// <summary>
        /// Day 28 cells read the entry four weeks after the start date.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.QtyDay28Hoa0)]
        public string QtyDay28Hoa0
        {
            get
            {
                return this.FormatQtyDayHoa(28, 0);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay28Hoa1)]
        public string QtyDay28Hoa1
        {
            get
            {
                return this.FormatQtyDayHoa(28, 1);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay28Hoa2)]
        public string QtyDay28Hoa2
        {
            get
            {
                return this.FormatQtyDayHoa(28, 2);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay28Hoa3)]
        public string QtyDay28Hoa3
        {
            get
            {
                return this.FormatQtyDayHoa(28, 3);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay28Hoa4)]
        public string QtyDay28Hoa4
        {
            get
            {
                return this.FormatQtyDayHoa(28, 4);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay28Hoa5)]
        public string QtyDay28Hoa5
        {
            get
            {
                return this.FormatQtyDayHoa(28, 5);
            }
        }
        /// <summary>
        /// Day 29 cells, twenty-nine days after the start date.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.QtyDay29Hoa0)]
        public string QtyDay29Hoa0
        {
            get
            {
                return this.FormatQtyDayHoa(29, 0);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay29Hoa1)]
        public string QtyDay29Hoa1
        {
            get
            {
                return this.FormatQtyDayHoa(29, 1);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay29Hoa2)]
        public string QtyDay29Hoa2
        {
            get
            {
                return this.FormatQtyDayHoa(29, 2);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay29Hoa3)]
        public string QtyDay29Hoa3
        {
            get
            {
                return this.FormatQtyDayHoa(29, 3);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay29Hoa4)]
        public string QtyDay29Hoa4
        {
            get
            {
                return this.FormatQtyDayHoa(29, 4);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay29Hoa5)]
        public string QtyDay29Hoa5
        {
            get
            {
                return this.FormatQtyDayHoa(29, 5);
            }
        }
        /// <summary>
        /// Day 30 cells, thirty days after the start date.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.QtyDay30Hoa0)]
        public string QtyDay30Hoa0
        {
            get
            {
                return this.FormatQtyDayHoa(30, 0);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay30Hoa1)]
        public string QtyDay30Hoa1
        {
            get
            {
                return this.FormatQtyDayHoa(30, 1);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay30Hoa2)]
        public string QtyDay30Hoa2
        {
            get
            {
                return this.FormatQtyDayHoa(30, 2);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay30Hoa3)]
        public string QtyDay30Hoa3
        {
            get
            {
                return this.FormatQtyDayHoa(30, 3);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay30Hoa4)]
        public string QtyDay30Hoa4
        {
            get
            {
                return this.FormatQtyDayHoa(30, 4);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay30Hoa5)]
        public string QtyDay30Hoa5
        {
            get
            {
                return this.FormatQtyDayHoa(30, 5);
            }
        }
        /// <summary>
        /// Day 31 cells, thirty-one days after the start date.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.QtyDay31Hoa0)]
        public string QtyDay31Hoa0
        {
            get
            {
                return this.FormatQtyDayHoa(31, 0);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay31Hoa1)]
        public string QtyDay31Hoa1
        {
            get
            {
                return this.FormatQtyDayHoa(31, 1);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay31Hoa2)]
        public string QtyDay31Hoa2
        {
            get
            {
                return this.FormatQtyDayHoa(31, 2);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay31Hoa3)]
        public string QtyDay31Hoa3
        {
            get
            {
                return this.FormatQtyDayHoa(31, 3);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay31Hoa4)]
        public string QtyDay31Hoa4
        {
            get
            {
                return this.FormatQtyDayHoa(31, 4);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay31Hoa5)]
        public string QtyDay31Hoa5
        {
            get
            {
                return this.FormatQtyDayHoa(31, 5);
            }
        }
        /// <summary>
        /// Day 32 cells. A MAR chart period other than Stock empties these, as it does every row.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.QtyDay32Hoa0)]
        public string QtyDay32Hoa0
        {
            get
            {
                return this.FormatQtyDayHoa(32, 0);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay32Hoa1)]
        public string QtyDay32Hoa1
        {
            get
            {
                return this.FormatQtyDayHoa(32, 1);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay32Hoa2)]
        public string QtyDay32Hoa2
        {
            get
            {
                return this.FormatQtyDayHoa(32, 2);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay32Hoa3)]
        public string QtyDay32Hoa3
        {
            get
            {
                return this.FormatQtyDayHoa(32, 3);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay32Hoa4)]
        public string QtyDay32Hoa4
        {
            get
            {
                return this.FormatQtyDayHoa(32, 4);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay32Hoa5)]
        public string QtyDay32Hoa5
        {
            get
            {
                return this.FormatQtyDayHoa(32, 5);
            }
        }
        /// <summary>
        /// Day 33 cells, thirty-three days after the start date.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.QtyDay33Hoa0)]
        public string QtyDay33Hoa0
        {
            get
            {
                return this.FormatQtyDayHoa(33, 0);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay33Hoa1)]
        public string QtyDay33Hoa1
        {
            get
            {
                return this.FormatQtyDayHoa(33, 1);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay33Hoa2)]
        public string QtyDay33Hoa2
        {
            get
            {
                return this.FormatQtyDayHoa(33, 2);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay33Hoa3)]
        public string QtyDay33Hoa3
        {
            get
            {
                return this.FormatQtyDayHoa(33, 3);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay33Hoa4)]
        public string QtyDay33Hoa4
        {
            get
            {
                return this.FormatQtyDayHoa(33, 4);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay33Hoa5)]
        public string QtyDay33Hoa5
        {
            get
            {
                return this.FormatQtyDayHoa(33, 5);
            }
        }
        /// <summary>
        /// Day 34 cells, thirty-four days after the start date.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.QtyDay34Hoa0)]
        public string QtyDay34Hoa0
        {
            get
            {
                return this.FormatQtyDayHoa(34, 0);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay34Hoa1)]
        public string QtyDay34Hoa1
        {
            get
            {
                return this.FormatQtyDayHoa(34, 1);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay34Hoa2)]
        public string QtyDay34Hoa2
        {
            get
            {
                return this.FormatQtyDayHoa(34, 2);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay34Hoa3)]
        public string QtyDay34Hoa3
        {
            get
            {
                return this.FormatQtyDayHoa(34, 3);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay34Hoa4)]
        public string QtyDay34Hoa4
        {
            get
            {
                return this.FormatQtyDayHoa(34, 4);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay34Hoa5)]
        public string QtyDay34Hoa5
        {
            get
            {
                return this.FormatQtyDayHoa(34, 5);
            }
        }
        /// <summary>
        /// Day 35 cells read the entry five weeks after the start date.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.QtyDay35Hoa0)]
        public string QtyDay35Hoa0
        {
            get
            {
                return this.FormatQtyDayHoa(35, 0);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay35Hoa1)]
        public string QtyDay35Hoa1
        {
            get
            {
                return this.FormatQtyDayHoa(35, 1);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay35Hoa2)]
        public string QtyDay35Hoa2
        {
            get
            {
                return this.FormatQtyDayHoa(35, 2);
            }
        }
        /// <summary>
        /// Property QtyDa35yHoa3 carries the QtyDay35Hoa3 metadata item and reads day 35, column 3.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.QtyDay35Hoa3)]
        public string QtyDa35yHoa3
        {
            get
            {
                return this.FormatQtyDayHoa(35, 3);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay35Hoa4)]
        public string QtyDay35Hoa4
        {
            get
            {
                return this.FormatQtyDayHoa(35, 4);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay35Hoa5)]
        public string QtyDay35Hoa5
        {
            get
            {
                return this.FormatQtyDayHoa(35, 5);
            }
        }
        /// <summary>
        /// Day 36 cells, thirty-six days after the start date.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.QtyDay36Hoa0)]
        public string QtyDay36Hoa0
        {
            get
            {
                return this.FormatQtyDayHoa(36, 0);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay36Hoa1)]
        public string QtyDay36Hoa1
        {
            get
            {
                return this.FormatQtyDayHoa(36, 1);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay36Hoa2)]
        public string QtyDay36Hoa2
        {
            get
            {
                return this.FormatQtyDayHoa(36, 2);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay36Hoa3)]
        public string QtyDay36Hoa3
        {
            get
            {
                return this.FormatQtyDayHoa(36, 3);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay36Hoa4)]
        public string QtyDay36Hoa4
        {
            get
            {
                return this.FormatQtyDayHoa(36, 4);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay36Hoa5)]
        public string QtyDay36Hoa5
        {
            get
            {
                return this.FormatQtyDayHoa(36, 5);
            }
        }
        /// <summary>
        /// Day 37 cells, thirty-seven days after the start date.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.QtyDay37Hoa0)]
        public string QtyDay37Hoa0
        {
            get
            {
                return this.FormatQtyDayHoa(37, 0);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay37Hoa1)]
        public string QtyDay37Hoa1
        {
            get
            {
                return this.FormatQtyDayHoa(37, 1);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay37Hoa2)]
        public string QtyDay37Hoa2
        {
            get
            {
                return this.FormatQtyDayHoa(37, 2);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay37Hoa3)]
        public string QtyDay37Hoa3
        {
            get
            {
                return this.FormatQtyDayHoa(37, 3);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay37Hoa4)]
        public string QtyDay37Hoa4
        {
            get
            {
                return this.FormatQtyDayHoa(37, 4);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay37Hoa5)]
        public string QtyDay37Hoa5
        {
            get
            {
                return this.FormatQtyDayHoa(37, 5);
            }
        }
        /// <summary>
        /// Day 38 cells, thirty-eight days after the start date.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.QtyDay38Hoa0)]
        public string QtyDay38Hoa0
        {
            get
            {
                return this.FormatQtyDayHoa(38, 0);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay38Hoa1)]
        public string QtyDay38Hoa1
        {
            get
            {
                return this.FormatQtyDayHoa(38, 1);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay38Hoa2)]
        public string QtyDay38Hoa2
        {
            get
            {
                return this.FormatQtyDayHoa(38, 2);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay38Hoa3)]
        public string QtyDay38Hoa3
        {
            get
            {
                return this.FormatQtyDayHoa(38, 3);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay38Hoa4)]
        public string QtyDay38Hoa4
        {
            get
            {
                return this.FormatQtyDayHoa(38, 4);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay38Hoa5)]
        public string QtyDay38Hoa5
        {
            get
            {
                return this.FormatQtyDayHoa(38, 5);
            }
        }
        /// <summary>
        /// Day 39 cells form the last row. Offsets 0 to 39 give the grid forty days, so entries
        /// dated more than 39 days after the start never appear.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.QtyDay39Hoa0)]
        public string QtyDay39Hoa0
        {
            get
            {
                return this.FormatQtyDayHoa(39, 0);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay39Hoa1)]
        public string QtyDay39Hoa1
        {
            get
            {
                return this.FormatQtyDayHoa(39, 1);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay39Hoa2)]
        public string QtyDay39Hoa2
        {
            get
            {
                return this.FormatQtyDayHoa(39, 2);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay39Hoa3)]
        public string QtyDay39Hoa3
        {
            get
            {
                return this.FormatQtyDayHoa(39, 3);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.QtyDay39Hoa4)]
        public string QtyDay39Hoa4
        {
            get
            {
                return this.FormatQtyDayHoa(39, 4);
            }
        }
        /// <summary>
        /// Final cell of the grid: day 39, column 5.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.QtyDay39Hoa5)]
        public string QtyDay39Hoa5
        {
            get
            {
                return this.FormatQtyDayHoa(39, 5);
            }
        }
        
        /// <summary>
        /// Flag tests on PrintingFormat. Each is true when every bit of its flag is set, so a
        /// combined format can report several of them at once.
        /// </summary>
        public bool IsDrugAppearance => (PrintingFormat & CompliancePackPrintingFormat.DrugAppearance) == CompliancePackPrintingFormat.DrugAppearance;
        public bool IsDecodedSig => (PrintingFormat & CompliancePackPrintingFormat.DecodedSig) == CompliancePackPrintingFormat.DecodedSig;
        public bool IsIndication => (PrintingFormat & CompliancePackPrintingFormat.Indication) == CompliancePackPrintingFormat.Indication;

        /// <summary>
        /// Instructions text from the calendar, or an empty string when there is no calendar.
        /// Several visibility getters depend on whether it is empty.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionHoaCompliancePackInstructions)]
        public string PrescriptionHoaCompliancePackInstructions
        {
            get { return (HoaCalendarDataContract != null) ? HoaCalendarDataContract.CompliancePackInstructions : string.Empty; }
        }

        /// <summary>
        /// Hidden when instructions exist and Visible otherwise, the opposite of
        /// PrescriptionHoaCompliancePackInstructionsVisibility.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionHoaCompliancePackInstructionsInvertedVisibility)]
        public string PrescriptionHoaCompliancePackInstructionsInvertedVisibility
        {
            get { return !string.IsNullOrEmpty(PrescriptionHoaCompliancePackInstructions) ? Hidden : Visible; }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionHoaCompliancePackInstructionsVisibility)]
        public string PrescriptionHoaCompliancePackInstructionsVisibility
        {
            get { return !string.IsNullOrEmpty(this.PrescriptionHoaCompliancePackInstructions) ? Visible : Hidden; }
        }

        /// <summary>
        /// Same test as the Visibility variant, but it answers Collapsed instead of Hidden when
        /// there are no instructions.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionHoaCompliancePackInstructionsCollapsedVisibility)]
        public string PrescriptionHoaCompliancePackInstructionsCollapsedVisibility
        {
            get { return !string.IsNullOrEmpty(this.PrescriptionHoaCompliancePackInstructions) ? Visible : Collapsed ; }
        }

        /// <summary>
        /// Caller-set switch read only by
        /// PrescriptionHoaCompliancePackInstructionsConditionalVisibility. The instructions text
        /// itself is not consulted there.
        /// </summary>
        public bool CompliancePackInstructionsConditionalVisibility { get; set; }

        /// <summary>
        /// Visible exactly when the switch is on, even when there are no instructions or no
        /// calendar.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionHoaCompliancePackInstructionsConditionalVisibility)]
        public string PrescriptionHoaCompliancePackInstructionsConditionalVisibility
        {
            get { return !this.CompliancePackInstructionsConditionalVisibility ? Hidden : Visible; }
        }
    }
}
