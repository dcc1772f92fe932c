/*
 * Holds the filter choices for a transfer in/out statistical report and turns them into the named
 * parameter values sent to Reporting Services. The constructor calls SetDefaultFilters, so a new
 * instance starts as an incoming-transfer report ordered by family name with all four include
 * flags on. GetParametersReports reads the local dates, enums and flags, plus the computed title
 * properties, which pick localized resource strings based on TransferType, OrderBy and the flags.
 * Criteria and the FilterLabel parameter both use BuildCriteriaLine2, so the on-screen criteria
 * text and the report's filter label describe the same choices.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Resources.Ssrs;
using Infrastructure.DataContract.Validator;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Ssrs
{
    /// <summary>
    /// Only members marked DataMember are carried by data contract serialization; the
    /// Get...Parameter properties, Criteria and BuildCriteriaLine2 are not stored and are
    /// recomputed from the stored values on each read.
    /// </summary>
    [DataContract]
    public class TransferInOutStatisticalReportParametersDataContract
        : SsrsReportParametersDataContract
    {
        #region Members
        /// <summary>
        /// Each constant is paired with one value in GetParametersReports, and Reporting Services
        /// matches parameters by name, so these strings must match the parameter names declared in
        /// the report definition.
        /// </summary>
        private const string StartDateParameterName = "StartDate";
        private const string EndDateParameterName = "EndDate";
        private const string OrderByParameterName = "OrderBy";
        private const string TransferTypeParameterName = "TransferInOutType";
        private const string TransferAmountTitleParameterName = "TransferAmountTitle";
        private const string ReportTitleParameterName = "ReportTitle";
        private const string GroupByTitleParameterName = "GroupByTitle";
        private const string GroupByDetailTitleParameterName = "GroupByDetailTitle";
        private const string SourceDestinationTitleParameterName = "SourceDestinationTitle";
        private const string IncludeManualTransfersParameterName = "IncludeManualTransfers";
        private const string IncludeElectronicTransfersParameterName = "IncludeElectronicTransfers";
        private const string FilterLabelParameterName = "FilterLabel";
        private const string IsLinkedPharmaciesActivatedParameterName = "IsLinkedPharmaciesActivated";
        private const string IncludeCompleteTransfersParameterName = "IncludeCompleteTransfers";
        private const string IncludePartialTransfersParameterName = "IncludePartialTransfers";
        #endregion
        /// <summary>
        /// Initialize a new instance of TransferInOutStatisticalReportParametersDataContract
        /// </summary>
        public TransferInOutStatisticalReportParametersDataContract()
        {
            // DataContractSerializer does not run constructors when it rebuilds an instance, so
            // these defaults apply only to objects created with new; deserialized objects take
            // every DataMember value from the stream.
            SetDefaultFilters();
        }

        /// <summary>
        /// Resets only the type, ordering and the four include flags; the dates, ReportTitle and
        /// IsLinkedPharmaciesActivated keep their current values.
        /// </summary>
        public void SetDefaultFilters()
        {
            // Incoming transfers with every kind and status included is the widest filter, so
            // BuildCriteriaLine2 adds no exclusion text for these defaults.
            TransferType = TransferInOutType.In;
            OrderBy = TransferInOutOrderBy.FamilyName;
            IncludeManualTransfers = true;
            IncludeElectronicTransfers = true;
            IncludeCompleteTransfers = true;
            IncludePartialTransfers = true;
        }
        /// <summary>
        /// Transform current instance (with all the filter parameters used to generate the Transfer Statistical report)
        /// to an array of report parameters used by the Reporting services AP
        /// </summary>
        /// <returns>Report Parameters</returns>
        public override Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution.ParameterValue[] GetParametersReports()
        {
            // Builds one ParameterValue per name constant, fifteen in all. Enums are sent through
            // ToString, which gives member names such as "In" or "FamilyName". Booleans become
            // "True" or "False". The stored ReportTitle property is not sent; the title comes from
            // GetReportTitleParameter instead.
            return new List<Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution.ParameterValue>()
            {
          new Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution.ParameterValue()
          {
              // The local dates are sent, not the validated StartDate/EndDate, so StartDateLocal
              // and EndDateLocal must be filled before this runs; an unset value goes out as
              // DateTime.MinValue formatted with the base class's SsrsDateFormat under the
              // invariant culture.
              Name = StartDateParameterName,
              Value = StartDateLocal.ToString(SsrsDateFormat, CultureInfo.InvariantCulture)
          },
          new Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution.ParameterValue()
          {
              Name = EndDateParameterName,
              Value = EndDateLocal.ToString(SsrsDateFormat, CultureInfo.InvariantCulture)
          },
          new Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution.ParameterValue()
          {
              Name = OrderByParameterName,
              Value = OrderBy.ToString()
          },
          new Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution.ParameterValue()
          {
              Name = ReportTitleParameterName,
              Value = GetReportTitleParameter
          },
          new Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution.ParameterValue()
          {
              Name = SourceDestinationTitleParameterName,
              Value = GetSourceDestinationTitleParameter
          },
          new Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution.ParameterValue()
          {
              Name = GroupByTitleParameterName,
              Value = GetGroupByTitleParameter
          },
          new Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution.ParameterValue()
          {
              Name = GroupByDetailTitleParameterName,
              Value = GetGroupByDetailTitleParameter
          },
          new Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution.ParameterValue()
          {
              Name = TransferTypeParameterName,
              Value = TransferType.ToString()
          },
          new Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution.ParameterValue()
          {
              Name = TransferAmountTitleParameterName,
              Value = GetTransferAmountTitleParameter
          },
          new Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution.ParameterValue()
          {
              Name = IncludeManualTransfersParameterName,
              Value = IncludeManualTransfers.ToString()
          },
          new Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution.ParameterValue()
          {
              Name = IncludeElectronicTransfersParameterName,
              Value = IncludeElectronicTransfers.ToString()
          },
          new Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution.ParameterValue()
          {
              Name = FilterLabelParameterName,
              Value = BuildCriteriaLine2
          },
          new Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution.ParameterValue()
          {
              Name = IsLinkedPharmaciesActivatedParameterName,
              Value = IsLinkedPharmaciesActivated.ToString()
          },
          new Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution.ParameterValue()
          {
              Name = IncludeCompleteTransfersParameterName,
              Value = IncludeCompleteTransfers.ToString()
          },
          new Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution.ParameterValue()
          {
              Name = IncludePartialTransfersParameterName,
              Value = IncludePartialTransfers.ToString()
          },
            }.ToArray();
        }
        #region Properties

        /// <summary>
        /// Get/Set the Date used to filter on the Start Date of the report
        /// </summary>
        [DataMember]
        [Required(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes),
                ErrorMessageResourceName = "StartDateRequired")]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "StartDate")]
        [DataType(DataType.Date)]
        [UtcDateValidator]
        [DateRange(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes),
                ErrorMessageResourceName = "InvalidStartDate")]
        [Validator.StartDate(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes),
                ErrorMessageResourceName = "StartDateGreaterThanEndDate", MaxDayRange = 731)]
        public DateTime StartDate { get; set; }

        /// <summary>
        /// Get/Set the Date used to filter on the End Date of the report
        /// </summary>
        [DataMember]
        [Required(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes),
                ErrorMessageResourceName = "EndDateRequired")]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "EndDate")]
        [DataType(DataType.Date)]
        [UtcDateValidator]
        [DateRange(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes),
                ErrorMessageResourceName = "InvalidEndDate")]
        [Validator.EndDate]
        public DateTime EndDate { get; set; }

        /// <summary>
        /// Get/Set the indicator of the Type of transfers. In/Out or Both
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(TransferInOutStatisticalReportParametersDataContractRes),
                Name = "TransferInOutType")]
        public TransferInOutType TransferType { get; set; }

         /// <summary>
        /// Status of the transfers
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(TransferInOutStatisticalReportParametersDataContractRes),
                Name = "IncludeCompleteTransfers")]
        public bool IncludeCompleteTransfers { get; set; }

        /// <summary>
        /// Status of the transfers
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(TransferInOutStatisticalReportParametersDataContractRes),
                Name = "IncludePartialTransfers")]
        public bool IncludePartialTransfers { get; set; }

        /// <summary>
        /// Start Date in the Local timezone
        /// </summary>
        [DataMember]
        public DateTime StartDateLocal { get; set; }

        /// <summary>
        /// End Date in the Local timezone
        /// </summary>
        [DataMember]
        public DateTime EndDateLocal { get; set; }

        /// <summary>
        /// Title corresponding to the report
        /// </summary>
        [DataMember]
        public String ReportTitle { get; set; }

        /// <summary>
        /// Get/Set the column to use to order report.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(TransferInOutStatisticalReportParametersDataContractRes), Name = "OrderBy")]
        public TransferInOutOrderBy OrderBy { get; set; }

        /// <summary>
        /// Get/Set the flag to include manual transfers in the report.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(TransferInOutStatisticalReportParametersDataContractRes), Name = "ManualTransfers")]
        public bool IncludeManualTransfers { get; set; }

        /// <summary>
        /// Get/Set the flag to include electronic transfers in the report.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(TransferInOutStatisticalReportParametersDataContractRes), Name = "ElectronicTransfers")]
        public bool IncludeElectronicTransfers { get; set; }

        /// <summary>
        /// Get/Set de flag to check if the pharmacies are linked
        /// </summary>
        [DataMember]
        public bool IsLinkedPharmaciesActivated { get; set; }

        /// <summary>
        /// Role langage corresponding to the report parameter used to define the criteria of the current query (Contain on Line)
        /// </summary>
        public override string Criteria
        {
            // Joins three parts with "\n": the from/to period built from the local dates, the
            // group-by title, and BuildCriteriaLine2. For Out reports with an excluded status,
            // that last part contains its own newline, so the text can span four lines.
            get
            {
                return SsrsReportParametersDataContractExtensions.BuildPeriodFromToFilter(StartDateLocal, EndDateLocal) + "\n" +
                       GetGroupByTitleParameter + "\n" + BuildCriteriaLine2;
            }
        }

        /// <summary>
        /// The report heading sent as ReportTitle.
        /// </summary>
        public string GetReportTitleParameter
        {
            get
            {
                // Every value other than In selects the outgoing title, so any further enum member
                // would also be labelled as an outgoing report.
                if(TransferType != TransferInOutType.In)
                {
                    return TransferInOutStatisticalReportParametersDataContractRes.TransferOutStatisticalReport;
                }

                return TransferInOutStatisticalReportParametersDataContractRes.TransferInStatisticalReport;
            }
        }

        /// <summary>
        /// Uses the same test as GetReportTitleParameter, so the column heading always agrees with
        /// the report title: Source for incoming, Destination for any other type.
        /// </summary>
        public string GetSourceDestinationTitleParameter
        {
            get
            {
                if (TransferType != TransferInOutType.In)
                {
                    return TransferInOutStatisticalReportParametersDataContractRes.Destination;
                }

                return TransferInOutStatisticalReportParametersDataContractRes.Source;
            }
        }

        public string GetGroupByTitleParameter
        {
            get
            {
                // Only TransferDate ordering is named explicitly. The default FamilyName and any
                // other OrderBy value fall through to the patient-name label, giving
                // "<OrderedAndGroupedBy> <PatientName>".
                if (this.OrderBy == TransferInOutOrderBy.TransferDate)
                {
                    return string.Format("{0} {1}", GlobalSsrsReportParametersDataContractRes.OrderedAndGroupedBy, TransferInOutStatisticalReportParametersDataContractRes.TransferDate);
                }

                return string.Format("{0} {1}", GlobalSsrsReportParametersDataContractRes.OrderedAndGroupedBy, TransferInOutStatisticalReportParametersDataContractRes.PatientName);
            }
        }

        /// <summary>
        /// Mirrors GetGroupByTitleParameter: the detail rows show whichever field the report is not
        /// grouped by.
        /// </summary>
        public string GetGroupByDetailTitleParameter
        {
            get
            {
                // Grouping by date means the detail rows name the patient and phone; otherwise,
                // grouping is by patient and the details show the transfer date.
                if (this.OrderBy == TransferInOutOrderBy.TransferDate)
                {
                    return TransferInOutStatisticalReportParametersDataContractRes.PatientNamePhone;
                }

                return TransferInOutStatisticalReportParametersDataContractRes.TransferDate;
            }
        }

        /// <summary>
        /// Heading for the amount column. For incoming transfers it is either the electronic title
        /// or empty; for any other type it is always TransferAmountTitle.
        /// </summary>
        public string GetTransferAmountTitleParameter
        {
            get
            {
                if (TransferType == TransferInOutType.In)
                {
                    // Both conditions are needed for the electronic heading. For example, In with
                    // IncludeElectronicTransfers true but IsLinkedPharmaciesActivated false
                    // returns String.Empty, and the report receives an empty title.
                    if (!IncludeElectronicTransfers || !IsLinkedPharmaciesActivated)
                    {
                        return String.Empty;
                    }

                    return TransferInOutStatisticalReportParametersDataContractRes.ElectronicTitle;
                }
                return TransferInOutStatisticalReportParametersDataContractRes.TransferAmountTitle;
            }
        }

        /// <summary>
        /// Builds the filter description used as the FilterLabel parameter and as the last line of
        /// Criteria. Example: Out, linked pharmacies on, manual only, complete excluded, partial
        /// kept gives "&lt;TransferInOutType&gt;: &lt;Out text&gt;;
        /// &lt;IncludeManualTransfers&gt;\n&lt;ExcludeCompleteTransfers&gt;".
        /// </summary>
        private string BuildCriteriaLine2
        {
            get
            {
                string criteriaLine2 = String.Empty;

                // Always starts with the transfer type label and its localized enum text, so the
                // result is never empty.
                criteriaLine2 = TransferInOutStatisticalReportParametersDataContractRes.TransferInOutType + ": " + EnumHelper.GetLocalizedText(TransferType, null);

                // The manual/electronic wording appears only when linked pharmacies are active.
                // The checks run from both, to manual, to electronic, and the first match wins. If
                // both flags are off, nothing is appended.
                if(IsLinkedPharmaciesActivated)
                {
                    if(IncludeManualTransfers && IncludeElectronicTransfers)
                    {
                        criteriaLine2 = criteriaLine2 + "; " + TransferInOutStatisticalReportParametersDataContractRes.IncludeManualAndElectronicTransfers;
                    }
                    else if(IncludeManualTransfers)
                    {
                        criteriaLine2 = criteriaLine2 + "; " + TransferInOutStatisticalReportParametersDataContractRes.IncludeManualTransfers;
                    }
                    else if(IncludeElectronicTransfers)
                    {
                        criteriaLine2 = criteriaLine2 + "; " + TransferInOutStatisticalReportParametersDataContractRes.IncludeElectronicTransfers;
                    }
                }

                // The complete/partial exclusion text applies only to Out. The newline puts it on
                // a separate line, and it is added only when at least one exclusion will follow,
                // so the line never ends with a stray newline.
                if (TransferType == TransferInOutType.Out)
                {
                    if(!IncludeCompleteTransfers || !IncludePartialTransfers)
                    {
                        criteriaLine2 += "\n";
                    }
                }

                // Excluding complete transfers adds its text right after the newline. A "; "
                // separator follows only when the partial exclusion is also about to be appended.
                if (!IncludeCompleteTransfers && TransferType == TransferInOutType.Out)
                {
                    criteriaLine2 += TransferInOutStatisticalReportParametersDataContractRes.ExcludeCompleteTransfers;

                    if (!IncludePartialTransfers && TransferType == TransferInOutType.Out)
                    {
                        criteriaLine2 += "; ";
                    }
                }

                // Appended after the "; " when complete transfers are also excluded, or directly
                // after the newline when only partial transfers are excluded. Example: both
                // excluded gives "...\n<ExcludeCompleteTransfers>; <ExcludePartialTransfers>".
                if (!IncludePartialTransfers && TransferType == TransferInOutType.Out)
                {
                    criteriaLine2 += TransferInOutStatisticalReportParametersDataContractRes.ExcludePartialTransfers;
                }


                // For In or any non-Out type, the complete/partial flags never change the text,
                // even if they are false.
                return criteriaLine2;
            }
        }
        #endregion
    }
}
