/*
 * Holds the inputs of the follow-up report: a search type, a date range, status, type and assignee
 * filters, an alert-only flag and a sort order. The class is serialized as a data contract, and
 * its data-annotation attributes carry the validation rules. GetParametersReports turns the inputs
 * into two report parameters. Their text comes from the private CriteriaLine1 and CriteriaLine2
 * properties. Criteria joins the same two lines into one display string. CriteriaLine1 always
 * states the search type and the period, while CriteriaLine2 lists only the filters that are
 * actually set.
 */
using System.ComponentModel.DataAnnotations;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Validator;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution;
using System;
using System.Linq;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.Ssrs
{
	/// <summary>
	/// The data contract serves as the base class for all the SSRS report parameters that need to be serialized when passing data back and forth from client to server.
	/// </summary>
	public class FollowUpsReportParametersDataContract : Infrastructure.DataContract.Ssrs.SsrsReportParametersDataContract
	{
		/// <summary>
		/// Names under which the two criteria lines are passed to the report by
		/// GetParametersReports.
		/// </summary>
		private const string CriteriaLine1ParameterName = "CriteriaLine1";

		private const string CriteriaLine2ParameterName = "CriteriaLine2";

		/// <summary>
		/// Initializes a new instance of the <see cref="FollowUpsReportParametersDataContract"/> class.
		/// </summary>
		public FollowUpsReportParametersDataContract()
		{
			// These start as empty collections so the filters are skipped in CriteriaLine2.
			// DataContractSerializer does not run constructors, so a deserialized instance can
			// still hold null, which is why CriteriaLine2 also checks for null.
			// AssignToUserUniqueIds is not initialized here and starts as null.
			this.TaskItemStatusFilters = new TaskItemStatus[0];
			this.FollowUpTypeFilters = new FollowUpType[0];
			this.AssignToUserNames = new List<string>();
		}

		/// <summary>
		/// Gets the parameters reports.
		/// </summary>
		public override ParameterValue[] GetParametersReports()
		{
			// The second line is passed through the base class's Take with a limit of 300, and the
			// first line is passed unchanged. Criteria uses the unmodified lines.
			return new List<ParameterValue>
			{
				new ParameterValue { Name = CriteriaLine1ParameterName, Value = this.CriteriaLine1 },
				new ParameterValue { Name = CriteriaLine2ParameterName, Value = SsrsReportParametersDataContract.Take(this.CriteriaLine2, 300) },
			}.ToArray();
		}

		[System.Runtime.Serialization.DataMemberAttribute(Name="SearchType")]
		[Display(ResourceType = typeof(Infrastructure.DataContract.Resources.Ssrs.GlobalSsrsReportParametersDataContractRes), Name = "SearchType")]
		public Infrastructure.DataContract.Enum.FollowUpsReportSearchType SearchType
		{
			get { return this._SearchType; }
			set { this._SearchType = value; }
		}
		private Infrastructure.DataContract.Enum.FollowUpsReportSearchType _SearchType;

		/// <summary>
		/// The StartDate attribute carries MaxDayRange 731 and the StartDateGreaterThanEndDate
		/// message. The check of start against end is therefore configured on this property, while
		/// the EndDate attribute on EndDate takes no arguments.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute(Name="StartDate")]
		[Display(ResourceType = typeof(Infrastructure.DataContract.Resources.Ssrs.GlobalSsrsReportParametersDataContractRes), Name = "StartDate")]
		[Required(ErrorMessageResourceType = typeof(Infrastructure.DataContract.Resources.Ssrs.GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "StartDateRequired")]
		[DataType(DataType.Date)]
        [UtcDateValidator]
        [DateRange(ErrorMessageResourceType = typeof(Infrastructure.DataContract.Resources.Ssrs.GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "InvalidStartDate")]
		[global::Infrastructure.DataContract.Validator.StartDate(ErrorMessageResourceType=typeof(Infrastructure.DataContract.Resources.Ssrs.GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName="StartDateGreaterThanEndDate", MaxDayRange=731)]
		public System.DateTime StartDate
		{
			get { return this._StartDate; }
			set { this._StartDate = value; }
		}
		private System.DateTime _StartDate;

		[System.Runtime.Serialization.DataMemberAttribute(Name="EndDate")]
		[Display(ResourceType = typeof(Infrastructure.DataContract.Resources.Ssrs.GlobalSsrsReportParametersDataContractRes), Name = "EndDate")]
		[Required(ErrorMessageResourceType = typeof(Infrastructure.DataContract.Resources.Ssrs.GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "EndDateRequired")]
		[DataType(DataType.Date)]
        [UtcDateValidator]
        [DateRange(ErrorMessageResourceType = typeof(Infrastructure.DataContract.Resources.Ssrs.GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "InvalidEndDate")]
		[global::Infrastructure.DataContract.Validator.EndDate()]
		public System.DateTime EndDate
		{
			get { return this._EndDate; }
			set { this._EndDate = value; }
		}
		private System.DateTime _EndDate;

		[System.Runtime.Serialization.DataMemberAttribute(Name="TaskItemStatusFilters")]
		public Infrastructure.DataContract.Enum.TaskItemStatus[] TaskItemStatusFilters
		{
			get { return this._TaskItemStatusFilters; }
			set { this._TaskItemStatusFilters = value; }
		}
		private Infrastructure.DataContract.Enum.TaskItemStatus[] _TaskItemStatusFilters;

		[System.Runtime.Serialization.DataMemberAttribute(Name="FollowUpTypeFilters")]
		public Infrastructure.DataContract.Enum.FollowUpType[] FollowUpTypeFilters
		{
			get { return this._FollowUpTypeFilters; }
			set { this._FollowUpTypeFilters = value; }
		}
		private Infrastructure.DataContract.Enum.FollowUpType[] _FollowUpTypeFilters;

		/// <summary>
		/// These ids are serialized but not used in the criteria text, which is built only from
		/// AssignToUserNames.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute(Name="AssignToUserUniqueIds")]
		public System.Guid[] AssignToUserUniqueIds
		{
			get { return this._AssignToUserUniqueIds; }
			set { this._AssignToUserUniqueIds = value; }
		}
		private System.Guid[] _AssignToUserUniqueIds;

		[System.Runtime.Serialization.DataMemberAttribute(Name="AssignToUserNames")]
		public System.Collections.Generic.List<string> AssignToUserNames
		{
			get { return this._AssignToUserNames; }
			set { this._AssignToUserNames = value; }
		}
		private System.Collections.Generic.List<string> _AssignToUserNames;

		[System.Runtime.Serialization.DataMemberAttribute(Name="AlertOnly")]
		[Display(ResourceType = typeof(Infrastructure.DataContract.Resources.Ssrs.FollowUpsReportParametersDataContractRes), Name = "AlertOnly")]
		public bool AlertOnly
		{
			get { return this._AlertOnly; }
			set { this._AlertOnly = value; }
		}
		private bool _AlertOnly;

		[System.Runtime.Serialization.DataMemberAttribute(Name="Sort")]
		[Display(ResourceType = typeof(Infrastructure.DataContract.Resources.Ssrs.GlobalSsrsReportParametersDataContractRes), Name = "OrderBy")]
		public Infrastructure.DataContract.Enum.FollowUpsReportSort Sort
		{
			get { return this._Sort; }
			set { this._Sort = value; }
		}
		private Infrastructure.DataContract.Enum.FollowUpsReportSort _Sort;

		/// <summary>
		/// The result is always two lines, even when CriteriaLine2 is empty. In that case the
		/// string ends with a line break.
		/// </summary>
		public override System.String Criteria
		{
			get { return this.CriteriaLine1 + System.Environment.NewLine + this.CriteriaLine2; }
		}

		/// <summary>
		/// Gets the searching criteria.
		/// </summary>
		/// <value>
		/// The criteria line1.
		/// </value>
		private string CriteriaLine1
		{
			get
			{
				// The result has the form "<SearchType label>: <localized search type>; <period
				// text>". The period text comes from BuildPeriodFromToFilter using StartDate and
				// EndDate.
				var criteriaParts = new List<string>();

				criteriaParts.Add(string.Format("{0}: {1}", Infrastructure.DataContract.Resources.Ssrs.GlobalSsrsReportParametersDataContractRes.SearchType,
												this.SearchType.GetLocalizedText()));
				criteriaParts.Add(SsrsReportParametersDataContractExtensions.BuildPeriodFromToFilter(this.StartDate, this.EndDate));
				return string.Join("; ", criteriaParts);
			}
		}

		/// <summary>
		/// Gets the searching criteria.
		/// </summary>
		/// <value>
		/// The criteria line2.
		/// </value>
		private string CriteriaLine2
		{
			get
			{
				// Each filter is added only when its collection is non-null and non-empty, and the
				// parts are joined with "; ". If no filter is set and AlertOnly is false, the
				// result is an empty string.
				var criteriaParts = new List<string>();
				if (this.TaskItemStatusFilters != null && this.TaskItemStatusFilters.Any())
				{
					criteriaParts.Add(this.TaskItemStatusFilters.BuildTaskItemStatusesFilter());
				}
				if (this.FollowUpTypeFilters != null && this.FollowUpTypeFilters.Any())
				{
					criteriaParts.Add(this.FollowUpTypeFilters.BuildFollowUpTypesFilter());
				}
				if (this.AssignToUserNames != null && this.AssignToUserNames.Any())
				{
					// Aggregate without a seed throws on an empty sequence, so the Any check above
					// is what keeps this call safe to reach. For example, ["A", "B"] becomes "A,
					// B", giving "<AssignTo label>: A, B".
					criteriaParts.Add(string.Format("{0}: {1}", Infrastructure.DataContract.Resources.Ssrs.FollowUpsReportParametersDataContractRes.AssignTo,
													this.AssignToUserNames.ToList().Aggregate((current, next) => current + ", " + next)));
				}
				// Only AlertOnly can add to this list. The "<Filters label>: ..." part therefore
				// appears only when AlertOnly is true.
				var filterParts = new List<string>();
				if (this.AlertOnly)
				{
					filterParts.Add(Infrastructure.DataContract.Resources.Ssrs.FollowUpsReportParametersDataContractRes.AlertOnly);
				}
				if (filterParts.Count > 0)
				{
					criteriaParts.Add(string.Format("{0}: {1}", Infrastructure.DataContract.Resources.Ssrs.GlobalSsrsReportParametersDataContractRes.Filters, string.Join(", ", filterParts)));
				}

				return string.Join("; ", criteriaParts);
			}
		}
	}
}
