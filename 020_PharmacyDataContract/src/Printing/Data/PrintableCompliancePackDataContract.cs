/*
 * Exposes compliance-pack print data as strings that the printing layer picks up through
 * PrintingMetaData attributes, mostly visibility words and formatted administration hours.
 * Serialized inputs (PrintingFormat, CondensedPosologyCount, the administration flags and times,
 * PrintCompliancePackParam and PatientPicture) feed computed read-only properties, which are
 * re-evaluated on every read. Visibility comes from two sources: a PrintingFormat flag on this
 * object, or a setting in PrintCompliancePackParam. Either one is enough to turn a feature on. The
 * four hour slots take their times from HourOfAdminstrationTimeSpan by position, and
 * CondensedPosologyCount makes some slots repeat an earlier slot.
 */
using Infrastructure.DataContract.Enum;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.Printing;
using System.Security;

namespace Pharmacy.DataContract.Printing.Data
{
    [DataContract]
    public class PrintableCompliancePackDataContract : PrintableDataContract
    {
        /// <summary>
        /// Item rows of the pack; this class does not read them itself.
        /// </summary>
        [DataMember]
        public PrintableCompliancePackItemDataContract[] CompliancePackItems { get; set; }

        /// <summary>
        /// Culture and time zone go to the base class, whose CultureInfo formats the administration
        /// hours below.
        /// </summary>
        public PrintableCompliancePackDataContract(CultureInfo cultureInfo, TimeZoneInfo timeZone) : base(cultureInfo, timeZone)
        { }

        [DataMember]
        [PrintingMetaData(PrintingMetaDataItem.CompliancePackNumber)]
        public string CompliancePackNumber { get; set; }

        [DataMember]
        public PrintableImageDataContract PatientPicture { get; set; }

        [DataMember]
        public CompliancePackPrintingFormat PrintingFormat { get; set; }

        /// <summary>
        /// Controls which hour slots copy an earlier slot: 1 makes slots 2, 3 and 4 repeat slot 1;
        /// 2 makes slot 3 repeat slot 1 and slot 4 repeat slot 2; any positive value makes slot 3
        /// repeat slot 1; 0 gives each slot its own time.
        /// </summary>
        [DataMember]
        public int CondensedPosologyCount { get; set; }

        [DataMember]
        public bool IsGroupPatientLocationAbbreviation { get; set; }

        /// <summary>
        /// Precedence reads as (flag || DisplayGroupInfo == true) ? Visible : Collapsed, so a null
        /// PrintCompliancePackParam only leaves the local flag.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.IsGroupPatientLocationAbbreviationEnabled)]
        public string IsGroupPatientLocationAbbreviationEnabled => IsGroupPatientLocationAbbreviation || PrintCompliancePackParam?.DisplayGroupInfo == true ? Visible : Collapsed;

        [DataMember]
        public bool IsHourOfAdminstration { get; set; }

        /// <summary>
        /// Ordered times of day; slot n uses element n-1, and each Count/Skip call enumerates the
        /// sequence again.
        /// </summary>
        [DataMember]
        public IEnumerable<TimeSpan> HourOfAdminstrationTimeSpan { get; set; }

        [PrintingMetaData(PrintingMetaDataItem.IsHourOfAdminstrationEnabled)]
        public string IsHourOfAdminstrationEnabled => IsHourOfAdminstration ? Visible : Collapsed;

        [PrintingMetaData(PrintingMetaDataItem.IsHourOfAdminstrationEnabledNegated)]
        public string IsHourOfAdminstrationEnabledNegated => IsHourOfAdminstration ? Collapsed : Visible;

        [PrintingMetaData(PrintingMetaDataItem.HourOfAdminstration1)]
        public string HourOfAdminstration1
        {
            get
            {
                // Null unless administration hours are enabled and a time list exists.
                if (!IsHourOfAdminstration || HourOfAdminstrationTimeSpan == null)
                    return null;
                // Adds the time to today's date and formats it with the culture's short-time
                // pattern "t", for example 08:00 under en-US gives "8:00 AM". An empty list gives
                // TimeSpan.Zero and so midnight. The text is XML-escaped for the template.
                return SecurityElement.Escape((DateTime.Today.Add(HourOfAdminstrationTimeSpan.FirstOrDefault())).ToString(@"t", CultureInfo));
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.HourOfAdminstration2)]
        public string HourOfAdminstration2
        {
            get
            {
                // With a count of 1, this slot shows the same text as slot 1.
                if (CondensedPosologyCount == 1) return HourOfAdminstration1;
                if (!IsHourOfAdminstration || HourOfAdminstrationTimeSpan == null)
                    return null;
                // Needs at least two times, otherwise null, and SecurityElement.Escape returns
                // null for a null input.
                return SecurityElement.Escape(HourOfAdminstrationTimeSpan.Count() <= 1 ? null : (DateTime.Today.Add(HourOfAdminstrationTimeSpan.Skip(1).FirstOrDefault())).ToString(@"t", CultureInfo));
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.HourOfAdminstration3)]
        public string HourOfAdminstration3
        {
            get
            {
                // Any positive count, not just 1, sends this slot back to slot 1, so with a count
                // of 3 slot 3 still shows the first time.
                if (CondensedPosologyCount > 0) return HourOfAdminstration1;
                if (!IsHourOfAdminstration || HourOfAdminstrationTimeSpan == null)
                    return null;
                return SecurityElement.Escape(HourOfAdminstrationTimeSpan.Count() <= 2 ? null : (DateTime.Today.Add(HourOfAdminstrationTimeSpan.Skip(2).FirstOrDefault())).ToString(@"t", CultureInfo));
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.HourOfAdminstration4)]
        public string HourOfAdminstration4
        {
            get
            {
                // Count 1 maps to slot 1 and count 2 to slot 2; any other count falls through to
                // the fourth time.
                if (CondensedPosologyCount == 1) return HourOfAdminstration1;
                else if (CondensedPosologyCount == 2) return HourOfAdminstration2;
                
                if (!IsHourOfAdminstration || HourOfAdminstrationTimeSpan == null)
                    return null;
                // With only three or fewer times the slot is null.
                return SecurityElement.Escape(HourOfAdminstrationTimeSpan.Count() <= 3 ? null : (DateTime.Today.Add(HourOfAdminstrationTimeSpan.Skip(3).FirstOrDefault())).ToString(@"t", CultureInfo));
            }
        }

        /// <summary>
        /// Same slot rules as the string properties, but as raw TimeSpan values without culture
        /// formatting.
        /// </summary>
        public TimeSpan? HourOfAdminstration1TimeSpan
        {
            get
            {
                if (!IsHourOfAdminstration || HourOfAdminstrationTimeSpan == null)
                    return null;
                // An empty list yields TimeSpan.Zero here, not null.
                return HourOfAdminstrationTimeSpan.FirstOrDefault();
            }
        }

        /// <summary>
        /// Each TimeSpan slot mirrors the CondensedPosologyCount redirects of its string
        /// counterpart, so the two stay in step.
        /// </summary>
        public TimeSpan? HourOfAdminstration2TimeSpan
        {
            get
            {
                if (CondensedPosologyCount == 1) return HourOfAdminstration1TimeSpan;
                if (!IsHourOfAdminstration || HourOfAdminstrationTimeSpan == null)
                    return null;
                return HourOfAdminstrationTimeSpan.Count() <= 1 ? null : (TimeSpan?)HourOfAdminstrationTimeSpan.Skip(1).FirstOrDefault();
            }
        }

        public TimeSpan? HourOfAdminstration3TimeSpan
        {
            get
            {
                if (CondensedPosologyCount > 0) return HourOfAdminstration1TimeSpan;
                if (!IsHourOfAdminstration || HourOfAdminstrationTimeSpan == null)
                    return null;
                return HourOfAdminstrationTimeSpan.Count() <= 2 ? null : (TimeSpan?)HourOfAdminstrationTimeSpan.Skip(2).FirstOrDefault();
            }
        }

        public TimeSpan? HourOfAdminstration4TimeSpan
        {
            get
            {
                if (CondensedPosologyCount == 1) return HourOfAdminstration1TimeSpan;
                else if (CondensedPosologyCount == 2) return HourOfAdminstration2TimeSpan;

                if (!IsHourOfAdminstration || HourOfAdminstrationTimeSpan == null)
                    return null;
                return HourOfAdminstrationTimeSpan.Count() <= 3 ? null : (TimeSpan?)HourOfAdminstrationTimeSpan.Skip(3).FirstOrDefault();
            }
        }

        /// <summary>
        /// Pictograms show when the Pictograms flag is set, or when the parameter asks for
        /// pictogram drawing and IncludePrn is false.
        /// </summary>
        private bool IsDisplayPictogram => (PrintingFormat & CompliancePackPrintingFormat.Pictograms) == CompliancePackPrintingFormat.Pictograms ||
                                           (PrintCompliancePackParam?.Drawing == CompliancePackDrawing.Pictogram && !PrintCompliancePackParam.IncludePrn);

        [PrintingMetaData(PrintingMetaDataItem.IsPictogramEnabled)]
        public string IsPictogramEnabled => IsDisplayPictogram ? Visible : Collapsed;

        [PrintingMetaData(PrintingMetaDataItem.IsPictogramEnabledNegated)]
        public string IsPictogramEnabledNegated => IsDisplayPictogram ? Collapsed : Visible;

        /// <summary>
        /// Unlike pictograms, the parameter path for the patient picture has no IncludePrn
        /// condition.
        /// </summary>
        private bool IsPatientPictureEnabled => (PrintingFormat & CompliancePackPrintingFormat.PatientPicture) == CompliancePackPrintingFormat.PatientPicture ||
                                                PrintCompliancePackParam?.Drawing == CompliancePackDrawing.PatientPicture;

        [PrintingMetaData(PrintingMetaDataItem.IsPictureEnabled)]
        public string IsPictureEnabled => IsPatientPictureEnabled ? Visible : Collapsed;

        /// <summary>
        /// Not the plain negation of IsPictureEnabled: it collapses when either the picture or the
        /// pictogram is shown, so it is Visible only when neither is.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.IsPictureEnabledNegated)]
        public string IsPictureEnabledNegated => IsPatientPictureEnabled || IsDisplayPictogram ? Collapsed : Visible;

        /// <summary>
        /// Without a picture both dimensions read "0"; sizes use the invariant culture so the
        /// template always gets the same number format.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PatientPictureHeight)]
        public string PatientPictureHeight => PatientPicture == null ? "0" : PatientPicture.Height.ToString(CultureInfo.InvariantCulture);

        [PrintingMetaData(PrintingMetaDataItem.PatientPictureWidth)]
        public string PatientPictureWidth => PatientPicture == null ? "0" : PatientPicture.Width.ToString(CultureInfo.InvariantCulture);

        [PrintingMetaData(PrintingMetaDataItem.Base64PatientPicture)]
        public string Base64PatientPicture => PatientPicture?.Base64Image;

        /// <summary>
        /// Uses Hidden rather than Collapsed when dates are off or the parameter is null.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.CompliancePackCalendarDayColumnVisibility)]
        public string CompliancePackCalendarDayColumnVisibility => PrintCompliancePackParam?.DisplayDate == true ? Visible : Hidden;
        
        /// <summary>
        /// Foreground and background swap together under HighContrast, and a missing parameter
        /// gives black on white.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.HighContrastForeground)]
        public string HighContrastForeground => PrintCompliancePackParam?.HighContrast == true ? "White" : "Black";

        [PrintingMetaData(PrintingMetaDataItem.HighContrastBackground)]
        public string HighContrastBackground => PrintCompliancePackParam?.HighContrast == true ? "Black" : "White";

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackBirthdateVisibility)]
        public string CompliancePackBirthdateVisibility => PrintCompliancePackParam?.DisplayPatientBirthdate == true ? Visible : Collapsed;

        /// <summary>
        /// May be null; every property that reads it uses ?. and compares to true, so null counts
        /// as off.
        /// </summary>
        [DataMember]
        public PrintCompliancePackParamDataContract PrintCompliancePackParam { get; set; }
    }
}
