/*
 * Carries the content of a professional communication for its report: patient, prescription
 * services, recipient, comments, responsible pharmacist details and a priority.
 * GetParametersReports sends only four text values. The patient, services and recipient are
 * serialized with the contract but not sent as parameters here, and Criteria returns null.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Ssrs
{
    [DataContract]
    public class ProfessionalCommunicationReportParameterDataContract : SsrsReportParametersDataContract
    {
        [DataMember]
        public DataContractBase Patient { get; set; }

        [DataMember]
        public List<DataContractBase> PrescriptionServices { get; set; }

        [DataMember]
        public HealthProfessionalDataContract Recipient { get; set; }

        [DataMember]
        public String Comments { get; set; }

        [DataMember]
        public String ResponsiblePharmacistFullName { get; set; }

        [DataMember]
        public String ResponsiblePharmacistLicence { get; set; }

        [DataMember]
        public PatientDocumentPriority Priority { get; set; }

        [DataMember]
        public String CommunicationReason { get; set; }

        /// <summary>
        /// Computed from Priority and CommunicationReason on every read. The empty private setter
        /// satisfies DataContractSerializer, which needs a setter on a DataMember property; any
        /// incoming value is discarded. Priority None yields null. Otherwise Priority.ToString()
        /// gives the enum member name, not localized text, as "&lt;member&gt; : &lt;reason&gt;"
        /// with a space before the colon.
        /// </summary>
        [DataMember]
        public String PriorityDescription
        {
            get
            {
                if (Priority == PatientDocumentPriority.None)
                {
                    return null;
                }

                return String.Format("{0} : {1}", Priority.ToString(), CommunicationReason);
            }
            private set { }
        }

        private const String CommentsParameterName = "Comments";
        private const String ResponsiblePharmacistFullNameParameterName = "ResponsiblePharmacistFullName";
        private const String ResponsiblePharmacistLicenceParameterName = "ResponsiblePharmacistLicence";
        private const String PriorityDescriptionParameterName = "PriorityDescription";

        /// <summary>
        /// Values are passed as they are, with no Take limit; a null PriorityDescription is sent as
        /// a null value.
        /// </summary>
        public override ParameterValue[] GetParametersReports()
        {
            return new List<ParameterValue>() {
                new ParameterValue(){ Name = CommentsParameterName, Value = Comments},
                new ParameterValue(){ Name = ResponsiblePharmacistFullNameParameterName, Value = ResponsiblePharmacistFullName},
                new ParameterValue(){ Name = ResponsiblePharmacistLicenceParameterName, Value = ResponsiblePharmacistLicence},
                new ParameterValue(){ Name = PriorityDescriptionParameterName, Value = PriorityDescription},
            }.ToArray();
        }

        public override String Criteria
        {
            get { return null; }
        }
    }
}
