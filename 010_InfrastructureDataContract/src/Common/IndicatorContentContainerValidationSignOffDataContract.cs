namespace Infrastructure.DataContract.Common
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Runtime.Serialization;
    using Infrastructure.DataContract.Enum;
    using Infrastructure.DataContract.Resources.CDM;

    /// <summary>
    /// Represents the "Indicator content container validation sign off" related information.
    /// </summary>
    [DataContract]
    public class IndicatorContentContainerValidationSignOffDataContract
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IndicatorContentContainerValidationSignOffDataContract"/> class.
        /// </summary>
        public IndicatorContentContainerValidationSignOffDataContract()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IndicatorContentContainerValidationSignOffDataContract"/> class from a database complete value.
        /// </summary>
        /// <param name="completeValue">The database complete value.</param>
        public IndicatorContentContainerValidationSignOffDataContract(string completeValue)
        {
            // Due to backward compatibility, value may be 'true', 'false', 'true/{startdate}', 'false/{startdate}', 'true/{startdate}/{IndicatorContentContainerValidationSignOffType}' or 'false/{startdate}/{IndicatorContentContainerValidationSignOffType}'
            string indicatorContentContainerValidationSignOff;
            // These stay null when the value has no slash part for them; the TryParse calls below
            // turn null into false, the enum default, or an empty date.
            string indicatorContentContainerValidationSignOffStartDate = null;
            string indicatorContentContainerValidationSignOffTypeValue = null;

            if (!string.IsNullOrWhiteSpace(completeValue) && completeValue.Contains("/"))
            {
                var splittedValue = completeValue.Split('/');
                // Checked before the shorter length so older values with fewer parts still fill
                // what they have; parts beyond the third are ignored.
                if (splittedValue.Length >= 3)
                {
                    indicatorContentContainerValidationSignOffTypeValue = splittedValue[2];
                }

                if (splittedValue.Length >= 2)
                {
                    indicatorContentContainerValidationSignOffStartDate = splittedValue[1];
                }

                // "true/2024-01-01/1" gives sign-off "true", start date "2024-01-01" and type "1".
                indicatorContentContainerValidationSignOff = splittedValue[0];
            }
            else
            {
                indicatorContentContainerValidationSignOff = completeValue;
                // A plain 'true' or 'false' carries no date, so the start date is empty and the
                // obligation is treated as not started.
                indicatorContentContainerValidationSignOffStartDate = string.Empty;
            }

            // Anything bool.TryParse rejects, null included, reads as false.
            this.IndicatorContentContainerValidationSignOff = bool.TryParse(indicatorContentContainerValidationSignOff, out var tmpIndicatorContentContainerValidationSignOff) ? tmpIndicatorContentContainerValidationSignOff : false;
            // A missing or unparsable type leaves the enum default (value 0); numeric text such as
            // "1" parses by value even when no member has it.
            _ = Enum.TryParse<MissingContentContainerValidationSignOff>(indicatorContentContainerValidationSignOffTypeValue, out var tmpIndicatorContentContainerValidationSignOffType);
            this.IndicatorContentContainerValidationSignOffType = tmpIndicatorContentContainerValidationSignOffType;
            // A date DateTime.TryParse rejects is dropped to empty, which
            // ShouldBypassValidationSignOffForService treats as no obligation.
            this.IndicatorContentContainerValidationSignOffStartDate = DateTime.TryParse(indicatorContentContainerValidationSignOffStartDate, out var _) ? indicatorContentContainerValidationSignOffStartDate : string.Empty;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the "Indicator content container validation sign off" is enabled.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(ConfigurationDataContractRes), Name = "Value")]
        public bool IndicatorContentContainerValidationSignOff { get; set; }

        /// <summary>
        /// Gets or sets the "Indicator content container validation sign off" start date.
        /// </summary>
        [DataMember]
        [RegularExpression("^\\d{4}-((0[1-9])|(1[012]))-((0[1-9]|[12]\\d)|3[01])$", ErrorMessageResourceType = typeof(ConfigurationDataContractRes), ErrorMessageResourceName = "DateValueNotValid")]
        [Display(ResourceType = typeof(ConfigurationDataContractRes), Name = "StartDate")]
        public string IndicatorContentContainerValidationSignOffStartDate { get; set; }

        /// <summary>
        /// Gets or sets the "Indicator content container validation sign off" type.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(ConfigurationDataContractRes), Name = "IndicatorContentContainerValidationSignOffType")]
        public MissingContentContainerValidationSignOff IndicatorContentContainerValidationSignOffType { get; set; }
    }
}
