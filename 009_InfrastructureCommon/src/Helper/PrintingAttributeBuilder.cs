/*
 * Specializes the attribute builder for PrintingMetaData so that DateTime values are converted
 * into a given time zone before they are formatted.
 */
using System;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Data;

namespace Infrastructure.Common.Helper
{
    public class PrintingAttributeBuilder : AttributeBuilder<MetaDataItem, PrintingMetaData>
    {
        private readonly TimeZoneInfo _timeZoneInfo;

        /// <summary>
        ///  Constructor
        /// </summary>
        public PrintingAttributeBuilder(TimeZoneInfo timeZoneInfo)
        {
            if (timeZoneInfo == null)
                throw new ArgumentNullException("timeZoneInfo");

            _timeZoneInfo = timeZoneInfo;
        }

        protected override void AdaptMetadataValue(ref object propertyValue)
        {
            if (propertyValue == null)
                return;

            // Only DateTime values change; the boxed value is replaced, so the later formatting
            // sees the converted time.
            if (propertyValue is DateTime)
            {
                propertyValue = GetUserLocalTimestamp((DateTime)propertyValue);
            }
        }

        public DateTime GetUserLocalTimestamp(DateTime timestamp)
        {
            // Local values are returned unchanged, because ConvertTimeFromUtc would throw on them;
            // Utc and Unspecified values are treated as UTC, so 12:00 becomes 07:00 in a UTC-5
            // zone.
            if (timestamp.Kind == DateTimeKind.Local)
                return timestamp;

            return TimeZoneInfo.ConvertTimeFromUtc(timestamp, _timeZoneInfo);
        }
    }
}
