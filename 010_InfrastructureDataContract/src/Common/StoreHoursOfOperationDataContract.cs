namespace Infrastructure.DataContract.Common
{
    using System.Runtime.Serialization;
    using Infrastructure.DataContract.Enum;
    using Newtonsoft.Json;

    /// <summary>
    /// Represents the store(s) hour(s) of operation
    /// </summary>
    [DataContract]
    public class StoreHoursOfOperationDataContract
    {
        /// <summary>
        /// Each weekday starts as an entry tagged with its own day, so none is null after
        /// construction; the times stay null until set.
        /// </summary>
        public StoreHoursOfOperationDataContract()
        {
            // DayOfWeek is set here so each entry knows its day even when handled apart from its
            // property.
            this.Sunday = new StoreHourOfOperationDataContract { DayOfWeek = EnumDayOfWeek.Sunday };
            this.Monday = new StoreHourOfOperationDataContract { DayOfWeek = EnumDayOfWeek.Monday };
            this.Tuesday = new StoreHourOfOperationDataContract { DayOfWeek = EnumDayOfWeek.Tuesday };
            this.Wednesday = new StoreHourOfOperationDataContract { DayOfWeek = EnumDayOfWeek.Wednesday };
            this.Thursday = new StoreHourOfOperationDataContract { DayOfWeek = EnumDayOfWeek.Thursday };
            this.Friday = new StoreHourOfOperationDataContract { DayOfWeek = EnumDayOfWeek.Friday };
            this.Saturday = new StoreHourOfOperationDataContract { DayOfWeek = EnumDayOfWeek.Saturday };
        }

        /// <summary>
        /// Gets or sets the sunday store hours of operation
        /// </summary>
        [DataMember, JsonProperty("sunday", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public StoreHourOfOperationDataContract Sunday { get; set; }

        /// <summary>
        /// Gets or sets the monday store hours of operation
        /// </summary>
        [DataMember, JsonProperty("monday", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public StoreHourOfOperationDataContract Monday { get; set; }

        /// <summary>
        /// Gets or sets the tuesday store hours of operation
        /// </summary>
        [DataMember, JsonProperty("tuesday", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public StoreHourOfOperationDataContract Tuesday { get; set; }

        /// <summary>
        /// Gets or sets the wednesday store hours of operation
        /// </summary>
        [DataMember, JsonProperty("wednesday", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public StoreHourOfOperationDataContract Wednesday { get; set; }

        /// <summary>
        /// Gets or sets the thursday store hours of operation
        /// </summary>
        [DataMember, JsonProperty("thursday", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public StoreHourOfOperationDataContract Thursday { get; set; }

        /// <summary>
        /// Gets or sets the friday store hours of operation
        /// </summary>
        [DataMember, JsonProperty("friday", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public StoreHourOfOperationDataContract Friday { get; set; }

        /// <summary>
        /// Gets or sets the saturday store hours of operation
        /// </summary>
        [DataMember, JsonProperty("saturday", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public StoreHourOfOperationDataContract Saturday { get; set; }

        /// <summary>
        /// Gets or sets the exceptions store hours of operation
        /// </summary>
        [DataMember, JsonProperty("exceptions", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public StoreHourOfOperationDataContract[] Exceptions { get; set; }
    }
}
