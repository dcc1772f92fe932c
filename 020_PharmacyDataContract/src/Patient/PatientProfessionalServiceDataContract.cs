/*
 * Record of a professional service given to a patient: service type, consultation start and
 * optional end, note, status, the requesting and responsible professionals with their licenses,
 * entry date, location and DIS tracking fields. The System property reports Local and is virtual.
 * DisPatientProfessionalServiceDataContract is declared as both a KnownType and an XmlInclude, so
 * the data-contract and XML serializers accept it wherever this type is expected. Cloning is split
 * in two: Clone() creates the new object, and Clone(target) copies values onto an existing
 * instance, so a derived contract can create its own type, fill the shared part and then add its
 * own members.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Validator;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Interface;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.DataContract.Ressource.Patient;
using System.Xml.Serialization;

namespace Pharmacy.DataContract.Patient
{
	[DataContract]
	[KnownType(typeof(DisPatientProfessionalServiceDataContract))]
	[XmlInclude(typeof(DisPatientProfessionalServiceDataContract))]
	public class PatientProfessionalServiceDataContract : DataContractBase, IDisDataContract, ICloneable<PatientProfessionalServiceDataContract>, IPatientProfileInfoWithNote
	{
		/// <summary>
		/// The patient is held only as a base contract reference. Clone copies it through
		/// ToDataContractBase, not by sharing the reference.
		/// </summary>
		[DataMember]
		public DataContractBase PatientId { get; set; }

		[DataMember]
		[Required(ErrorMessageResourceType = typeof(PatientProfessionalServiceDataContractRes), ErrorMessageResourceName = "CodeRequired")]
		public Guid TypeUniqueId { get; set; }

		[DataMember]
		public string MaskedCode { get; set; }

		[DataMember]
		[Required(ErrorMessageResourceType = typeof(PatientProfessionalServiceDataContractRes), ErrorMessageResourceName = "ConsultationTimeRequired")]
		public DateTime ConsultationTime { get; set; }

		[DataMember]
		public DateTime? ConsultationTimeEnd { get; set; }

		[DataMember]
		public NoteDataContract Note { get; set; }

		[DataMember]
		[ValidEnumValidator]
		public ClinicalInformationItemStatus Status { get; set; }

		[DataMember]
		public HealthProfessionalDataContract RequestedBy { get; set; }

		[DataMember]
		public HealthProfessionalLicenseDataContract RequestedByLicense{ get; set;}

		[DataMember]
		public CodesetDataContract RequestedByProfessionalTypeCodeset { get; set; }

		[DataMember]
		public UserIdentifierDataContract CreationUserIdentifier { get; set; }

		[DataMember]
		public HealthProfessionalDataContract Responsible { get; set; }

		[DataMember]
		public HealthProfessionalLicenseDataContract ResponsibleLicense { get; set; }

		[DataMember]
		[Required(ErrorMessageResourceType = typeof(PatientProfessionalServiceDataContractRes), ErrorMessageResourceName = "CreationDateRequired")]
		public DateTime DataEnterDate { get; set; }

		[DataMember]
		public string ServiceLocationAddress { get; set; }

		/// <summary>
		/// Always Local in this class. Being virtual, a derived contract can report a different
		/// system.
		/// </summary>
		public virtual InformationSystem System { get { return InformationSystem.Local; } }

		#region DIS fields

		[DataMember]
		public string DisNumber {get;set;}

		[DataMember]
		public string DisUndoMessageId { get; set; }

		[DataMember]
		public bool IsSetAsOfflineMode { get; set; }

		/// <summary>
		/// if true, a patient profesionnal service is exclued from DIS
		/// </summary>
		[DataMember]
		public bool DisExcluded { get; set; }

		#endregion

		/// <summary>
		/// Always builds an instance of this exact type and fills it through Clone(target).
		/// </summary>
		public object Clone()
		{
			var reslt = new PatientProfessionalServiceDataContract();
			Clone(reslt);
			return reslt;
		}

		//RqProtocol to clone other properties of a class that inherits from PatientProfessionalServiceDataContract
		public void Clone(PatientProfessionalServiceDataContract patientProfessionalServiceDataContract)
		{
			// MaskedCode, Code, RequestedByLicense, RequestedByProfessionalTypeCodeset and
			// ResponsibleLicense are not assigned here, so the target keeps whatever values it
			// already had for them.
			patientProfessionalServiceDataContract.Id = Id;
			patientProfessionalServiceDataContract.UniqueId = UniqueId;
			patientProfessionalServiceDataContract.TypeUniqueId = TypeUniqueId;
			patientProfessionalServiceDataContract.ConsultationTime = ConsultationTime;
			patientProfessionalServiceDataContract.ConsultationTimeEnd = ConsultationTimeEnd;
			patientProfessionalServiceDataContract.DataEnterDate = DataEnterDate;
			patientProfessionalServiceDataContract.DisNumber = DisNumber;
			patientProfessionalServiceDataContract.DisUndoMessageId = DisUndoMessageId;
			patientProfessionalServiceDataContract.IsSetAsOfflineMode = IsSetAsOfflineMode;
			patientProfessionalServiceDataContract.PatientId = PatientId != null ? PatientId.ToDataContractBase() : null;
			// Each reference member is replaced by its own clone, or null when the source is null,
			// so the copy does not share professionals or the note with the original.
			patientProfessionalServiceDataContract.RequestedBy = RequestedBy != null ? RequestedBy.Clone() as HealthProfessionalDataContract : null;
			patientProfessionalServiceDataContract.Responsible = Responsible != null ? Responsible.Clone() as HealthProfessionalDataContract : null;
			patientProfessionalServiceDataContract.ServiceLocationAddress = ServiceLocationAddress;
			patientProfessionalServiceDataContract.Note = (Note != null ? Note.Clone() as NoteDataContract : null);
			patientProfessionalServiceDataContract.Status = Status;
			patientProfessionalServiceDataContract.DisExcluded = DisExcluded;
			// The creation user is rebuilt from only Id, UniqueId and UserName, not cloned as a
			// whole.
			patientProfessionalServiceDataContract.CreationUserIdentifier = CreationUserIdentifier == null ? null : new UserIdentifierDataContract()
			{
				Id = CreationUserIdentifier.Id,
				UniqueId = CreationUserIdentifier.UniqueId,
				UserName = CreationUserIdentifier.UserName
			};
		}

		/// <summary>
		/// Code has no DataMember attribute, so DataContractSerializer leaves it out, and Clone
		/// does not copy it.
		/// </summary>
		public string Code { get; set; }

	}
}
