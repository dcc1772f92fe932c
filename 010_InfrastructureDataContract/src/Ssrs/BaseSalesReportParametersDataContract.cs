/*
 * Carries the filter choices for a sales report and turns them into SSRS parameter values and a
 * readable criteria text. GetParametersReports sends four values: the local start and end dates,
 * formatted with the invariant culture, and two criteria text lines. The other selections reach
 * the report only as text in the second line. FilterList rebuilds that text on every read from the
 * flags, the name strings and the days-supply pair, and CriteriaLine2 joins it with "; ". CopyTo,
 * which the copy constructor also uses, copies every property declared here and then calls the
 * base copy.
 */
using System;
using System.Runtime.Serialization;
using Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.Resources;
using Infrastructure.DataContract.Validator;
using System.Globalization;

namespace Infrastructure.DataContract.Ssrs
{
    [DataContract]
    public class BaseSalesReportParametersDataContract : SsrsReportParametersDataContract
    {

        /// <summary>
        /// These are the Name values on the ParameterValue entries, and they have to match the
        /// parameter names defined in the report.
        /// </summary>
        private const string StartDateParameterName = "StartDate";
        private const string EndDateParameterName = "EndDate";
        private const string CriteriaLine1ParameterName = "CriteriaLine1";
        private const string CriteriaLine2ParameterName = "CriteriaLine2";

        /// <summary>
        /// Leaves every property at its default: dates at DateTime.MinValue, flags false, and
        /// strings and arrays null.
        /// </summary>
        public BaseSalesReportParametersDataContract()
        {
        }

        /// <summary>
        /// Fills the new instance through the source's CopyTo, so the Guid arrays end up shared
        /// with the source rather than cloned. A null argument throws NullReferenceException.
        /// </summary>
        public BaseSalesReportParametersDataContract(BaseSalesReportParametersDataContract dataContract)
            : base()
        {
            dataContract.CopyTo(this);
        }

        /// <summary>
        /// Dates go out as text through SsrsDateFormat with CultureInfo.InvariantCulture, so the
        /// thread's current culture does not change the string sent to the server.
        /// </summary>
        public override ParameterValue[] GetParametersReports()
        {
            // Only CriteriaLine2 goes through Take with a limit of 300, and CriteriaLine1 is sent
            // as built. Each Criteria getter recomputes its text here, so FilterList runs again.
            return new ParameterValue[]{
                new ParameterValue(){Name = StartDateParameterName, Value = StartDateLocal.ToString(SsrsDateFormat, CultureInfo.InvariantCulture)},
                new ParameterValue(){Name = EndDateParameterName, Value = EndDateLocal.ToString(SsrsDateFormat, CultureInfo.InvariantCulture)},
                new ParameterValue(){Name = CriteriaLine1ParameterName, Value = CriteriaLine1},
                new ParameterValue(){Name = CriteriaLine2ParameterName, Value = SsrsReportParametersDataContract.Take(CriteriaLine2, 300)},
            };
        }

        /// <summary>
        /// The validators apply to the UTC value, not to StartDateLocal, and MaxDayRange evaluates
        /// to 731.
        /// </summary>
        [DataMember]
        [UtcDateValidator]
        [DataType(DataType.Date)]
        [Display(Name = "StartDate", ResourceType = typeof(Resources.Ssrs.GlobalSsrsReportParametersDataContractRes))]
        [Infrastructure.DataContract.Validator.StartDate(MaxDayRange = 365 * 2 + 1, ErrorMessageResourceType = typeof(Resources.Ssrs.GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "StartDateGreaterThanEndDate")]
        [Infrastructure.DataContract.Validator.DateBeforeToday(ErrorMessageResourceType = typeof(Resources.Ssrs.GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "InvalidFutureDate")]
        public DateTime StartDate { get; set; }

        [DataMember]
        [UtcDateValidator]
        [DataType(DataType.Date)]
        [Display(Name = "EndDate", ResourceType = typeof(Resources.Ssrs.GlobalSsrsReportParametersDataContractRes))]
        [Infrastructure.DataContract.Validator.EndDate()]
        public DateTime EndDate { get; set; }

        /// <summary>
        /// Has no validation attributes, and nothing in this class derives it from StartDate, so a
        /// caller has to set both. This local value, not StartDate, feeds the report parameter and
        /// CriteriaLine1.
        /// </summary>
        [DataMember]
        public DateTime StartDateLocal { get; set; }

        [DataMember]
        public DateTime EndDateLocal { get; set; }

        /// <summary>
        /// Kept as a string so that null or empty can mean no bound. RegularExpressionAttribute
        /// must match the whole value, so only digits pass, and NullStringRange limits it to 0
        /// through 365. GroupId 1 ties it to DaysSupplyMax in LowerValue, UpperValue and
        /// RequiredIf.
        /// </summary>
        [DataMember]
        [Display(Name = "Min", ResourceType = typeof(Resources.Ssrs.GlobalSsrsReportParametersDataContractRes))]
        [RegularExpression(@"([0-9]*)", ErrorMessageResourceType = typeof(Resources.Ssrs.GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "DaysSupplyShortNeeded")]
        [LowerValue(GroupId = 1, ErrorMessageResourceType = typeof(Resources.Ssrs.GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "DaysSupplyMinGreaterThanMax")]
        [RequiredIf(GroupId = 1, ErrorMessageResourceType = typeof(Resources.Ssrs.GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "DaysSupplyMaxMissing")]
        [NullStringRange(0, 365, ErrorMessageResourceType = typeof(Resources.Ssrs.GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "DaysSupplyShortNeeded")]
        public string DaysSupplyMin { get; set; }

        [DataMember]
        [Display(Name = "Max", ResourceType = typeof(Resources.Ssrs.GlobalSsrsReportParametersDataContractRes))]
        [RegularExpression(@"([0-9]*)", ErrorMessageResourceType = typeof(Resources.Ssrs.GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "DaysSupplyShortNeeded")]
        [UpperValue(GroupId = 1)]
        [Infrastructure.DataContract.Validator.RequiredIf(GroupId = 1, ErrorMessageResourceType = typeof(Resources.Ssrs.GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "DaysSupplyMinMissing")]
        [NullStringRange(0, 365, ErrorMessageResourceType = typeof(Resources.Ssrs.GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "DaysSupplyShortNeeded")]
        public string DaysSupplyMax { get; set; }

        [DataMember]
        public Guid[] ThirdPartiesUniqueIds { get; set; }

        /// <summary>
        /// When not null or empty, this text is shown exactly as given after the ThirdParties label
        /// in the criteria. CardsNames and PricingPoliciesNames follow the same rule.
        /// </summary>
        [DataMember]
        public string ThirdPartiesNames { get; set; }

        [DataMember]
        public Guid[] CardsUniqueIds { get; set; }

        [DataMember]
        public string CardsNames { get; set; }

        [DataMember]
        public Guid[] PricingPoliciesUniqueIds { get; set; }

        [DataMember]
        public string PricingPoliciesNames { get; set; }

        /// <summary>
        /// IncludeRegular, IncludeCompound, IncludeOtc and IncludeAdministrativeService are not
        /// listed one by one; they go together into the single BuildPrescriptionTypesFilter entry.
        /// </summary>
        [DataMember]
        [Display(Name = "IncludeRegular", ResourceType = typeof(Resources.Ssrs.GlobalSsrsReportParametersDataContractRes))]
        public bool IncludeRegular { get; set; }

        [DataMember]
        [Display(Name = "IncludeCompound", ResourceType = typeof(Resources.Ssrs.GlobalSsrsReportParametersDataContractRes))]
        public bool IncludeCompound { get; set; }

        [DataMember]
        [Display(Name = "IncludeOtc", ResourceType = typeof(Resources.Ssrs.GlobalSsrsReportParametersDataContractRes))]
        public bool IncludeOtc { get; set; }

        [DataMember]
        [Display(Name = "IncludeAdministrativeService", ResourceType = typeof(Resources.Ssrs.GlobalSsrsReportParametersDataContractRes))]
        public bool IncludeAdministrativeService { get; set; }

        /// <summary>
        /// This flag and the three after it are collected under one Filters label rather than
        /// getting one entry each.
        /// </summary>
        [DataMember]
        [Display(Name = "IncludeInCompliancePack", ResourceType = typeof(Resources.Ssrs.GlobalSsrsReportParametersDataContractRes))]
        public bool IncludeInCompliancePack { get; set; }

        [DataMember]
        [Display(Name = "IncludeNotInCompliancePack", ResourceType = typeof(Resources.Ssrs.GlobalSsrsReportParametersDataContractRes))]
        public bool IncludeNotInCompliancePack { get; set; }

        [DataMember]
        [Display(Name = "IncludePreparedAtPharmacy", ResourceType = typeof(Resources.Ssrs.GlobalSsrsReportParametersDataContractRes))]
        public bool IncludePreparedAtPharmacy { get; set; }

        [DataMember]
        [Display(Name = "IncludePreparedExternally", ResourceType = typeof(Resources.Ssrs.GlobalSsrsReportParametersDataContractRes))]
        public bool IncludePreparedExternally { get; set; }

        /// <summary>
        /// Two lines joined by System.Environment.NewLine: the period first, then the filter list.
        /// </summary>
        public override string Criteria { get { return CriteriaLine1 + System.Environment.NewLine + CriteriaLine2; } }
        /// <summary>
        /// Computed on each read and not marked DataMember, so it is not serialized and cannot
        /// drift from the local dates.
        /// </summary>
        public string CriteriaLine1 { get { return SsrsReportParametersDataContractExtensions.BuildPeriodFromToFilter(StartDateLocal, EndDateLocal); } }
        public string CriteriaLine2
        {
            get
            {
                // Reads the virtual property, so entries added by a derived override appear in the
                // joined text.
                var FilterList = this.FilterList;
                // Never empty, because FilterList always adds the prescription-types entry first.
                return string.Join("; ", FilterList);
            }
        }

        public virtual List<string> FilterList
        {
            get
            {
                // Entries come in a fixed order: prescription types, grouped filters, third
                // parties, cards, pricing policies, then days supply.
                List<string> FilterList = new List<string>();
                // Added even when all four flags are false; the extension method decides what text
                // that case produces.
                FilterList.Add(SsrsReportParametersDataContractExtensions.BuildPrescriptionTypesFilter(IncludeRegular, IncludeCompound, IncludeOtc, IncludeAdministrativeService));

                List<string> otherFilterList = new List<string>();
                if(IncludeInCompliancePack){
                    otherFilterList.Add(Resources.Ssrs.GlobalSsrsReportParametersDataContractRes.IncludeInCompliancePack);
                }
                if(IncludeNotInCompliancePack){
                    otherFilterList.Add(Resources.Ssrs.GlobalSsrsReportParametersDataContractRes.IncludeNotInCompliancePack);
                }
                if(IncludePreparedAtPharmacy){
                    otherFilterList.Add(Resources.Ssrs.GlobalSsrsReportParametersDataContractRes.IncludePreparedAtPharmacy);
                }
                if(IncludePreparedExternally){
                    otherFilterList.Add(Resources.Ssrs.GlobalSsrsReportParametersDataContractRes.IncludePreparedExternally);
                }
                // For example, with IncludeInCompliancePack and IncludePreparedAtPharmacy true,
                // this adds one entry: the Filters label, ": ", then those two resource texts
                // joined by ", ".
                if (otherFilterList.Count > 0)
                {
                    FilterList.Add(String.Format(
                        "{0}: {1}",
                        Resources.Ssrs.GlobalSsrsReportParametersDataContractRes.Filters,
                        String.Join(", ", otherFilterList)
                    ));
                }
                // String.IsNullOrEmpty lets a whitespace-only name through, and it would be added
                // as a blank-looking entry.
                if (!String.IsNullOrEmpty(this.ThirdPartiesNames))
                {
                    FilterList.Add(String.Format(
                        "{0}: {1}",
                        Resources.Ssrs.GlobalSsrsReportParametersDataContractRes.ThirdParties,
                        ThirdPartiesNames
                    ));
                }
                if (!String.IsNullOrEmpty(this.CardsNames))
                {
                    FilterList.Add(String.Format(
                        "{0}: {1}",
                        Resources.Ssrs.GlobalSsrsReportParametersDataContractRes.Cards,
                        CardsNames
                    ));
                }
                if (!String.IsNullOrEmpty(this.PricingPoliciesNames))
                {
                    FilterList.Add(String.Format(
                        "{0}: {1}",
                        Resources.Ssrs.GlobalSsrsReportParametersDataContractRes.PricingPolicies,
                        PricingPoliciesNames
                    ));
                }
                // Both bounds are required. If only one is set, no days-supply entry appears, even
                // though validation may report the missing one.
                if (!String.IsNullOrEmpty(this.DaysSupplyMin) && !String.IsNullOrEmpty(this.DaysSupplyMax))
                {
                    // With Min "10" and Max "30" this yields the DaysSupply label, " : ", then the
                    // Min text, 10, the Max text and 30, separated by single spaces.
                    FilterList.Add(String.Format(
                        "{0} : {1} {2} {3} {4}",
                        Resources.Ssrs.GlobalSsrsReportParametersDataContractRes.DaysSupply,
                        Resources.Ssrs.GlobalSsrsReportParametersDataContractRes.Min,
                        this.DaysSupplyMin,
                        Resources.Ssrs.GlobalSsrsReportParametersDataContractRes.Max,
                        this.DaysSupplyMax
                    ));
                }

                // A new list on every call, so changing the returned list does not affect later
                // reads or the criteria text.
                return FilterList;
            }
        }

        /// <summary>
        /// Assigns each value directly, so the destination shares the source's Guid arrays. A null
        /// destination throws NullReferenceException on the first assignment.
        /// </summary>
        public void CopyTo(BaseSalesReportParametersDataContract destination)
        {
            destination.StartDate = this.StartDate;
            destination.StartDateLocal = this.StartDateLocal;
            destination.EndDate = this.EndDate;
            destination.EndDateLocal = this.EndDateLocal;
            destination.IncludeRegular = this.IncludeRegular;
            destination.IncludeCompound = this.IncludeCompound;
            destination.IncludeOtc = this.IncludeOtc;
            destination.IncludeAdministrativeService = this.IncludeAdministrativeService;
            destination.DaysSupplyMax = this.DaysSupplyMax;
            destination.DaysSupplyMin = this.DaysSupplyMin;
            destination.PricingPoliciesNames = this.PricingPoliciesNames;
            destination.PricingPoliciesUniqueIds = this.PricingPoliciesUniqueIds;
            destination.ThirdPartiesNames = this.ThirdPartiesNames;
            destination.ThirdPartiesUniqueIds = this.ThirdPartiesUniqueIds;
            destination.IncludeInCompliancePack = this.IncludeInCompliancePack;
            destination.IncludeNotInCompliancePack = this.IncludeNotInCompliancePack;
            destination.IncludePreparedAtPharmacy = this.IncludePreparedAtPharmacy;
            destination.IncludePreparedExternally = this.IncludePreparedExternally;
            destination.CardsNames = this.CardsNames;
            destination.CardsUniqueIds = this.CardsUniqueIds;
            // Runs after the properties declared here are copied, so the base copy does the rest
            // of the copying.
            base.CopyTo(destination);
        }

    }
}
