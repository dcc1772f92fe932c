/*
 * Holds the inputs for the refill authorization report and maps six of them to SSRS parameters.
 * Other members, such as Patient, Prescriptions and the pharmacist and clinical flags, are carried
 * through serialization only and do not appear in GetParametersReports. PriorityDescription is
 * computed from Priority and CommunicationReason. Criteria is always null, so this report has no
 * printable filter summary.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Prescription;
using Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Ssrs
{
    [DataContract]
    public class RefillAuthorizationReportParameterDataContract : SsrsReportParametersDataContract
    {
        const string CommentParameterName = @"Comment";
        const string IncludeAdditionalInfoParameterName = @"IncludeAdditionalInfo";
        const string PharmacistInitialsParameterName = @"PharmacistInitials";
        const string RequestDateParameterName = @"RequestDate";
        const string DocumentBarcodeDataParameterName = @"DocumentBarcodeData";
        const string PriorityDescriptionParameterName = @"PriorityDescription";

        /// <summary>
        /// IncludeAdditionalInfo is sent as bool.ToString(), which gives "True" or "False".
        /// RequestDate is passed on as the string it already holds, with no date formatting.
        /// </summary>
        public override ParameterValue[] GetParametersReports()
        {
            var parameters = new List<ParameterValue>
            {
                    new ParameterValue{ Name = CommentParameterName, Value = this.CommentParam },
                    new ParameterValue{ Name = IncludeAdditionalInfoParameterName, Value = this.IncludeAdditionalInfo.ToString()},
                    new ParameterValue{ Name = PharmacistInitialsParameterName, Value = this.PharmacistInitials},
                    new ParameterValue{ Name = RequestDateParameterName, Value = this.RequestDate},
                    new ParameterValue{ Name = DocumentBarcodeDataParameterName, Value = this.DocumentBarcodeData},
                    new ParameterValue{ Name = PriorityDescriptionParameterName, Value = this.PriorityDescription }
            };

            return parameters.ToArray();
        }

        [DataMember]
        public DataContractBase Patient { get; set; }

        [DataMember]
        public List<HealthProfessionalPrescriptionsDataContract> Prescriptions { get; set; }

        [DataMember]
        public string CommentParam { get; set; }

        [DataMember]
        public string DocumentBarcodeData { get; set; }

        [DataMember]
        public bool IncludeAdditionalInfo { get; set; }

        [DataMember]
        public bool HidePharmacist { get; set; }

        [DataMember]
        public bool IncludePharmacistInitials { get; set; }

        [DataMember]
        public bool IncludeRequestDate { get; set; }

        [DataMember]
        public string PharmacistInitials { get; set; }

        [DataMember]
        public string RequestDate { get; set; }

        [DataMember]
        public bool IncludeClinicalInformation { get; set; }

        [DataMember]
        public PatientDocumentPriority Priority { get; set; }

        [DataMember]
        public string CommunicationReason { get; set; }

        [DataMember]
        public string PriorityDescription
        {
            get
            {
                // PatientDocumentPriority.None yields null, so the report gets no priority text.
                if (Priority == PatientDocumentPriority.None)
                {
                    return null;
                }

                // Uses the enum member name, not a localized text, followed by the reason: a
                // member X with reason R gives "X : R". A null reason leaves nothing after the
                // colon.
                return string.Format(
                    "{0} : {1}",
                    this.Priority.ToString(),
                    this.CommunicationReason);
            }
        }

        public override string Criteria
        {
            get { return null; }
        }
    }
}
