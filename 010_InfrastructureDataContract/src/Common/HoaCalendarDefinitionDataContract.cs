namespace Infrastructure.DataContract.Common
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents the hours of administration calendar definition.
    /// </summary>
    [DataContract]
    public class HoaCalendarDefinitionDataContract
    {
        /// <summary>
        /// Gets or sets the morning hour of administration.
        /// </summary>
        [DataMember]
        public TimeSpan Morning { get; set; }

        /// <summary>
        /// Gets or sets the noon hour of administration.
        /// </summary>
        [DataMember]
        public TimeSpan Noon { get; set; }

        /// <summary>
        /// Gets or sets the dinner hour of administration.
        /// </summary>
        [DataMember]
        public TimeSpan Dinner { get; set; }

        /// <summary>
        /// Gets or sets the night hour of administration.
        /// </summary>
        [DataMember]
        public TimeSpan Night { get; set; }
    }
}
