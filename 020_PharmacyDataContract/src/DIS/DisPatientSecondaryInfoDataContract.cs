/*
 * Groups secondary patient data: a secondary PHN, a note, allergies, professional services and
 * prescription summaries, all sent as data members.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Prescription;
using Infrastructure.DataContract;
using Infrastructure.DataContract.DIS;

namespace Pharmacy.DataContract.DIS
{
    [DataContract]
    public class DisPatientSecondaryInfoDataContract : DataContractBase
    {
        /// <summary>
        /// No validator attribute is set here, so attribute-based validation does not inspect this
        /// value.
        /// </summary>
        [DataMember]
        public string SecondaryPhn { get; set; }

        /// <summary>
        /// Enterprise Library's ObjectValidator runs the validators declared on NoteDataContract
        /// itself. The ObjectCollectionValidator on each list below does the same for every
        /// element.
        /// </summary>
        [DataMember]
        [ObjectValidator(MessageTemplate = "ObjectValidator")]
        public NoteDataContract Note { get; set; }

        [DataMember]
        [ObjectCollectionValidator(MessageTemplate = "ObjectValidator")]
        public List<DisClinicalProblemsDataContract> Allergies { get; set; }

        [DataMember]
        [ObjectCollectionValidator(MessageTemplate = "ObjectValidator")]
        public List<DisPatientProfessionalServiceDataContract> ProfessionalServices { get; set; }

        [DataMember]
        [ObjectCollectionValidator(MessageTemplate = "ObjectValidator")]
        public List<DisPrescriptionServiceSummaryDataContract> DisPrescriptionService { get; set; }
    }
}
