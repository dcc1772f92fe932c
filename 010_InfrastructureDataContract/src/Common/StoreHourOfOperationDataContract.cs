namespace Infrastructure.DataContract.Common
{
    using System;
    using System.Globalization;
    using System.Runtime.Serialization;
    using Infrastructure.DataContract.Enum;
    using Newtonsoft.Json;

    /// <summary>
    /// Represents the store hour of operation for a specific date or a day
    /// </summary>
    [DataContract]
    public class StoreHourOfOperationDataContract
    {
        /// <summary>
        /// Gets or sets the day of week for the store hour of operation
        /// </summary>
        [DataMember, JsonProperty("dayOfWeek", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public EnumDayOfWeek DayOfWeek { get; set; }

        /// <summary>
        /// Gets or sets the date for the store hour of operation, with format yyyy-MM-dd
        /// </summary>
        [DataMember, JsonProperty("date", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Date { get; set; }

        /// <summary>
        /// Gets the date convert with the given date format
        /// </summary>
        [JsonIgnore]
        public DateTime? DateConverted
        {
            get
            {
                // Only the exact yyyy-MM-dd form in invariant culture converts; null, blank or
                // other forms give null instead of throwing.
                return DateTime.TryParseExact(this.Date, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime convertedDate) ? (DateTime?)convertedDate : null;
            }
        }

        /// <summary>
        /// Gets or sets the operation hours type
        /// </summary>
        [DataMember, JsonProperty("operatingHoursType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public OperatingHoursType OperatingHoursType { get; set; }

        /// <summary>
        /// Gets or sets the opening time for the associated day of week
        /// </summary>
        [DataMember, JsonProperty("openingTime", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string OpeningTime { get; set; }

        /// <summary>
        /// Gets or sets the closinge time for the associated day of week
        /// </summary>
        [DataMember, JsonProperty("closingTime", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ClosingTime { get; set; }
    }
}
