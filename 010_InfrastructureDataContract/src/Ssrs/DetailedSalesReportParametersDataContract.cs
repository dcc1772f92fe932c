using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Enum.ReportGroups;
using Infrastructure.DataContract.Resources.Ssrs;
using Infrastructure.DataContract.Resources.Ssrs.ReportGroups;
using Infrastructure.DataContract.Validator;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.Ssrs
{
    /// <summary>
    /// Contrat de savegarde des paramètres pour les rapports de listes de ventes.
    /// </summary>
    [KnownType(typeof(PatientDetailedSalesReportParametersDataContract))]
    [XmlInclude(typeof(PatientDetailedSalesReportParametersDataContract))]
    [DataContract]
    public class DetailedSalesReportParametersDataContract : BaseSalesReportParametersDataContract
    {
        #region Constantes

        /// <summary>
        /// The name must match the report parameter. The value is sent as bool.ToString(), which
        /// gives "True" or "False".
        /// </summary>
        private const string IncludePhnParameterName = "IncludePhn";

        #endregion Constantes

        #region Methods

        /// <summary>
        /// Préparer les paramètres pour le rapport SSRS
        /// </summary>
        /// <returns></returns>
        public override Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution.ParameterValue[] GetParametersReports()
        {
            // Définir les valeurs des paramètres communs pour le rapport
            List<Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution.ParameterValue> parameters = base.GetParametersReports().ToList();

            // Définir les valeurs des paramètres spécifiques pour ce rapport
            parameters.AddRange(new List<Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution.ParameterValue>
                {
                    new Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution.ParameterValue { Name = IncludePhnParameterName, Value = IncludePhn.ToString() }
                });

            // The base parameters come first and IncludePhn is appended after them, so a parameter
            // with the same name in the base list would end up in the array twice.
            return parameters.ToArray();
        }

        #endregion Methods

        #region Properties

        /// <summary>
        /// Indiquer si les manufacturiers qui ont rejeté l'ordonnance/renouvellement doit être afficher avec la raison de refus LIS
        /// en plus des manufacturiers qui ont accepté l'ordonnance/renouvellement
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(DetailedSalesReportParametersDataContractRes), Name = "IncludePhn")]
        public bool IncludePhn { get; set; }

        #endregion Properties

        #region Critères

        /// <summary>
        /// Liste d'énoncés des filtres appliqués sur le rapport.
        /// </summary>
        public override List<string> FilterList
        {
            get
            {
                // Obtenir la liste des critères de base.
                List<string> list = base.FilterList;

                // Ajouter les critères optionnels de ce rapport
                if (IncludePhn)
                {
                    // The PHN line is added only when it applies, appended after the base criteria
                    // in the list returned by the base property.
                    list.Add(DetailedSalesReportParametersDataContractRes.PhnIncluded);
                }

                return list;
            }
        }

        #endregion Critères

        #region Methods

        /// <summary>
        /// Copy values to destination instance
        /// </summary>
        /// <param name="destination"></param>
        public void CopyTo(DetailedSalesReportParametersDataContract destination)
        {
            // This class's own field is set first, and then the base class copies the shared
            // fields into the same destination. A null destination throws on this first
            // assignment.
            destination.IncludePhn = IncludePhn;
            base.CopyTo(destination);
        }

        #endregion
    }
}
