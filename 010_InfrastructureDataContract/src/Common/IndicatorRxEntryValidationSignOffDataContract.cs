namespace Infrastructure.DataContract.Common
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Runtime.Serialization;
    using Infrastructure.DataContract.Enum;
    using Infrastructure.DataContract.Resources.CDM;

    /// <summary>
    /// Represents the "Indicator Rx entry validation sign off" related information.
    /// </summary>
    [DataContract]
    public class IndicatorRxEntryValidationSignOffDataContract
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IndicatorRxEntryValidationSignOffDataContract"/> class.
        /// </summary>
        public IndicatorRxEntryValidationSignOffDataContract()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IndicatorRxEntryValidationSignOffDataContract"/> class from a database complete value.
        /// </summary>
        /// <param name="completeValue">The database complete value.</param>
        public IndicatorRxEntryValidationSignOffDataContract(string completeValue)
        {
            // Due to backward compatibility, value may be 'false/true', '2/{startdate}/false/false'
            string indicatorRxEntryValidationSignOffTypeValue;
            // Parts that are absent stay null and become the enum default, false or an empty date
            // below.
            string indicatorRxEntryValidationSignOffStartDate = null;
            string notifyAtRefillValue = null;
            string indicatorRxEntryValidationSignOffEnableForRefillValue = null;

            if (!string.IsNullOrWhiteSpace(completeValue) && completeValue.Contains("/"))
            {
                var splittedValue = completeValue.Split('/');
                // The enable-for-refill flag is read only when there are exactly four parts; five
                // or more parts leave it false.
                if (splittedValue.Length == 4)
                {
                    indicatorRxEntryValidationSignOffEnableForRefillValue = splittedValue[3];
                }

                if (splittedValue.Length >= 3)
                {
                    notifyAtRefillValue = splittedValue[2];
                }

                if (splittedValue.Length >= 2)
                {
                    indicatorRxEntryValidationSignOffStartDate = splittedValue[1];
                }

                // "2/2024-01-01/false/true" gives type "2", start date "2024-01-01", notify false
                // and refill enabled true.
                indicatorRxEntryValidationSignOffTypeValue = splittedValue[0];
            }
            else
            {
                // A value without a slash is taken whole as the type, and the start date is set
                // empty.
                indicatorRxEntryValidationSignOffTypeValue = completeValue;
                indicatorRxEntryValidationSignOffStartDate = string.Empty;
            }

            // An unparsable type leaves the enum default (value 0); numeric text parses by value
            // even when no member has it.
            _ = Enum.TryParse<MissingRxEntryValidationSignOff>(indicatorRxEntryValidationSignOffTypeValue, out var tmpIndicatorRxEntryValidationSignOffType);
            this.IndicatorRxEntryValidationSignOffType = tmpIndicatorRxEntryValidationSignOffType;
            // A start date DateTime.TryParse rejects is stored empty, which turns off the
            // obligation in ShouldBypassValidationSignOffForService.
            this.IndicatorRxEntryValidationSignOffStartDate = DateTime.TryParse(indicatorRxEntryValidationSignOffStartDate, out var _) ? indicatorRxEntryValidationSignOffStartDate : string.Empty;
            this.IndicatorRxEntryValidationSignOffNotifyAtRefill = bool.TryParse(notifyAtRefillValue, out var tmpIndicatorRxEntryValidationSignOffNotifyAtRefill) ? tmpIndicatorRxEntryValidationSignOffNotifyAtRefill : false;
            this.IndicatorRxEntryValidationSignOffEnableForRefill = bool.TryParse(indicatorRxEntryValidationSignOffEnableForRefillValue, out var tmpIndicatorRxEntryValidationSignOffEnableForRefill) ? tmpIndicatorRxEntryValidationSignOffEnableForRefill : false;
        }

        /// <summary>
        /// Gets or sets the "Indicator Rx entry validation sign off" type.
        /// </summary>
        [DataMember]
        public MissingRxEntryValidationSignOff IndicatorRxEntryValidationSignOffType { get; set; }

        /// <summary>
        /// Gets or sets the "Indicator Rx entry validation sign off" start date.
        /// </summary>
        [DataMember]
        [RegularExpression("^\\d{4}-((0[1-9])|(1[012]))-((0[1-9]|[12]\\d)|3[01])$", ErrorMessageResourceType = typeof(ConfigurationDataContractRes), ErrorMessageResourceName = "DateValueNotValid")]
        [Display(ResourceType = typeof(ConfigurationDataContractRes), Name = "StartDate")]
        public string IndicatorRxEntryValidationSignOffStartDate { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether 'Indicator Rx entry validation sign off notify at refill'.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(ConfigurationDataContractRes), Name = "IndicatorRxEntryValidationSignOffNotifyAtRefill")]
        public bool IndicatorRxEntryValidationSignOffNotifyAtRefill { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether 'Indicator Rx entry validation sign off enable for refill'.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(ConfigurationDataContractRes), Name = "IndicatorRxEntryValidationSignOffEnableForRefill")]
        public bool IndicatorRxEntryValidationSignOffEnableForRefill { get; set; }
    }
}
