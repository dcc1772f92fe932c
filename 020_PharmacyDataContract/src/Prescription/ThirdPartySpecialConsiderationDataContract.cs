/*
 * Links a special consideration to a third party, an insurance card and a prescription or
 * professional service, along with its code, date range, exception drug code and note. Clone
 * builds a new instance in which the DataContractBase references go through ToDataContractBase,
 * SpecialConsideration and Note go through their own Clone, and the remaining members are assigned
 * directly.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Validator;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Validator;
using System;
using System.Runtime.Serialization;


namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class ThirdPartySpecialConsiderationDataContract : DataContractBase, ICloneable
    {
        #region Properties

        [DataMember]
        public DataContractBase PrescriptionService { get; set; }

        [DataMember]
        public DataContractBase ProfessionalService { get; set; }

        [DataMember]
        public DataContractBase PatientInsuranceCard { get; set; }

        [DataMember]
        public SpecialConsiderationThirdParty SpecialConsiderationThirdParty { get; set; }

        [DataMember]
        public Guid CardUniqueId { get; set; }

        /// <summary>
        /// The code is checked by SpecialConsiderationCodeValidator. The input masks give a
        /// six-character default, with per-type patterns of eight characters for TherapeuticClass,
        /// two for SpecialClinic and six for ExceptionCDProgram.
        /// </summary>
        [DataMember]
        [SpecialConsiderationCodeValidator, InputMask("aaaaaa"), InputMask(SpecialConsiderationType.TherapeuticClass, "########"), InputMask(SpecialConsiderationType.SpecialClinic, "aa"), InputMask(SpecialConsiderationType.ExceptionCDProgram, "aaaaaa")]
        public string SpecialConsiderationCode { get; set; }

        /// <summary>
        /// Unlike ThirdPartyUniqueId and CardUniqueId, this is held as a DataContractBase rather
        /// than a Guid.
        /// </summary>
        [DataMember]
        public DataContractBase SpecialConsiderationId { get; set; }

        [DataMember]
        public SpecialConsiderationDataContract SpecialConsideration { get; set; }

        [DataMember]
        public Guid ThirdPartyUniqueId { get; set; }

        [DataMember]
        public AdjudicatorAgreementType AdjudicatorAgreementType { get; set; }

        [DataMember]
        public DateTime? StartDate { get; set; }

        [DataMember]
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// ExceptionDrugCode is limited to 50 characters.
        /// </summary>
        [DataMember, NullStringLengthValidator(50)]
        public string ExceptionDrugCode { get; set; }

        [DataMember]
        public NoteDataContract Note { get; set; }

        [DataMember]
        public SpecialConsiderationAutomaticSelection AutomaticSelection { get; set; }

        [DataMember]
        public bool AutoReevaluateOnUpdate { get; set; }
        #endregion
        #region Methods

        public object Clone()
        {
            // Each reference is null-checked first, so a null member stays null instead of
            // throwing. SpecialConsideration uses as, so a Clone result of another type becomes
            // null, while Note uses a direct cast that throws InvalidCastException.
            // SpecialConsiderationThirdParty and AutomaticSelection are assigned directly, so if
            // they are reference types the copy shares them.
            return new ThirdPartySpecialConsiderationDataContract
                   {
                       Id = Id,
                       UniqueId = UniqueId,
                       PrescriptionService = PrescriptionService == null ? null : PrescriptionService.ToDataContractBase(),
                       ProfessionalService = ProfessionalService == null ? null : ProfessionalService.ToDataContractBase(),
                       PatientInsuranceCard = PatientInsuranceCard == null ? null : PatientInsuranceCard.ToDataContractBase(),
                       SpecialConsiderationCode = SpecialConsiderationCode,
                       SpecialConsiderationId = SpecialConsiderationId == null ? null : SpecialConsiderationId.ToDataContractBase(),
                       SpecialConsideration = SpecialConsideration == null ? null : SpecialConsideration.Clone() as SpecialConsiderationDataContract,
                       StartDate = StartDate,
                       EndDate = EndDate,
                       ExceptionDrugCode = ExceptionDrugCode,
                       Note = Note == null ? null : (NoteDataContract) Note.Clone(),
                       ThirdPartyUniqueId = ThirdPartyUniqueId,
                       CardUniqueId = CardUniqueId,
                       AdjudicatorAgreementType = AdjudicatorAgreementType,
                       AutomaticSelection = AutomaticSelection,
                       AutoReevaluateOnUpdate = AutoReevaluateOnUpdate,
                       SpecialConsiderationThirdParty = SpecialConsiderationThirdParty,
                   };
        }
        #endregion
    }
}
