/*
 * Carries a lightweight view of a patient for serialization: identity, names, gender, language,
 * birth date, type, status, and only the thumbnail bytes of the picture. The constructor builds
 * the summary from a full PatientDataContract, and ToPatientDataContract rebuilds a partial one
 * from it. Fields that the summary does not hold are left as the new PatientDataContract sets
 * them.
 */
using System;
using System.Runtime.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Patient.Enum;
using Infrastructure.DataContract.Interface;
using Pharmacy.DataContract.Ressource.Patient;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Interface;
using Pharmacy.DataContract.File;
using Infrastructure.DataContract.Validator;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class PatientSummaryDataContract : DataContractBase, IPersonDataContract
    {
        public PatientSummaryDataContract()
        {
        }

        /// <summary>
        /// Expects a non-null patient, since its members are read without a check. The picture is
        /// reduced to its thumbnail data, which is null when there is no picture or no thumbnail.
        /// PictureUniqueId is Guid.Empty only when there is no picture at all.
        /// </summary>
        public PatientSummaryDataContract(PatientDataContract patient)
        {
            this.Id = patient.Id;
            this.UniqueId = patient.UniqueId;
            this.FirstName = patient.FirstName;
            this.AlterFirstName = patient.AlterFirstName;
            this.MiddleName = patient.MiddleName;
            this.LastName = patient.LastName;
            this.AlterLastName = patient.AlterLastName;
            this.Gender = patient.Gender;
            this.Language = patient.Language;
            this.BirthDate = patient.BirthDate;
            this.Picture = (patient.Picture != null && patient.Picture.Thumbnail != null) ? patient.Picture.Thumbnail.Data : null;
            this.PictureUniqueId = (patient.Picture == null) ? Guid.Empty : patient.Picture.UniqueId;
            this.Type = patient.Type;
            this.Status = patient.Status;
        }

        /// <summary>
        /// Returns a new PatientDataContract holding only the summary's fields. A picture is
        /// rebuilt only when thumbnail bytes exist. For example, a patient whose picture has
        /// UniqueId G but no thumbnail gives a summary with Picture null and PictureUniqueId G, and
        /// the rebuilt contract then has no picture.
        /// </summary>
        public PatientDataContract ToPatientDataContract()
        {
            PatientDataContract patientDataContract = new PatientDataContract();
            patientDataContract.Id = this.Id;
            patientDataContract.UniqueId = this.UniqueId;
            patientDataContract.FirstName = this.FirstName;
            patientDataContract.AlterFirstName = this.AlterFirstName;
            patientDataContract.MiddleName = this.MiddleName;
            patientDataContract.LastName = this.LastName;
            patientDataContract.AlterLastName = this.AlterLastName;
            patientDataContract.Gender = this.Gender;
            patientDataContract.Language = this.Language;
            patientDataContract.BirthDate = this.BirthDate;
            if (this.Picture != null)
            {
                patientDataContract.Picture = new FileInfoDataContract
                {
                    UniqueId = this.PictureUniqueId,
                    Thumbnail = new FileDataContract
                    {
                        Data = this.Picture
                    }
                };
            }
            patientDataContract.Type = this.Type;
            patientDataContract.Status = this.Status;
            return patientDataContract;
        }

        [DataMember]
        public string FirstName { get; set; }
        [DataMember]
        public string AlterFirstName { get; set; }
        /// <summary>
        /// Read-only alias of AlterFirstName; it has no DataMember, so it is not serialized
        /// separately.
        /// </summary>
        public string AlternateFirstName
        {
            get { return AlterFirstName; }
        }

        [DataMember]
        public string LastName { get; set; }
        [DataMember]
        public string AlterLastName { get; set; }
        /// <summary>
        /// Read-only alias of AlterLastName, likewise not serialized.
        /// </summary>
        public string AlternateLastName
        {
            get { return AlterLastName; }
        }

        [DataMember]
        public string MiddleName { get; set; }
        [DataMember]
        public PersonGender Gender { get; set; }
        [DataMember]
        public EnumLanguage Language { get; set; }
        [DataMember]
        public DateTime? BirthDate { get; set; }
        /// <summary>
        /// Holds the thumbnail bytes only, not the full image.
        /// </summary>
        [DataMember]
        public byte[] Picture { get; set; }
        [DataMember]
        public Guid PictureUniqueId { get; set; }
        [DataMember]
        public PersonType Type { get; set; }
        [DataMember]
        public Status Status { get; set; }
    }
}
