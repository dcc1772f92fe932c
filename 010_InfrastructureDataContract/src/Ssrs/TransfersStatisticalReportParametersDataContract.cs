/*
 * Holds a user's choices for a transfers statistical report, checked by data annotation
 * attributes, and turns them into report parameters. GetParametersReports sends three named
 * values: CriteriaLine1, CriteriaLine2 passed through Take with 300, and DetailsByPharmacy as the
 * text of the bool. Both criteria lines are rebuilt from the current property values on every
 * read, so they always reflect what was set last. Criteria joins the same two lines with a
 * platform newline. Collections that are null or empty are left out of the criteria text.
 */
using Infrastructure.DataContract.CDM;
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
	public class TransfersStatisticalReportParametersDataContract : SsrsReportParametersDataContract
	{

		private const string CriteriaFirstLabelParameterName = "CriteriaLine1";
		private const string CriteriaSecondLabelParameterName = "CriteriaLine2";
		private const string DetailsByPharmacyParameterName = "DetailsByPharmacy";

		/// <summary>
		/// DataContractSerializer does not run constructors, so a deserialized instance can still
		/// have a null TransferTypes; CriteriaLine2 checks for null for that reason.
		/// </summary>
		public TransfersStatisticalReportParametersDataContract()
		{
			TransferTypes = new TransferInOutPatialCompleteType[] { };
		}

		/// <summary>
		/// The Name values are the parameter names the report receives. Only CriteriaLine2 goes
		/// through Take; CriteriaLine1 is sent whole. DetailsByPharmacy becomes "True" or "False"
		/// through bool.ToString.
		/// </summary>
		public override ParameterValue[] GetParametersReports()
		{
			ParameterValue[] reportParameters = {
				new ParameterValue{ Name = CriteriaFirstLabelParameterName, Value = CriteriaLine1},
				new ParameterValue{ Name = CriteriaSecondLabelParameterName, Value = Take(CriteriaLine2, 300)},
				new ParameterValue{ Name = DetailsByPharmacyParameterName, Value = DetailsByPharmacy.ToString()}
			};

			return reportParameters;
		}

		[DataMember]
		[Required(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "StartDateRequired")]
		[Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "StartDate")]
		[DataType(DataType.Date)]
		[UtcDateValidator]
		[DateRange(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "InvalidStartDate")]
		[Infrastructure.DataContract.Validator.StartDateAttribute(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "StartDateGreaterThanEndDate", MaxDayRange = 731)]
		public DateTime StartDate { get; set; }

		[DataMember]
		[Required(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "EndDateRequired")]
		[Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "EndDate")]
		[DataType(DataType.Date)]
		[UtcDateValidator]
		[DateRange(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "InvalidEndDate")]
		[EndDateAttribute]
		public DateTime EndDate { get; set; }

		[DataMember]
		[Display(ResourceType = typeof(TransfersStatisticalReportParametersDataContractRes), Name = "TransferInOutType")]
		public TransferInOutPatialCompleteType[] TransferTypes { get; set; }

		[DataMember]
		[Display(ResourceType = typeof(TransfersStatisticalReportParametersDataContractRes), Name = "DetailsByPharmacy")]
		public bool DetailsByPharmacy { get; set; }

		[DataMember]
		[Display(ResourceType = typeof(TransfersStatisticalReportParametersDataContractRes), Name = "BannersChains")]
		public Guid[] BannersChainsUniqueIds { get; set; }

		[DataMember]
		public ChainDataContract[] BannersChains { get; set; }

		[DataMember]
		[Display(ResourceType = typeof(TransfersStatisticalReportParametersDataContractRes), Name = "Pharmacies")]
		public Guid[] PharmacyUniqueIds { get; set; }

		[DataMember]
		public EstablishmentDataContract[] Pharmacies { get; set; }

		[DataMember]
		public DateTime StartDateLocal { get; set; }

		[DataMember]
		public DateTime EndDateLocal { get; set; }

		/// <summary>
		/// Full text of both criteria lines, joined with System.Environment.NewLine and without the 300
		/// character cut.
		/// </summary>
		public override string Criteria { get { return CriteriaLine1 + System.Environment.NewLine + CriteriaLine2; } }

		public string CriteriaLine1
		{
			get
			{
				// Both dates are formatted with SsrsDateFormat under the invariant culture, so the
				// text does not change with the server culture. The two label and date pairs are
				// separated by a run of spaces, not a newline.
				string criteria = string.Format(
					"{0}: {1}          {2}: {3}",
					GlobalSsrsReportParametersDataContractRes.StartDate,
					StartDate.ToString(SsrsDateFormat, CultureInfo.InvariantCulture),
					GlobalSsrsReportParametersDataContractRes.EndDate,
					EndDate.ToString(SsrsDateFormat, CultureInfo.InvariantCulture));

				// The Any check also protects the Aggregate call, because Aggregate with no seed
				// throws on an empty sequence.
				if (BannersChains != null && BannersChains.Any())
				{
					// This uses "\n" rather than System.Environment.NewLine, so the chain names begin a
					// new line inside CriteriaLine1 itself. Two chains "A" and "B" give "...: A,
					// B".
					criteria += string.Format("\n{0}: {1}", TransfersStatisticalReportParametersDataContractRes.BannersChains,
						BannersChains.Select(b => b.Name).ToList().Aggregate((current, next) => current + ", " + next));
				}

				return criteria;
			}
		}

		public string CriteriaLine2
		{
			get
			{
				// Each non-empty filter adds one entry, and the entries are joined with "; ". With
				// two transfer types X and Y, DetailsByPharmacy true and no pharmacies, the result
				// is "<type label>: X, Y; <details label>". With nothing selected, the result is
				// an empty string.
				var labelsStackPanel = new List<string>();

				if (TransferTypes != null && TransferTypes.Any())
				{
					labelsStackPanel.Add(string.Format(
					"{0}: {1}",
					TransfersStatisticalReportParametersDataContractRes.TransferInOutType,
					TransferTypes.Select(pt => EnumHelper<TransferInOutPatialCompleteType>.GetLocalizedText(pt))
						.ToList().Aggregate((current, next) => current + ", " + next)));
				}

				if (DetailsByPharmacy)
				{
					labelsStackPanel.Add(TransfersStatisticalReportParametersDataContractRes.DetailsByPharmacy);
				}

				if (Pharmacies != null && Pharmacies.Any())
				{
					labelsStackPanel.Add(string.Format(
					"{0}: {1}",
					TransfersStatisticalReportParametersDataContractRes.Pharmacies,
					Pharmacies.Select(p => p.Name.ToString())
						.ToList().Aggregate((current, next) => current + ", " + next)));
				}

				return string.Join("; ", labelsStackPanel);
			}
		}
	}
}
