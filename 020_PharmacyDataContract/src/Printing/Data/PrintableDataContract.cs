/*
 * Base class for printable data objects. It holds the culture and time zone used to render values
 * as text. Derived classes get helpers that look up localized enum names in the PrintingTemplate
 * resources, format dates, decimals and time spans, and supply visibility and newline strings. The
 * constructor fixes culture and time zone before it creates the attribute builder.
 * GetMetaDataItems then hands the instance itself to that builder, with whatever culture and time
 * zone are set at that call.
 */
using Infrastructure.Common.Helper;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Data;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Printing.Enum;
using Pharmacy.DataContract.Ressource.Printing;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;

namespace Pharmacy.DataContract.Printing.Data
{
    public abstract class PrintableDataContract : ISubstitutionObject
    {
        /// <summary>
        /// Visibility values returned as text by derived properties, such as a field that collapses
        /// when empty.
        /// </summary>
        protected const string Visible = "Visible";
        protected const string Collapsed = "Collapsed";
        protected const string Hidden = "Hidden";
        /// <summary>
        /// XML character reference for a line feed, used to put line breaks into printed text.
        /// </summary>
        protected const string NewLine = "&#x0a;";
        /// <summary>
        /// Shared by all instances, while each lookup uses the calling instance's CultureInfo.
        /// </summary>
        private static readonly ResourceManager ResourceManager =
            new ResourceManager(typeof(PrintingTemplate).FullName,
                                typeof(PrintingTemplate).Assembly);

        private readonly PrintingAttributeBuilder _printingBuilder;

        public CultureInfo CultureInfo { get; private set; }
        public TimeZoneInfo TimeZoneInfo { get; private set; }

        /// <summary>
        /// Derived classes override this to identify their kind; the base reports Undefined.
        /// </summary>
        public virtual SubstitutionObjectType Type => SubstitutionObjectType.Undefined;

        protected PrintableDataContract(CultureInfo cultureInfo, TimeZoneInfo timeZone)
        {
            // Calls the private setter instead of the virtual one, so an override cannot run
            // before the derived constructor has run.
            InternalSetCultureInfo(cultureInfo);
            SetTimeZoneInfo(timeZone);

            _printingBuilder = new PrintingAttributeBuilder(timeZone);
        }

        public virtual void SetCultureInfo(CultureInfo cultureInfo)
        {
            InternalSetCultureInfo(cultureInfo);
        }

        private void InternalSetCultureInfo(CultureInfo cultureInfo)
        {
            // Null falls back to the current UI culture, so CultureInfo is never null after
            // construction.
            CultureInfo = cultureInfo ?? CultureInfo.CurrentUICulture;
        }

        public void SetTimeZoneInfo(TimeZoneInfo timeZone)
        {
            // Null falls back to the local time zone.
            TimeZoneInfo = timeZone ?? TimeZoneInfo.Local;
        }

        protected string GetLocalizedValue<T>(T enumValue, String prefix = "") where T : struct
        {
            // The key is prefix plus the enum member name, so prefix "Status" with member Active
            // looks up "StatusActive"; a key missing from the resources yields null.
            return ResourceManager.GetString(prefix + System.Enum.GetName(typeof(T), enumValue), CultureInfo);
        }

        protected string GetLocalizedValue(string name)
        {
            return ResourceManager.GetString(name, CultureInfo);
        }

        protected string ToShortDateString(DateTime dateTime, bool convertFromUtc = true)
        {
            // MinValue is treated as no date and printed as empty.
            if (dateTime == DateTime.MinValue)
            {
                return string.Empty;
            }

            // Only Utc values are converted; Local and Unspecified values print as given.
            if (convertFromUtc && dateTime.Kind == DateTimeKind.Utc)
            {
                dateTime = TimeZoneInfo.ConvertTimeFromUtc(dateTime, TimeZoneInfo);
            }

            return dateTime.ToString(CultureInfo.DateTimeFormat.ShortDatePattern, CultureInfo);
        }

        protected string ToShortDateString(DateTime? dateTime, bool convertFromUtc = true)
        {
            if (!dateTime.HasValue)
            {
                return string.Empty;
            }

            return ToShortDateString(dateTime.Value, convertFromUtc);
        }

        protected string ToLongDateString(DateTime dateTime, bool convertFromUtc = true)
        {
            if (dateTime == DateTime.MinValue)
            {
                return string.Empty;
            }

            if (convertFromUtc && dateTime.Kind == DateTimeKind.Utc)
            {
                dateTime = TimeZoneInfo.ConvertTimeFromUtc(dateTime, TimeZoneInfo);
            }

            return dateTime.ToString(CultureInfo.DateTimeFormat.LongDatePattern, CultureInfo);
        }

        protected string ToDateTimeString(DateTime dateTime, bool convertFromUtc = true)
        {
            if (convertFromUtc && dateTime.Kind == DateTimeKind.Utc)
            {
                dateTime = TimeZoneInfo.ConvertTimeFromUtc(dateTime, TimeZoneInfo);
            }

            // Short date and short time in the culture's patterns, joined by one space; MinValue
            // is not blanked here.
            return dateTime.ToString(CultureInfo.DateTimeFormat.ShortDatePattern, CultureInfo) + " " +
                   dateTime.ToString(CultureInfo.DateTimeFormat.ShortTimePattern, CultureInfo);
        }

        protected string Format(decimal? item)
        {
            // Keeps up to two decimals and drops trailing zeros, so 12.345 gives "12.35" and 3.0
            // gives "3"; null stays null.
            return item != null ? item.Value.ToString("0.##") : null;
        }

        protected string GetFormattedTimeSpan(TimeSpan ts)
        {
            // fr-CA gets a 24-hour, two-digit hours:minutes form, so 13 h 05 prints "13:05"; the
            // Days part is ignored.
            if (CultureInfo.Name == "fr-CA")
            {
                return String.Format("{0:D2}:{1:D2}", ts.Hours, ts.Minutes);
            }
            else
            {
                // Adding the span to the default DateTime lets the culture's 12-hour pattern
                // apply, so 13 h 05 prints "1:05 PM" under en-US; a negative span throws because
                // it would fall before DateTime.MinValue.
                DateTime dt = new DateTime();
                dt = dt.Add(ts);
                return dt.ToString("h:mm tt", CultureInfo);
            }
        }

        public List<MetaDataItem> GetMetaDataItems()
        {
            // Passes this instance to the builder created in the constructor.
            return _printingBuilder.RetrieveMetaData(true, this);
        }
    }
}
