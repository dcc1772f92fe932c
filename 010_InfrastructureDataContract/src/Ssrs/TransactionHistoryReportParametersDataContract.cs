/*
 * Holds a transaction history report's date range and optional Rx and Tx number filters, and turns
 * them into SSRS execution parameters. The validation attributes act on the UTC dates, while the
 * local dates feed both the formatted date parameters and the readable criteria text.
 * CriteriaLine1 describes the period, CriteriaLine2 joins the filter list, and Criteria puts both
 * together. The copy constructor and CopyTo duplicate every property here and hand base-class
 * state to base.CopyTo.
 */
using Infrastructure.DataContract.Resources.Ssrs;
using Infrastructure.DataContract.Validator;
using Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Ssrs
{
    [DataContract]
    public class TransactionHistoryReportParametersDataContract : SsrsReportParametersDataContract
    {
        const string StartDateParameterName = "StartDate";
        const string EndDateParameterName = "EndDate";
        const string CriteriaLine1ParameterName = "CriteriaLine1";
        const string CriteriaLine2ParameterName = "CriteriaLine2";
        /// <summary>
        /// Passed to the StartDate validator as its MaxDayRange; it is public so other code can
        /// read the same limit.
        /// </summary>
        public const int MaxRange = 731;

        public TransactionHistoryReportParametersDataContract() { }

        public TransactionHistoryReportParametersDataContract(TransactionHistoryReportParametersDataContract dataContract)
        {
            // Delegates to CopyTo, so a null argument throws NullReferenceException.
            dataContract.CopyTo(this);
        }

        public override ParameterValue[] GetParametersReports()
        {
            // The local dates are sent, not the UTC ones, formatted with SsrsDateFormat in the
            // invariant culture so the text does not depend on the server's culture; only
            // CriteriaLine2 goes through Take with a limit of 300.
            return new ParameterValue[]
            {
                new ParameterValue() { Name = StartDateParameterName, Value = StartDateLocal.ToString(SsrsDateFormat, System.Globalization.CultureInfo.InvariantCulture) },
                new ParameterValue() { Name = EndDateParameterName, Value = EndDateLocal.ToString(SsrsDateFormat, System.Globalization.CultureInfo.InvariantCulture) },                
                new ParameterValue() { Name = CriteriaLine1ParameterName, Value = CriteriaLine1 },
                new ParameterValue() { Name = CriteriaLine2ParameterName, Value = Take(CriteriaLine2, 300) }
            };
        }

        /// <summary>
        /// We're using the UTC date just to define interval between days.
        /// This way we know it starts at 00:00:00 and end at 23:59:59.
        /// </summary>
        [DataMember]
        [UtcDateValidator]
        [DataType(DataType.Date)]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "StartDate")]
        [StartDate(
            ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes),
            ErrorMessageResourceName = "StartDateGreaterThanEndDate",
            MaxDayRange = MaxRange)]
        [DateBeforeToday(
            ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes),
            ErrorMessageResourceName = "InvalidFutureDate")]
        public DateTime StartDate { get; set; }

        /// <summary>
        /// We're using the UTC date just to define interval between days.
        /// This way we know it starts at 00:00:00 and end at 23:59:59.
        /// </summary>
        [DataMember]
        [UtcDateValidator]
        [DataType(DataType.Date)]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "EndDate")]
        [EndDate]
        public DateTime EndDate { get; set; }

        /// <summary>
        /// Stores the initial date selected by the user in his own timezone
        /// </summary>
        [DataMember]
        public DateTime StartDateLocal { get; set; }

        /// <summary>
        /// Stores the final date selected by the user in his own timezone
        /// </summary>        
        [DataMember]
        public DateTime EndDateLocal { get; set; }

        [DataMember]
        public string RxNumber { get; set; }

        [DataMember]
        public string TxNumber { get; set; }

        public override string Criteria
        {
            // When no filter is set, CriteriaLine2 is empty, so the text ends with the newline.
            get { return (CriteriaLine1 + System.Environment.NewLine + CriteriaLine2); }
        }

        public string CriteriaLine1
        {
            get { return SsrsReportParametersDataContractExtensions.BuildPeriodFromToFilter(StartDateLocal, EndDateLocal); }
        }

        public string CriteriaLine2
        {
            // The shown FilterList yields at most one entry, so the "; " separator only comes into
            // play when an override returns more.
            get { return string.Join("; ", FilterList); }
        }

        public virtual List<string> FilterList
        {
            get
            {
                // filterList is the result, and filters collects the single conditions that get
                // wrapped into one entry of it.
                List<string> filterList = new List<string>();

                List<string> filters = new List<string>();

                // IsNullOrEmpty lets a whitespace-only number through, so it still shows up as a
                // filter.
                if (!String.IsNullOrEmpty(RxNumber))
                {
                    filters.Add(String.Format("{0}: {1}", GlobalSsrsReportParametersDataContractRes.RxNumber, RxNumber));
                }

                if (!String.IsNullOrEmpty(TxNumber))
                {
                    filters.Add(String.Format("{0}: {1}", GlobalSsrsReportParametersDataContractRes.TxNumber, TxNumber));
                }

                // With RxNumber "123" and TxNumber empty, the one entry is "<Filters label>:
                // <RxNumber label>: 123"; with neither set, the list stays empty.
                if (filters.Count > 0)
                {
                    filterList.Add(String.Format("{0}: {1}", GlobalSsrsReportParametersDataContractRes.Filters, string.Join(", ", filters)));
                }

                return filterList;
            }
        }

        /// <summary>
        /// Copies property by property, so a new DataMember has to be added here or the copy
        /// constructor drops it.
        /// </summary>
        public void CopyTo(TransactionHistoryReportParametersDataContract destination)
        {
            destination.StartDate = this.StartDate;
            destination.StartDateLocal = this.StartDateLocal;
            destination.EndDate = this.EndDate;
            destination.EndDateLocal = this.EndDateLocal;
            destination.RxNumber = this.RxNumber;
            destination.TxNumber = this.TxNumber;
            
            base.CopyTo(destination);
        }
    }
}
