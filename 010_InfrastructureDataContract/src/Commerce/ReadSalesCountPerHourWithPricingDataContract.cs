/*
 * Request for hourly sales counts over a date range, with both dates checked by UtcDateValidator.
 */
using Infrastructure.DataContract.Validator;
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public class ReadSalesCountPerHourWithPricingDataContract
    {
        [DataMember]
        [UtcDateValidator]
        public DateTime StartDateTime { get; set; }

        [DataMember]
        [UtcDateValidator]
        public DateTime EndDateTime { get; set; }

        /// <summary>
        /// One string, not a list. Its format is not parsed in this class.
        /// </summary>
        [DataMember]
        public string PriceCodes { get; set; }
    }
}
