/*
 * Base contract for records valid over a period: a required start date and an optional end date,
 * both date-only and checked by UtcDateValidator. Derived records inherit both members together
 * with their validation attributes.
 */
#region

using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.CDM;
using Infrastructure.DataContract.Validator;

#endregion

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class DateRangeBaseDataContract : CdmDataContractBase
    {
        /// <summary>
        /// The start date carries the ordering check: its StartDate attribute reports the
        /// EndDateMustBeGreaterThanStartDate message. DateRange reports StartDateInvalid, and the
        /// member is a standard-import field.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Required(ErrorMessageResourceType = typeof(DateRangeBaseDataContractRes), ErrorMessageResourceName = "StartDateRequired")]
        [StartDate(ErrorMessageResourceType = typeof (DateRangeBaseDataContractRes),
            ErrorMessageResourceName = "EndDateMustBeGreaterThanStartDate")]
        [DateRange(ErrorMessageResourceType = typeof (DateRangeBaseDataContractRes),
            ErrorMessageResourceName = "StartDateInvalid")]
        [Display(
            ResourceType = typeof(DateRangeBaseDataContractRes),
            Name = "StartDate")]
        [DataType(DataType.Date)]
        [UtcDateValidator]
        public DateTime StartDate { get; set; }

        /// <summary>
        /// EndDate is nullable and not Required. Its DateRange check uses EndDateInvalid, and the
        /// EndDate attribute adds its own rule without a resource message.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(
            ResourceType = typeof(DateRangeBaseDataContractRes),
            Name = "EndDate")]
        [DateRange(ErrorMessageResourceType = typeof (DateRangeBaseDataContractRes),
            ErrorMessageResourceName = "EndDateInvalid")]
        [DataType(DataType.Date)]
        [UtcDateValidator]
        [EndDate]
        public DateTime? EndDate { get; set; }
    }
}
