/*
 * Parameter contract shared by the prescription-list reports. GetParametersReports sends the start
 * and end dates as invariant yyyy-MM-dd text plus two criteria lines. Line one combines the period
 * with the localized sort order. Line two joins the virtual FilterList, which subclasses extend
 * with their own selections. Data-annotation attributes on the dates declare the validation, and
 * CopyTo copies these fields before chaining to the base CopyTo for the shared ones.
 */
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Resources.Ssrs;
using Infrastructure.DataContract.Validator;
using Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Ssrs
{
    [DataContract]
    public class BasePrescriptionListReportParametersDataContract : SsrsReportParametersDataContract
    {
        /// <summary>
        /// These constants are the names placed in ParameterValue.Name for each value sent to the
        /// report server.
        /// </summary>
        const string StartDateParameterName = "StartDate";
        const string EndDateParameterName = "EndDate";
        const string CriteriaLine1ParameterName = "CriteriaLine1";
        const string CriteriaLine2ParameterName = "CriteriaLine2";

        /// <summary>
        /// Gets parameters of report
        /// </summary>
        /// <returns>
        /// Parameters of report
        /// </returns>
        public override ParameterValue[] GetParametersReports()
        {
            // Invariant formatting keeps the dates as digits such as yyyy-03-05 whatever the
            // thread culture. Line two is capped by Take, so a 350-character filter text is sent
            // as its first 300 characters followed by "...".
            return new[] {
                new ParameterValue { Name = StartDateParameterName, Value = StartDate.ToString(SsrsDateFormat, CultureInfo.InvariantCulture) },
                new ParameterValue { Name = EndDateParameterName, Value = EndDate.ToString(SsrsDateFormat, CultureInfo.InvariantCulture) },
                new ParameterValue { Name = CriteriaLine1ParameterName, Value = CriteriaLine1 },
                new ParameterValue { Name = CriteriaLine2ParameterName, Value = Take(CriteriaLine2, 300) }
            };
        }

        /// <summary>
        /// Validation is declarative: custom attributes check UTC kind, range, order against
        /// EndDate and future dates. The StartDate check is configured with MaxDayRange 731, and
        /// every error message comes from GlobalSsrsReportParametersDataContractRes.
        /// </summary>
        [DataMember]
        [Required(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "StartDateRequired")]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "StartDate")]
        [DataType(DataType.Date)]
        [UtcDateValidator]
        [DateRange(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "InvalidStartDate")]
        [StartDate(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "StartDateGreaterThanEndDate", MaxDayRange = 731)]
        [DateBeforeToday(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "InvalidFutureDate")]
        public DateTime StartDate { get; set; }

        /// <summary>
        /// Mirrors StartDate's checks, with an EndDate attribute in place of the range-limited
        /// StartDate one.
        /// </summary>
        [DataMember]
        [Required(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "EndDateRequired")]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "EndDate")]
        [DataType(DataType.Date)]
        [UtcDateValidator]
        [DateRange(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "InvalidEndDate")]
        [EndDate]
        [DateBeforeToday(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "InvalidFutureDate")]
        public DateTime EndDate { get; set; }

        /// <summary>
        /// May be null or empty; in either case FilterList adds no prescription-type text.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "PrescriptionType")]
        public Enum.PrescriptionType[] PrescriptionTypes { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "OrderBy")]
        public Enum.PatientListBasedOnDispenseOrderBy OrderBy { get; set; }

        /// <summary>
        /// Joins the lines with Environment.NewLine rather than CriteriaSeparator. Unlike the
        /// report parameter, line two is not truncated here.
        /// </summary>
        public override string Criteria
        {
            get
            {
                return CriteriaLine1 + System.Environment.NewLine + CriteriaLine2;
            }
        }

        string CriteriaLine1
        {
            get
            {
                // Produces the period text from BuildPeriodFromToFilter, then "; ", then the order
                // label, e.g. "<period>; <OrderBy label>: <sort value>".
                return $"{SsrsReportParametersDataContractExtensions.BuildPeriodFromToFilter(StartDate, EndDate)}; {OrderedByLabel}";
            }
        }

        string CriteriaLine2
        {
            get
            {
                // Reads the virtual FilterList, so subclass filters appear here too; an empty list
                // gives an empty line.
                var filterList = this.FilterList;
                return string.Join("; ", filterList);
            }
        }

        /// <summary>
        /// Filters of the prescription list
        /// </summary>
        public virtual List<string> FilterList
        {
            get
            {
                // A new list is built on each read, which lets overrides append to base.FilterList
                // without altering later reads.
                List<string> filterList = new List<string>();
                if (PrescriptionTypes != null && PrescriptionTypes.Any())
                {
                    filterList.Add(SsrsReportParametersDataContractExtensions.BuildPrescriptionTypesFilter(PrescriptionTypes));
                }
                return filterList;
            }
        }

        public string OrderedByLabel
        {
            get
            {
                // Formats the localized OrderBy resource label, a colon, and the localized text of
                // the selected enum value.
                return string.Format("{0}: {1}", GlobalSsrsReportParametersDataContractRes.OrderBy, EnumHelper<Enum.PatientListBasedOnDispenseOrderBy>.GetLocalizedText(OrderBy, null));
            }
        }

        /// <summary>
        /// Hides rather than overrides. PrescriptionTypes is copied by reference, so source and
        /// destination share one array. The base call then copies culture, report type, ids and
        /// comment.
        /// </summary>
        public void CopyTo(BasePrescriptionListReportParametersDataContract destination)
        {
            destination.StartDate = StartDate;
            destination.EndDate = EndDate;
            destination.PrescriptionTypes = PrescriptionTypes;
            destination.OrderBy = OrderBy;
            base.CopyTo(destination);
        }
    }

}
