/*
 * Carries the filters for a treatment fidelity report, checked by data annotation attributes, and
 * turns them into report parameters. BuildCriteriaLine1 gives the service period and the grouping.
 * BuildCriteriaLine2 lists the other active filters. Both builders feed GetParametersReports and
 * Criteria, and both are rebuilt from the current property values on each call. For products,
 * AhfsClasses and patient groups, the id arrays only decide whether an entry appears. The text
 * that is shown comes from the matching description strings, and a null description prints its
 * label with nothing after it.
 */
using Infrastructure.DataContract.Enum;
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
	public class TreatmentFidelityReportParametersDataContract : SsrsReportParametersDataContract
	{

		private const string CriteriaLine1ParameterName = "CriteriaLine1";
		private const string CriteriaLine2ParameterName = "CriteriaLine2";
		private const string DisplayGroupByPatientParameterName = "DisplayGroupByPatient";

		/// <summary>
		/// Only the second line is passed through Take with 300; the first is sent whole.
		/// DisplayGroupByPatient is the text of IsGroupedByPatient, which is "True" or "False".
		/// </summary>
		public override ParameterValue[] GetParametersReports()
		{
			ParameterValue[] reportParameters = {
				new ParameterValue{ Name = CriteriaLine1ParameterName, Value = BuildCriteriaLine1()},
				new ParameterValue{ Name = CriteriaLine2ParameterName, Value = Take(BuildCriteriaLine2(), 300)},
				new ParameterValue{ Name = DisplayGroupByPatientParameterName, Value = IsGroupedByPatient.ToString()}
			};

			return reportParameters;
		}

		[DataMember]
		[Display(ResourceType = typeof(TreatmentFidelityReportParametersDataContractRes), Name = "StartDateService")]
		[DataType(DataType.Date)]
		[UtcDateValidator]
		[DateRange(ErrorMessageResourceType = typeof(TreatmentFidelityReportParametersDataContractRes), ErrorMessageResourceName = "InvalidStartServiceDate")]
		[StartDate(
			GroupId = 1,
			ErrorMessageResourceName = "ServiceStartDateGreaterThanEndDate",
			ErrorMessageResourceType =typeof(TreatmentFidelityReportParametersDataContractRes),
			MaxDayRange = 731)]
		public DateTime ExpectedNextStartServiceDate { get; set; }

		[DataMember]
		[Display(ResourceType = typeof(TreatmentFidelityReportParametersDataContractRes), Name = "EndDateService")]
		[DataType(DataType.Date)]
		[UtcDateValidator]
		[DateRange(ErrorMessageResourceType = typeof(TreatmentFidelityReportParametersDataContractRes), ErrorMessageResourceName = "InvalidEndServiceDate")]
		[EndDate(GroupId = 1)]
		public DateTime ExpectedNextEndServiceDate { get; set; }

		[DataMember]
		[Display(ResourceType = typeof(TreatmentFidelityReportParametersDataContractRes), Name = "Products")]
		public Guid[] ProductsUniqueIds { get; set; }

		[DataMember]
		public string ProductsDescription { get; set; }

		[DataMember]
		[Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "AhfsClasses")]
		public string[] AhfsClassesValues { get; set; }

		[DataMember]
		public string AhfsClassesInformation { get; set; }

		[DataMember]
		[Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "PatientGroup")]
		public Guid[] PatientGroupsUniqueIds { get; set; }

		[DataMember]
		public string PatientGroupsNames { get; set; }

		[DataMember]
		[Display(ResourceType = typeof(TreatmentFidelityReportParametersDataContractRes), Name = "IncludeOtc")]
		public bool IncludeOtc { get; set; }

		[DataMember]
		[Display(ResourceType = typeof(TreatmentFidelityReportParametersDataContractRes), Name = "IncludeStopped")]
		public bool IncludeStopped { get; set; }

		[DataMember]
		[Display(ResourceType = typeof(TreatmentFidelityReportParametersDataContractRes), Name = "IncludePrn")]
		public bool IncludePrn { get; set; }

		[DataMember]
		[Display(ResourceType = typeof(TreatmentFidelityReportParametersDataContractRes), Name = "IncludeNotRenewable")]
		public bool IncludeNotRenewable { get; set; }

		[DataMember]
		[Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "IncludeInCompliancePack")]
		public bool IncludeInCompliancePack { get; set; }

		[DataMember]
		[Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "IncludeNotInCompliancePack")]
		public bool IncludeNotInCompliancePack { get; set; }

		[DataMember]
		[Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "GroupBy")]
		public TreatmentFidelityGroupBy GroupBy { get; set; }

		/// <summary>
		/// Criteria calls both builders again, so it always matches the current properties. Unlike
		/// the CriteriaLine2 parameter, it is not passed through Take.
		/// </summary>
		public override string Criteria { get { return BuildCriteriaLine1() + System.Environment.NewLine + BuildCriteriaLine2(); } }

		private string Period
		{
			get
			{
				// The dates are formatted with SsrsDateFormat in the invariant culture, giving
				// "<service date label>: <start> <to label> <end>" on a single line.
				return string.Format(
					"{0}: {1} {2} {3}",
					TreatmentFidelityReportParametersDataContractRes.ServiceDate,
					ExpectedNextStartServiceDate.ToString(SsrsDateFormat, CultureInfo.InvariantCulture),
					GlobalSsrsReportParametersDataContractRes.To,
					ExpectedNextEndServiceDate.ToString(SsrsDateFormat, CultureInfo.InvariantCulture));
			}
		}

		/// <summary>
		/// GroupByLabel is public, unlike Period. The grouping is shown by its localized text, not
		/// by its enum name.
		/// </summary>
		public string GroupByLabel
		{
			get
			{
				return string.Format("{0}: {1}",
					GlobalSsrsReportParametersDataContractRes.GroupBy,
					EnumHelper<TreatmentFidelityGroupBy>.GetLocalizedText(GroupBy));
			}
		}

		/// <summary>
		/// This always returns exactly two entries, the period and then the grouping, joined with
		/// "; ". The line is therefore never empty.
		/// </summary>
		private string BuildCriteriaLine1()
		{
			var labelsStackPanel = new List<string>();

			labelsStackPanel.Add(Period);

			labelsStackPanel.Add(GroupByLabel);

			return string.Join("; ", labelsStackPanel);
		}

		/// <summary>
		/// Entries appear in a fixed order: products, AhfsClasses, patient groups, the four include
		/// flags, then the compliance pack filters. Each entry is skipped when unset, and an empty
		/// list gives an empty string.
		/// </summary>
		private string BuildCriteriaLine2()
		{
			var labelsStackPanel = new List<string>();

			// The test is on ProductsUniqueIds, but the text that is written is
			// ProductsDescription.
			if (ProductsUniqueIds != null && ProductsUniqueIds.Any())
			{
				labelsStackPanel.Add(string.Format(
					"{0}: {1}",
					TreatmentFidelityReportParametersDataContractRes.Products,
					ProductsDescription));
			}

			if (AhfsClassesValues != null && AhfsClassesValues.Any())
			{
				labelsStackPanel.Add(string.Format(
					"{0}: {1}",
					GlobalSsrsReportParametersDataContractRes.AhfsClasses,
					AhfsClassesInformation));
			}

			if (PatientGroupsUniqueIds != null && PatientGroupsUniqueIds.Any())
			{
				labelsStackPanel.Add(string.Format(
					"{0}: {1}",
                    GlobalSsrsReportParametersDataContractRes.PatientGroup,
					PatientGroupsNames));
			}

			if (IncludeOtc)
			{
				labelsStackPanel.Add(TreatmentFidelityReportParametersDataContractRes.IncludeOtc);
			}

			if (IncludeStopped)
			{
				labelsStackPanel.Add(TreatmentFidelityReportParametersDataContractRes.IncludeStopped);
			}

			if (IncludePrn)
			{
				labelsStackPanel.Add(TreatmentFidelityReportParametersDataContractRes.IncludePrn);
			}

			if (IncludeNotRenewable)
			{
				labelsStackPanel.Add(TreatmentFidelityReportParametersDataContractRes.IncludeNotRenewable);
			}

			// The two compliance pack flags are gathered into one entry rather than two. With both
			// set, the entry reads "<filters label>: <in pack>, <not in pack>". With neither set,
			// no entry is added.
			var filters = new List<string>();

			if (IncludeInCompliancePack)
			{
				filters.Add(GlobalSsrsReportParametersDataContractRes.IncludeInCompliancePack);
			}

			if (IncludeNotInCompliancePack)
			{
				filters.Add(GlobalSsrsReportParametersDataContractRes.IncludeNotInCompliancePack);
			}

			if (filters.Count > 0)
			{
				labelsStackPanel.Add(string.Format(
					"{0}: {1}",
					GlobalSsrsReportParametersDataContractRes.Filters,
					string.Join(", ", filters)));
			}

			return string.Join("; ", labelsStackPanel);
		}

		/// <summary>
		/// This compares GroupBy only with the Patient value, so any other grouping gives false.
		/// </summary>
		public bool IsGroupedByPatient { get { return GroupBy == TreatmentFidelityGroupBy.Patient; } }
	}
}
