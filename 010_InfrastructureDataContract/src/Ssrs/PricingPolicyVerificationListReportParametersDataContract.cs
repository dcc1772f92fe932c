using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Resources.Ssrs;
using Infrastructure.DataContract.Resources.Validator;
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
    /// <summary>
    /// Contract de savegarde des paramètres du rapport SSR RPT040.
    /// </summary>
    [DataContract]
    public class PricingPolicyVerificationListReportParametersDataContract : SsrsReportParametersDataContract
    {
        /// <summary>
        /// The report server matches parameters by name, so these four strings have to agree with
        /// the parameter names the report defines; renaming one here alone means that value never
        /// reaches the report.
        /// </summary>
        private const string StartDateParameterName = "StartDate";
        private const string EndDateParameterName = "EndDate";
        private const string CriteriaLine1ParameterName = "CriteriaLine1";
        private const string CriteriaLine2ParameterName = "CriteriaLine2";

        /// <summary>
        /// Constructeur
        /// </summary>
        public PricingPolicyVerificationListReportParametersDataContract()
        {
            // Empty arrays instead of null let the criteria lines start from "no filter chosen". A
            // deserialized instance can still carry null, which is why CriteriaLine2 also checks
            // for null.
            LegalStatuses = new LegalStatusDataContract[0];
            PrescriptionTypes = new PrescriptionType[0];
            ServiceTypes = new ServiceType[0];
        }

        #region Methods

        /// <summary>
        /// Préparer les paramètres pour le rapport SSRS
        /// </summary>
        /// <returns></returns>
        public override ParameterValue[] GetParametersReports()
        {
            // Définir les valeurs des paramètres pour le rapport
            var parameters = new List<ParameterValue>
            {
                new ParameterValue { Name = StartDateParameterName, Value = StartDateLocal.ToString(SsrsDateFormat, CultureInfo.InvariantCulture) },
                new ParameterValue { Name = EndDateParameterName, Value = EndDateLocal.ToString(SsrsDateFormat, CultureInfo.InvariantCulture) },
                new ParameterValue { Name = CriteriaLine1ParameterName, Value = CriteriaLine1 },
                new ParameterValue { Name = CriteriaLine2ParameterName, Value = Take(CriteriaLine2, 300) }
            };

            // Both dates go out in SsrsDateFormat with the invariant culture, so the text the
            // server receives does not change with the user's regional settings.
            return parameters.ToArray();
        }

        #endregion Methods

        #region Properties

        /// <summary>
        /// STARTDATE
        /// </summary>
        [DataMember]
        [Required(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "StartDateRequired")]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "StartDate")]
        [DataType(DataType.Date)]
        [UtcDateValidator]
        [DateRange(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "InvalidStartDate")]
        [StartDate(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes),
            ErrorMessageResourceName = "StartDateGreaterThanEndDate", MaxDayRange = 731)]
        public DateTime StartDate { get; set; }

        /// <summary>
        /// Date de début de période servant à générer al liste
        /// </summary>
        [DataMember]
        public DateTime StartDateLocal { get; set; }

        /// <summary>
        /// ENDDATE
        /// EndDate must be greater than or equal to StartDate
        /// </summary>
        [DataMember]
        [Required(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "EndDateRequired")]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "EndDate")]
        [DataType(DataType.Date)]
        [UtcDateValidator]
        [DateRange(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "InvalidEndDate")]
        [EndDate]
        public DateTime EndDate { get; set; }

        /// <summary>
        /// Date de fin de période servant à générer al liste
        /// </summary>
        [DataMember]
        public DateTime EndDateLocal { get; set; }

        /// <summary>
        /// Liste des statuts légaux pour lesquels on veut les ordonnances.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "LegalStatuses")]
        public LegalStatusDataContract[] LegalStatuses { get; set; }

        /// <summary>
        /// Critère de tri de la liste de rapport
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "OrderBy")]
        public PricingPolicyVerificationListReportOrderBy OrderBy { get; set; }

        /// <summary>
        /// Liste des type d'ordonnances pour lesquels on veut les ordonnances.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "PrescriptionType")]
        public PrescriptionType[] PrescriptionTypes { get; set; }

        /// <summary>
        /// Liste des type de services pour lesquels on veut les ordonnances.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PricingPolicyVerificationListReportParametersDataContractRes), Name = "ServiceTypes")]
        public ServiceType[] ServiceTypes { get; set; }

        /// <summary>
        /// Nom de famille du patient filtrés.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PricingPolicyVerificationListReportParametersDataContractRes), Name = "PatientLastName")]
        [StringLength(50, ErrorMessageResourceType = typeof(StandardValidationMessage), ErrorMessageResourceName = "FieldIsTooLong")]
        public string PatientLastName { get; set; }

        /// <summary>
        /// Liste des tiers
        /// </summary>
        [DataMember]
        public Guid[] ThirdPartiesUniqueIds { get; set; }

        /// <summary>
        /// Description des tiers
        /// </summary>
        [DataMember]
        public string ThirdPartiesNames { get; set; }

        /// <summary>
        /// Liste des politique de tarif
        /// </summary>
        [DataMember]
        public Guid[] PricingPoliciesUniqueIds { get; set; }

        /// <summary>
        /// Description des politique de tarif
        /// </summary>
        [DataMember]
        public string PricingPoliciesNames { get; set; }

        /// <summary>
        /// Liste des code de service
        /// </summary>
        [DataMember]
        public Guid[] ServiceCodesUniqueIds { get; set; }

        /// <summary>
        /// Description des codes de service
        /// </summary>
        [DataMember]
        public string ServiceCodesNames { get; set; }
        #endregion Properties

        #region Critères

        /// <summary>
        /// Retourner la chaine de caractère pour les critères du rapport.
        /// </summary>
        public override string Criteria
        {
            get
            {
                // The two criteria lines are joined with the platform newline. Because
                // CriteriaLine2 is cut to 300 characters only in GetParametersReports, this text
                // can be longer than what the report shows.
                return CriteriaLine1 + System.Environment.NewLine + CriteriaLine2;
            }
        }

        /// <summary>
        /// Retourner la 1re ligne de critères du rapport.
        /// </summary>
        public string CriteriaLine1
        {
            get
            {
                // Créer la liste des critères de période et de tri de la page 1.
                List<string> line1FilterList = new List<string>();
                // The period shown uses the local dates, the same ones sent as the StartDate and
                // EndDate parameters, and not the validated UTC StartDate and EndDate properties.
                line1FilterList.Add(SsrsReportParametersDataContractExtensions.BuildPeriodFromToFilter(StartDateLocal, EndDateLocal));
                // OrderedByLabel ends with a trailing space, so line 1 always ends with a space
                // before any separator that follows.
                line1FilterList.Add(OrderedByLabel);

                // Joindre avec des point-virgule les critères de la page 1.
                return string.Join("; ", line1FilterList);
            }
        }

        /// <summary>
        /// Retourner la 2e ligne de critères du rapport.
        /// </summary>
        public string CriteriaLine2
        {
            get
            {
                // Créer une liste des critères de la page 2.
                List<string> line2FilterList = new List<string>();

                // Ajouter la liste des tiers
                if (!string.IsNullOrEmpty(ThirdPartiesNames))
                {
                    // Only non-empty names are added. Whether the matching Guid arrays hold values
                    // has no effect here, because these lines describe the choice only through the
                    // supplied text.
                    line2FilterList.Add(string.Format("{0}: {1}", GlobalSsrsReportParametersDataContractRes.ThirdParties, ThirdPartiesNames));
                }

                // Ajouter la liste des politiques de tarif
                if (!string.IsNullOrEmpty(PricingPoliciesNames))
                {
                    line2FilterList.Add(string.Format("{0}: {1}", GlobalSsrsReportParametersDataContractRes.PricingPolicies, PricingPoliciesNames));
                }

                // Ajouter la liste des codes de service
                if (!string.IsNullOrEmpty(ServiceCodesNames))
                {
                    line2FilterList.Add(string.Format("{0}: {1}", GlobalSsrsReportParametersDataContractRes.ServiceCode, ServiceCodesNames));
                }

                // Ajouter la liste des statuts légaux.
                if (LegalStatuses != null && LegalStatuses.Any())
                {
                    // The null check must stay ahead of Any(), since Any() throws on a null array
                    // and the constructor's empty array can be replaced by null through
                    // deserialization.
                    line2FilterList.Add(SsrsReportParametersDataContractExtensions.BuildLegalStatusesFilter(LegalStatuses));
                }

                // Ajouter la liste des type d'ordonnance à inclure.
                if (PrescriptionTypes != null && PrescriptionTypes.Any())
                {
                    line2FilterList.Add(SsrsReportParametersDataContractExtensions.BuildPrescriptionTypesFilter(PrescriptionTypes));
                }

                // Ajouter les types de service (nouvelles ordonnances et renouvellements)
                if (ServiceTypes != null && ServiceTypes.Any())
                {
                    // This line always starts with the "Including" label. If ServiceTypes holds
                    // only values other than New and Refill, the label is added with nothing after
                    // it.
                    string strLine4Value = string.Format("{0} ", PricingPolicyVerificationListReportParametersDataContractRes.Including);
                    // Both flags produce one combined phrase, for example "Including new Rx and
                    // refills", instead of two separate entries. Duplicate values in the array
                    // have no effect on the result.
                    if (ServiceTypes.Contains(ServiceType.NewRx) && ServiceTypes.Contains(ServiceType.Refill))
                    {
                        strLine4Value += string.Format("{0} {1} {2}", PricingPolicyVerificationListReportParametersDataContractRes.NewRx, PricingPolicyVerificationListReportParametersDataContractRes.And, PricingPolicyVerificationListReportParametersDataContractRes.Refills);
                    }
                    else if (ServiceTypes.Contains(ServiceType.NewRx))
                    {
                        strLine4Value += PricingPolicyVerificationListReportParametersDataContractRes.NewRx;
                    }
                    else if (ServiceTypes.Contains(ServiceType.Refill))
                    {
                        strLine4Value += PricingPolicyVerificationListReportParametersDataContractRes.Refills;
                    }

                    line2FilterList.Add(strLine4Value);
                }

                // Ajouter le nom de famille du patient
                if (!string.IsNullOrEmpty(PatientLastName))
                {
                    // PatientLastName is inserted as it was entered. The StringLength attribute
                    // limits it to 50 characters only when validation runs.
                    line2FilterList.Add(string.Format("{0}: {1}", PricingPolicyVerificationListReportParametersDataContractRes.PatientLastName, PatientLastName));
                }

                // Joindre avec des point-virgule les critères de la page 2.
                return string.Join("; ", line2FilterList);
            }
        }

        /// <summary>
        /// Retourner la description du tri du rapport.
        /// </summary>
        public string OrderedByLabel
        {
            get
            {
                // The trailing space in the format is part of the returned label, and callers get
                // it exactly as shown.
                return string.Format("{0} {1} ",
                    PricingPolicyVerificationListReportParametersDataContractRes.OrderBy,
                    EnumHelper<PricingPolicyVerificationListReportOrderBy>.GetLocalizedText(OrderBy, null));
            }
        }

        #endregion Critères
    }
}
