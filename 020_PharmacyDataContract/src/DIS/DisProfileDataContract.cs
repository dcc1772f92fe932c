/*
 * A DIS patient profile snapshot. It holds demographics, three prescription summary lists,
 * clinical problems, medical conditions, vaccinations, professional services, observations and
 * notes, plus sync timestamps and status flags. Clone makes a shallow copy of every property,
 * including Id and UniqueId from DataContractBase, so the clone shares each list and nested object
 * with the source.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Patient;
using System.Runtime.Serialization;
using Infrastructure.Common.Search;

namespace Pharmacy.DataContract.DIS
{
	[DataContract]
    public class DisProfileDataContract : DataContractBase
    {
        /// <summary>
        /// This is nullable, so null, true and false are three distinct states, and Clone carries
        /// each one through unchanged.
        /// </summary>
        [DataMember]
        public bool? IsSynchronized { get; set; }
        
        [DataMember]
        public PatientDisSearchResultDataContract Demographic { get; set; }
        
        /// <summary>
        /// RxSummary, DeviceSummary and RxSummaryUnfilled have the same element type, so the list a
        /// summary sits in is all that tells them apart here.
        /// </summary>
        [DataMember]
        public List<DisPrescriptionServiceSummaryDataContract> RxSummary { get; set; }
        
        [DataMember]
        public List<DisPrescriptionServiceSummaryDataContract> DeviceSummary { get; set; }
        
        [DataMember]
        public List<DisPrescriptionServiceSummaryDataContract> RxSummaryUnfilled { get; set; }
        
        [DataMember]
        public List<DisClinicalProblemsDataContract> ClinicalProblems { get; set; }
        
        [DataMember]
        public List<DisMedicalConditionDataContract> MedicalConditions { get; set; }
        
        [DataMember]
        public List<DisVaccinationDataContract> Vaccinations { get; set; }
        
        [DataMember]
        public List<DisPatientProfessionalServiceDataContract> ProfessionalServices { get; set; }

        [DataMember]
        public List<DisObservationDataContract> Observations { get; set; }
		
		[DataMember]
		public Note.NoteDataContract Notes { get; set; }

        [DataMember]
        public DateTime? PreviousDisUpdate { get; set; }

        [DataMember]
        public DateTime? LastSync { get; set; }

        [DataMember]
        public string SecondaryPhn { get; set; }

        /// <summary>
        /// Unlike the nullable flags around it, this is a plain bool, so it always has a value and
        /// defaults to false.
        /// </summary>
        [DataMember]
        public bool IsMaskedDataIncluded { get; set; }

        [DataMember]
        public bool? IsProfileDataSavedSeparately { get; set; }

        /// <summary>
        /// This is not a DataMember, so DataContractSerializer drops it and it returns to the enum
        /// default after a round trip. In memory, Clone still copies it.
        /// </summary>
        public DisProfileDataType SaveDataType { get; set; }

        [DataMember]
        public bool? AsyncCallsComplete { get; set; }

        [DataMember]
        public bool? DisAddPatientIsQueued { get; set; }

        /// <summary>
        /// This is not an override and returns the concrete type. Adding an item to clone.RxSummary
        /// also adds it to the source's RxSummary, since both point to the same List.
        /// </summary>
        public DisProfileDataContract Clone()
        {
            return new DisProfileDataContract()
            {
                Id = this.Id,
                UniqueId = this.UniqueId,
                IsSynchronized = this.IsSynchronized,
                Demographic = this.Demographic,
                RxSummary = this.RxSummary,
                DeviceSummary = this.DeviceSummary,
                RxSummaryUnfilled = this.RxSummaryUnfilled,
                ClinicalProblems = this.ClinicalProblems,
                MedicalConditions = this.MedicalConditions,
                Vaccinations = this.Vaccinations,
                ProfessionalServices = this.ProfessionalServices,
                Observations = this.Observations,
                Notes = this.Notes,
                PreviousDisUpdate = this.PreviousDisUpdate,
                LastSync = this.LastSync,
                SecondaryPhn = this.SecondaryPhn,
                IsMaskedDataIncluded = this.IsMaskedDataIncluded,
                IsProfileDataSavedSeparately = this.IsProfileDataSavedSeparately,
                SaveDataType = this.SaveDataType,
                AsyncCallsComplete = this.AsyncCallsComplete,
                DisAddPatientIsQueued = this.DisAddPatientIsQueued
            };
        }
    }
}
