/*
 * Carries the identifiers for an authorization code request report, though only
 * IsForSpecificProduct is passed to the report server.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution;

namespace Infrastructure.DataContract.Ssrs
{
    [DataContract]
    public class AuthorizationCodeRequestReportParametersDataContract : SsrsReportParametersDataContract
    {
        private const string IsForSpecificProductName = "IsForSpecificProduct";
        

        /// <summary>
        /// Sends a single parameter whose value is the bool's ToString output, "True" or "False".
        /// The patient, professional, prescription service and product ids are not included in this
        /// array.
        /// </summary>
        public override ParameterValue[] GetParametersReports()
        {
            var parameters = new List<ParameterValue>
            {
                new ParameterValue() {Name = IsForSpecificProductName, Value = IsForSpecificProduct.ToString()}
            };

            return parameters.ToArray();
        }

        [DataMember]
        public Guid? PrescriptionServiceUniqueId { get; set; }
        
        [DataMember]
        public Guid PatientUniqueId { get; set; }

        [DataMember]
        public Guid HealthProfessionalUniqueId { get; set; }

        [DataMember]
        public bool IsForSpecificProduct { get; set; }

        [DataMember]
        public Guid? ProductUniqueId { get; set; }
                
        /// <summary>
        /// Null means this report supplies no criteria text.
        /// </summary>
        public override string Criteria
        {
            get { return null; }
        }
    }
}
