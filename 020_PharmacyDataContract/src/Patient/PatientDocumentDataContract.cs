/*
 * Describes a patient document: a reference to the patient, its number and type, creator, creation
 * date, note, optional health professional, product, priority with a communication reason, and
 * detail lines linking prescriptions. The extension class turns the priority and the reason into
 * one display string.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.Common.Extension;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Patient.Enum;

namespace Pharmacy.DataContract.Patient
{
    public class PatientDocumentDataContract : DataContractBase
    {
        [DataMember]
        public DataContractBase Patient { get; set; }

        [DataMember]
        public long Number { get; set; }

        [DataMember]
        public PatientDocumentType DocumentType { get; set; }

        [DataMember]
        public Guid CreationUserUniqueId { get; set; }

        [DataMember]
        public DateTime CreationDate { get; set; }

        [DataMember]
        public string Note { get; set; }

        [DataMember]
        public Guid? HealthProfessionalUniqueId { get; set; }

        [DataMember]
        public string Product { get; set; }

        [DataMember]
        public PatientDocumentPriority Priority { get; set; }

        [DataMember]
        public string CommunicationReason { get; set; }

        [DataMember]
        public List<PatientDocumentDetailDataContract> Details { get; set; }

        [DataMember]
        public HealthProfessionalDataContract HealthProfessional { get; set; }

        [DataMember]
        public string CreationUserFullName { get; set; }
    }

    public static class PatientDocumentDataContractExtensions
    {
        /// <summary>
        /// Returns null for a null document or for priority None; otherwise joins the enum member
        /// name and the reason with " : ", so a priority named P with reason R gives "P : R", and a
        /// null reason leaves the text ending in " : ".
        /// </summary>
        public static string PriorityDisplayText(this PatientDocumentDataContract patientDocument)
        {
            if (patientDocument == null || patientDocument.Priority == PatientDocumentPriority.None)
            {
                return null;
            }

            return $"{patientDocument.Priority.ToString()} : {patientDocument.CommunicationReason}";
        }
    }
}
