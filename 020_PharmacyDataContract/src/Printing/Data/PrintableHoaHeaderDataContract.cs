using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Group;
using Pharmacy.DataContract.Printing.Enum;

namespace Pharmacy.DataContract.Printing.Data
{
    /// <summary>
    /// Print specialization for HoaHeader printing.
    /// </summary>
    public class PrintableHoaHeaderDataContract : PrintableDataContract
    {
        /// <summary>
        /// Maximum printable HOA header fields.
        /// </summary>
        private const int _maxHoaHeader = 6; 

        /// <summary>
        /// Gets or sets the HOA header text.
        /// </summary>
        /// <value>The HOA header text array.</value>
        private String[] HoaHeaderText { get; set; }

        /// <summary>
        /// Gets a value indicating whether to use international hour format.
        /// </summary>
        /// <value><c>true</c> if [has international format hour]; otherwise, <c>false</c>.</value>
        private bool _internationalFormatHour = false;

        /// <summary>
        /// HOA calendar definition.
        /// </summary>
        private readonly HoaCalendarDefinitionDataContract _hoaCalendarDefinition;

        /// <summary>
        /// HCM Definition for this current HOA header.
        /// </summary>
        private readonly GroupDataContract _group;

        /// <summary>
        /// Gets Hour Of Administration zone.
        /// </summary>
        /// <value>The hour of administration zone.</value>
        private IEnumerable<TimeSpan> HourOfAdminstrationZone { get; }

        /// <summary>
        /// Gets a value indicating whether this <see cref="PrintableHoaHeaderDataContract"/> has Hour Of Administration filling.
        /// </summary>
        /// <value><c>true</c> if this instance is hour of administration; otherwise, <c>false</c>.</value>
        private bool IsHourOfAdminstration { get; }

        /// <summary>
        /// Gets the posology morning time.
        /// </summary>
        /// <value>The posology morning time.</value>
        [PrintingMetaData(PrintingMetaDataItem.PRINT_TEMPLATE_POSOLOGY_MORNING_TEXT)]
        public String PosologyMorningText
        {
            get
            {
                // In exact mode the first (earliest) time heads the morning column; with an empty
                // zone FirstOrDefault yields TimeSpan.Zero, so midnight is printed rather than an
                // empty string.
                return IsHourOfAdminstration && HourOfAdminstrationZone != null
                    ? GetFormattedHour(DateTime.Today.Add(HourOfAdminstrationZone.FirstOrDefault()))
                    : GetLocalizedValue(PrintingTemplateTag.PosologyMorningText);
            }
        }

        /// <summary>
        /// Gets the posology noon time.
        /// </summary>
        /// <value>The posology noon time.</value>
        [PrintingMetaData(PrintingMetaDataItem.PRINT_TEMPLATE_POSOLOGY_NOON_TEXT)]
        public String PosologyNoonText
        {
            get
            {
                if (IsHourOfAdminstration && HourOfAdminstrationZone != null)
                {
                    // Columns map to zone positions by order: noon is the second earliest time,
                    // dinner the third, night the fourth. A missing position prints an empty
                    // string, unlike morning.
                    return (HourOfAdminstrationZone.Skip(1).Any())
                    ? GetFormattedHour(DateTime.Today.Add(HourOfAdminstrationZone.Skip(1).FirstOrDefault()))
                    : string.Empty;
                }
                else
                {
                    // In logic mode, or when no zone was given, the label comes from the localized
                    // template whatever the times are.
                    return GetLocalizedValue(PrintingTemplateTag.PosologyNoonText);
                }
            }
        }

        /// <summary>
        /// Gets the posology dinner time.
        /// </summary>
        /// <value>The posology dinner time.</value>
        [PrintingMetaData(PrintingMetaDataItem.PRINT_TEMPLATE_POSOLOGY_DINNER_TEXT)]
        public String PosologyDinnerText
        {
            get
            {
                if (IsHourOfAdminstration && HourOfAdminstrationZone != null)
                {
                    return (HourOfAdminstrationZone.Skip(2).Any())
                    ? GetFormattedHour(DateTime.Today.Add(HourOfAdminstrationZone.Skip(2).FirstOrDefault()))
                    : string.Empty;
                }
                else
                {
                    return GetLocalizedValue(PrintingTemplateTag.PosologyDinnerText);
                }
            }
        }

        /// <summary>
        /// Gets the posology night time.
        /// </summary>
        /// <value>The posology night time.</value>
        [PrintingMetaData(PrintingMetaDataItem.PRINT_TEMPLATE_POSOLOGY_NIGHT_TEXT)]
        public String PosologyNightText
        {
            get
            {
                if (IsHourOfAdminstration && HourOfAdminstrationZone != null)
                {
                    return (HourOfAdminstrationZone.Skip(3).Any())
                    ? GetFormattedHour(DateTime.Today.Add(HourOfAdminstrationZone.Skip(3).FirstOrDefault()))
                    : string.Empty;
                }
                else
                {
                    return GetLocalizedValue(PrintingTemplateTag.PosologyNightText);
                }
            }
        }

        /// <summary>
        /// Gets the posology morning time.
        /// </summary>
        /// <value>The posology morning time.</value>
        [PrintingMetaData(PrintingMetaDataItem.PRINT_TEMPLATE_POSOLOGY_MORNING_SHORT_TEXT)]
        public String PosologyMorningShortText
        {
            get
            {
                return IsHourOfAdminstration && HourOfAdminstrationZone != null
                    ? GetFormattedHour(DateTime.Today.Add(HourOfAdminstrationZone.FirstOrDefault()))
                    : GetLocalizedValue(PrintingTemplateTag.PosologyMorningShortTextInternal);
            }
        }

        /// <summary>
        /// Gets the posology noon time.
        /// </summary>
        /// <value>The posology noon time.</value>
        [PrintingMetaData(PrintingMetaDataItem.PRINT_TEMPLATE_POSOLOGY_NOON_SHORT_TEXT)]
        public String PosologyNoonShortText
        {
            get
            {
                if (IsHourOfAdminstration && HourOfAdminstrationZone != null)
                {
                    return (HourOfAdminstrationZone.Skip(1).Any())
                    ? GetFormattedHour(DateTime.Today.Add(HourOfAdminstrationZone.Skip(1).FirstOrDefault()))
                    : string.Empty;
                }
                else
                {
                    return GetLocalizedValue(PrintingTemplateTag.PosologyNoonShortTextInternal);
                }
            }
        }

        /// <summary>
        /// Gets the posology dinner time.
        /// </summary>
        /// <value>The posology dinner time.</value>
        [PrintingMetaData(PrintingMetaDataItem.PRINT_TEMPLATE_POSOLOGY_DINNER_SHORT_TEXT)]
        public String PosologyDinnerShortText
        {
            get
            {
                if (IsHourOfAdminstration && HourOfAdminstrationZone != null)
                {
                    return (HourOfAdminstrationZone.Skip(2).Any())
                    ? GetFormattedHour(DateTime.Today.Add(HourOfAdminstrationZone.Skip(2).FirstOrDefault()))
                    : string.Empty;
                }
                else
                {
                    return GetLocalizedValue(PrintingTemplateTag.PosologyDinnerShortTextInternal);
                }
            }
        }

        /// <summary>
        /// Gets the posology night time.
        /// </summary>
        /// <value>The posology night time.</value>
        [PrintingMetaData(PrintingMetaDataItem.PRINT_TEMPLATE_POSOLOGY_NIGHT_SHORT_TEXT)]
        public String PosologyNightShortText
        {
            get
            {
                if (IsHourOfAdminstration && HourOfAdminstrationZone != null)
                {
                    return (HourOfAdminstrationZone.Skip(3).Any())
                    ? GetFormattedHour(DateTime.Today.Add(HourOfAdminstrationZone.Skip(3).FirstOrDefault()))
                    : string.Empty;
                }
                else
                {
                    return GetLocalizedValue(PrintingTemplateTag.PosologyNightShortTextInternal);
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PrintableHoaHeaderDataContract" /> class.
        /// </summary>
        /// <param name="hoaCalendarDefinition">HOA calendar definition.</param>
        /// <param name="group">HCM group definition.</param>
        /// <param name="hourOfAdminstrationZone">The hour of administration zone.</param>
        /// <param name="isHourOfAdminstration">if set to <c>true</c> [is hour of administration].</param>
        /// <param name="internationalFormatHour">if set to <c>true</c> use international formatted time.</param>
        /// <param name="cultureInfo">Where to store the value.</param>
        /// <param name="timeZoneInfo">Where to store the value.</param>
        public PrintableHoaHeaderDataContract(HoaCalendarDefinitionDataContract hoaCalendarDefinition, GroupDataContract group, IEnumerable<TimeSpan> hourOfAdminstrationZone, bool isHourOfAdminstration, bool internationalFormatHour, CultureInfo cultureInfo, TimeZoneInfo timeZoneInfo)
            : base(cultureInfo, timeZoneInfo)
        {
            // Sorting here fixes the rule that index 0 is the earliest time, which every
            // positional getter and GetHoaHeader rely on. The ordering is deferred, so each
            // enumeration sorts the source again and sees later changes to it.
            this.HourOfAdminstrationZone = hourOfAdminstrationZone != null
            ? (hourOfAdminstrationZone.OrderBy(t => t))
            : null;
            this.IsHourOfAdminstration = isHourOfAdminstration;
            this._internationalFormatHour = internationalFormatHour;
            this._hoaCalendarDefinition = hoaCalendarDefinition;
            this._group = group;
            
            // Without a zone HoaHeaderText stays null and HoaHeader returns an empty string for
            // every index.
            if (this.HourOfAdminstrationZone != null)
            {
                this.BuildHoaHeader();
            }
        }

        /// <summary>
        /// Returns the formated hour.
        /// </summary>
        /// <param name="time">Input DateTime.</param>
        /// <returns>Formated hour.</returns>
        private String GetFormattedHour(DateTime time)
        {
            // International format is always 24-hour "HH:mm" with the current thread culture;
            // otherwise the culture's short time pattern applies, e.g. 14:30 may print as "2:30
            // PM".
            return this._internationalFormatHour ? time.ToString("HH:mm") : time.ToString("t", this.CultureInfo);
        }

        /// <summary>
        /// Generate the HOA Headers.
        /// </summary>
        private void BuildHoaHeader()
        {
            // The array always has six slots; slots not filled stay null, and HoaHeader returns
            // that null rather than an empty string.
            this.HoaHeaderText = new String[_maxHoaHeader];
            Int32 currentIndex = 0;

            // Exact.
            if (this.IsHourOfAdminstration)
            {
                foreach (TimeSpan timespan in this.HourOfAdminstrationZone)
                {
                    // Times past the sixth are dropped from the header text, though GetHoaHeader
                    // can still return them.
                    if (currentIndex >= _maxHoaHeader)
                    {
                        break;
                    }

                    this.HoaHeaderText[currentIndex] = this.GetFormattedHour(DateTime.Today.Add(timespan));
                    ++currentIndex;
                }
            }

            // Logic.
            else
            {
                // Each period yields at most one header however many times fall in it, and headers
                // are packed from slot 0 in the fixed order morning, noon, dinner, night. If only
                // noon and night match, slot 0 is noon and slot 1 is night.
                if (this.HourOfAdminstrationZone.Any(hoa => HoaTimeHelper.IsHourDuringMorning(this._hoaCalendarDefinition, this._group, hoa)))
                {
                    // Applying the HOA definition to the group definition.
                    this.HoaHeaderText[currentIndex] = this.PosologyMorningShortText;
                    ++currentIndex;
                }

                if (this.HourOfAdminstrationZone.Any(hoa => HoaTimeHelper.IsHourDuringNoon(this._hoaCalendarDefinition, this._group, hoa)))
                {
                    // Applying the HOA definition to the group definition.
                    this.HoaHeaderText[currentIndex] = this.PosologyNoonShortText;
                    ++currentIndex;
                }

                if (this.HourOfAdminstrationZone.Any(hoa => HoaTimeHelper.IsHourDuringDinner(this._hoaCalendarDefinition, this._group, hoa)))
                {
                    // Applying the HOA definition to the group definition.
                    this.HoaHeaderText[currentIndex] = this.PosologyDinnerShortText;
                    ++currentIndex;
                }

                if (this.HourOfAdminstrationZone.Any(hoa => HoaTimeHelper.IsHourDuringNight(this._hoaCalendarDefinition, this._group, hoa)))
                {
                    // Applying the HOA definition to the group definition.
                    this.HoaHeaderText[currentIndex] = this.PosologyNightShortText;
                    ++currentIndex;
                }
            }
        }

        /// <summary>
        /// Gets the HOA hour.
        /// </summary>
        /// <param name="index">Index position.</param>
        /// <returns>TimeSpan or null.</returns>
        public TimeSpan? GetHoaHeader(Int16 index)
        {
            // Count and ElementAt enumerate and re-sort the zone on each call. A negative index
            // fails the guard and makes ElementAt throw.
            if (this.HourOfAdminstrationZone == null || this.HourOfAdminstrationZone.Count() <= index)
            {
                return null;
            }
            
            return this.HourOfAdminstrationZone.ElementAt(index);
        }
        
        /// <summary>
        /// Gets the entire HOA header.
        /// </summary>
        /// <param name="index">Index position.</param>
        /// <returns>String or Empty.</returns>
        public String HoaHeader(int index)
        {
            // A negative index passes this guard and makes the array access throw.
            if (this.HoaHeaderText == null || this.HoaHeaderText.Length <= index)
            {
                return string.Empty;
            }

            return this.HoaHeaderText[index];
        }
    }
}
