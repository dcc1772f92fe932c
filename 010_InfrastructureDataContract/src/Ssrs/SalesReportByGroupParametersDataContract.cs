using Infrastructure.DataContract.Resources.Ssrs;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution;

namespace Infrastructure.DataContract.Ssrs
{
    /// <summary>
    /// Contrato de datos para la generación del reporte de ventas por grupo
    /// </summary>
    [DataContract]
    public class SalesReportByGroupParametersDataContract : BaseSalesReportParametersDataContract
    {
        /// <summary>
        /// Sent as the report server parameter name, so it has to match the name the report
        /// expects.
        /// </summary>
        private const string IncludePricingPoliciesParameterName = "IncludePricingPolicies";

        /// <summary>
        /// Constructor por defecto
        /// </summary>
        public SalesReportByGroupParametersDataContract()
        {
        }

        /// <summary>
        /// Constructor de copia.
        /// </summary>
        /// <param name="dataContract">
        /// Contrato origen para la copia.
        /// </param>
        public SalesReportByGroupParametersDataContract(SalesReportByGroupParametersDataContract dataContract)
        {
            // Throws NullReferenceException when dataContract is null; CopyTo fills both this
            // class's fields and the base fields.
            dataContract.CopyTo(this);
        }

        #region Methods

        /// <summary>
        /// Obtiene la lista de parámetros del reporte.
        /// </summary>
        /// <returns>
        /// Lista de parámetros del reporte.
        /// </returns>
        public override ParameterValue[] GetParametersReports()
        {
            List<ParameterValue> parameters = base.GetParametersReports().ToList();
            // Appended after the base parameters, so the base list's order is unchanged.
            parameters.Add(new ParameterValue
            {
                Name = IncludePricingPoliciesParameterName,
                Value = IncludePricingPolicies.ToString()
            });

            return parameters.ToArray();
        }

        #endregion
        #region Properties

        /// <summary>
        /// Lista de filtros aplicados en el reporte
        /// </summary>
        public override List<string> FilterList
        {
            get
            {
                var result = base.FilterList;

                // Only GroupNames decides whether the groups line appears; a contract with
                // GroupUniqueIds but no names shows no groups filter.
                if (!string.IsNullOrEmpty(GroupNames))
                {
                    result.Add(string.Format("{0}: {1}", GlobalSsrsReportParametersDataContractRes.Groups, GroupNames));
                }

                return result;
            }
        }

        /// <summary>
        /// Identificadores únicos de los grupos a consultar en el reporte
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes),  Name = "Groups")]
        public Guid[] GroupUniqueIds { get; set; }
        
        /// <summary>
        /// Nombre de los grupos a consultar en el reporte
        /// </summary>
        [DataMember]
        public string GroupNames { get; set; }

        /// <summary>
        /// Incluir políticas de precio en el reporte
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "IncludePricingPolicies")]
        public bool IncludePricingPolicies { get; set; }

        #endregion

        #region Copy methods

        /// <summary>
        /// Copia los datos del objeto en el destino.
        /// </summary>
        /// <param name="destination">
        /// Objeto para almacenar los datos.
        /// </param>
        public void CopyTo(SalesReportByGroupParametersDataContract destination)
        {
            // Array reference is shared, not cloned, so changing an element through either
            // contract shows in both.
            destination.GroupUniqueIds = GroupUniqueIds;
            destination.GroupNames = GroupNames;
            destination.IncludePricingPolicies = IncludePricingPolicies;

            // Passing the derived destination lets the base class copy its own fields into the
            // same object.
            base.CopyTo(destination);
        }
        #endregion
    }
}
