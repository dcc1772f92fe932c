/*
 * Carries a patient id and a prescription service id as serialized report inputs. Criteria returns
 * null, so this report gets no criteria text, and parameter building is left to the base class.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution;

namespace Infrastructure.DataContract.Ssrs
{
    [DataContract]
    public class PatientAdvicesReportParametersDataContract : SsrsReportParametersDataContract
    {
        [DataMember]
        public Guid PatientUniqueId { get; set; }

        [DataMember]
        public Guid PrescriptionServiceUniqueId { get; set; }

        public override string Criteria
        {
            get { return null; }
        }
    }
}
