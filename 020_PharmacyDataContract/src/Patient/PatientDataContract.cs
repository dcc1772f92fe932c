/*
 * Holds one patient record as a serializable data contract: identity, contact, address, clinical,
 * billing, card, external-registry, compliance-pack and veterinary data, each property tagged with
 * validation and serialization attributes. Clone creates a blank instance and passes it to CopyTo.
 * CopyTo walks the properties one at a time, cloning most nested objects and arrays so the copy
 * can be edited without touching the source. Some arrays get only a shallow Array.Clone, so their
 * elements stay shared. IsDisPatientLinked reads only DisPatient and its PatientKey. Apart from
 * these three methods, the class is plain properties with no shared state and no required call
 * order.
 */
using Pharmacy.DataContract.AR.Enum;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.CompliancePack;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.DataContract.Ressource.Patient;
using Pharmacy.DataContract.TaskItem;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Address;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Validator;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Pharmacy.DataContract.Patient
{
    /// <summary>
    /// Only properties marked DataMember go through DataContractSerializer. AlternateFirstName,
    /// AlternateLastName and SecondaryPhnList have no DataMember, so they stay out of that wire
    /// format. The validation attributes act only when an external validator runs over the
    /// instance; nothing in this class triggers them.
    /// </summary>
    [DataContract]
    [UssIncluded(Name = "Patient")]
    public class PatientDataContract : DataContractBase, ICloneable, IPersonDataContract
    {
        #region Identity

        [DataMember]
        [ValidEnumValidator]
        [UssIncluded(Name = "Title")]
        public EnumPersonTitle Title { get; set; }

        [DataMember]
        [NullStringLengthValidator(50, true, true)]
        [UssIncluded(Name = "Initial")]
        public string Initial { get; set; }

        [DataMember]
        [NullStringLengthValidator(50, true, true, ErrorMessageResourceName = "FirstNameLength", ErrorMessageResourceType = typeof(PatientDataContractRes))]
        [PrintingMetaData(PrintingMetaDataItem.Demographic_InfoTab_PatientForm_FirstName)]
        [UssIncluded(Name = "FirstName")]
        public string FirstName { get; set; }

        /// <summary>
        /// LastName is the only Required property in this class. DataAnnotations' Required rejects
        /// null, empty and whitespace-only strings by default, and StringLength caps the value at
        /// 50 characters, so a 51-character surname fails with the LastNameLength message.
        /// </summary>
        [DataMember]
        [Required(ErrorMessageResourceType = typeof(PatientDataContractRes), ErrorMessageResourceName = "LastNameRequired")]
        [StringLength(50, ErrorMessageResourceName = "LastNameLength", ErrorMessageResourceType = typeof(PatientDataContractRes))]
        [PrintingMetaData(PrintingMetaDataItem.Demographic_InfoTab_PatientForm_LastName)]
        [UssIncluded(Name = "LastName")]
        public string LastName { get; set; }

        [DataMember]
        [NullStringLengthValidator(50, true, true)]
        [UssIncluded(Name = "MiddleName")]
        public string MiddleName { get; set; }

        [DataMember]
        [NullStringLengthValidator(50, true, true)]
        [UssIncluded(Name = "MaidenName")]
        public string MaidenName { get; set; }

        [DataMember]
        [NullStringLengthValidator(50, true, true)]
        [UssIncluded(Name = "Suffix")]
        public string Suffix { get; set; }

        [DataMember]
        [ValidEnumValidator]
        [UssIncluded(Name = "Gender")]
        public PersonGender Gender { get; set; }

        [DataMember]
        [ValidEnumValidator]
        [UssIncluded(Name = "Language")]
        public EnumLanguage Language { get; set; }

        /// <summary>
        /// The type is the base DataContractBase, so any derived contract can be stored here.
        /// CopyTo assigns this reference directly instead of cloning it, so a copy and its source
        /// point at the same Establishment object.
        /// </summary>
        [DataMember]
        [UssIncluded(Name = "Establishment")]
        public DataContractBase Establishment { get; set; }

        [DataMember]
        [ValidEnumValidator]
        [UssIncluded(Name = "Type")]
        public PersonType Type { get; set; }

        [DataMember]
        public string ShortUniqueId { get; set; }

        /// <summary>
        /// With AllowNull set, an unknown birth date passes validation. A date that is set still
        /// goes through BirthDateValidator's own checks.
        /// </summary>
        [DataMember]
        [BirthDateValidator(AllowNull = true)]
        [UssIncluded(Name = "BirthDate")]
        public DateTime? BirthDate { get; set; }

        [DataMember]
        [NullStringLengthValidator(50, true, true, ErrorMessageResourceName = "AlterFirstNameLength", ErrorMessageResourceType = typeof(PatientDataContractRes))]
        [UssIncluded(Name = "AlterFirstName")]
        public string AlterFirstName { get; set; }

        /// <summary>
        /// Read-only alias that reads AlterFirstName and changes with it. It has no DataMember and
        /// no setter, so it is never serialized and CopyTo has nothing to copy for it.
        /// </summary>
        public string AlternateFirstName { get { return AlterFirstName; } }

        [DataMember]
        [NullStringLengthValidator(50, true, true, ErrorMessageResourceName = "AlterLastNameLength", ErrorMessageResourceType = typeof(PatientDataContractRes))]
        [UssIncluded(Name = "AlterLastName")]
        public string AlterLastName { get; set; }

        /// <summary>
        /// Read-only alias of AlterLastName. Like AlternateFirstName, it is left out of
        /// serialization and needs no copying.
        /// </summary>
        public string AlternateLastName { get { return AlterLastName; } }

        [DataMember]
        [ValidEnumValidator]
        [UssIncluded(Name = "SecondaryLanguage")]
        public SoftwareLanguage SecondaryLanguage { get; set; }

        /// <summary>
        /// CopyTo clones this object instead of sharing it, so changing a copy's Status leaves the
        /// source untouched.
        /// </summary>
        [DataMember]
        [UssIncluded(Name = "Status")]
        public Status Status { get; set; }

        /// <summary>
        /// CopyTo never copies MergeTo or MergeDate. A Clone result therefore has null in both, and
        /// CopyTo onto an existing target keeps that target's own values.
        /// </summary>
        [DataMember]
        public long? MergeTo { get; set; }

        [DataMember]
        public DateTime? MergeDate { get; set; }

        /// <summary>
        /// DiscountType and Discount are separate nullables. This class never requires both to be
        /// set together, and CopyTo copies each one as it stands.
        /// </summary>
        [DataMember]
        public DiscountType? DiscountType { get; set; }

        [DataMember]
        public decimal? Discount { get; set; }

        /// <summary>
        /// CopyTo rebuilds this as a new BindingList holding the same strings. Because strings are
        /// immutable, sharing them between source and copy has no effect.
        /// </summary>
        [DataMember]
        [UssIncluded(Name = "JobCollection")]
        public BindingList<String> JobCollection { get; set; }

        #endregion Identity

        #region Picture

        /// <summary>
        /// CopyTo clones the picture. If the picture's Clone returns something other than a
        /// FileInfoDataContract, the `as` cast gives the copy null instead of throwing.
        /// </summary>
        [DataMember]
        [ObjectValidator]
        public FileInfoDataContract Picture { get; set; }

        #endregion Picture

        #region Contact Informations

        /// <summary>
        /// ObjectCollectionValidator validates each contact entry. CopyTo clones every entry into a
        /// fresh list, so the list must not contain null entries.
        /// </summary>
        [DataMember]
        [ObjectCollectionValidator]
        [UssIncluded(Name = "ContactInfoCollection")]
        public BindingList<ContactInfoDataContract> ContactInfoCollection { get; set; }

        #endregion Contact Informations

        #region Phn

        /// <summary>
        /// CopyTo clones each PHN through Select, so a null element would throw
        /// NullReferenceException inside the lambda.
        /// </summary>
        [DataMember]
        [ObjectCollectionValidator]
        [UssIncluded(Name = "PhnCollection")]
        public PhnDataContract[] PhnCollection { get; set; }

        #endregion Phn

        #region ClinicalInformation

        [DataMember]
        [ObjectValidator]
        [UssIncluded(Name = "ClinicalInformation")]
        public ClinicalInformationDataContract ClinicalInformation { get; set; }

        #endregion ClinicalInformation

        #region Address

        /// <summary>
        /// CopyTo clones each of the four addresses independently, so a copy never shares an
        /// address object with its source even when two addresses have the same content.
        /// </summary>
        [DataMember]
        [ObjectValidator]
        [UssIncluded(Name = "AddressHome")]
        public AddressDataContract AddressHome { get; set; }

        [DataMember]
        [ObjectValidator]
        [UssIncluded(Name = "AddressDelivery")]
        public AddressDataContract AddressDelivery { get; set; }

        [DataMember]
        [ObjectValidator]
        [UssIncluded(Name = "AddressBilling")]
        public AddressDataContract AddressBilling { get; set; }

        [DataMember]
        [ObjectValidator]
        [UssIncluded(Name = "AddressOther")]
        public AddressDataContract AddressOther { get; set; }

        #endregion Address

        #region DispensingOptions

        [DataMember]
        [ObjectValidator]
        [UssIncluded(Name = "PharmacyDispensingOptionCollection")]
        public PharmacyDispensingOptionDataContract[] PharmacyDispensingOptionCollection { get; set; }

        #endregion DispensingOptions

        #region CompliancePack

        [DataMember]
        [ObjectValidator]
        [UssIncluded(Name = "PharmacyCompliancePackCollection")]
        public PharmacyCompliancePackDataContract[] PharmacyCompliancePackCollection { get; set; }

        #endregion CompliancePack

        #region Authorization

        /// <summary>
        /// CopyTo copies this with Array.Clone, which is shallow. The copy gets a new array that
        /// holds the same AuthorizationDataContract objects, so editing one element through either
        /// patient changes both.
        /// </summary>
        [DataMember]
        [ObjectValidator]
        public AuthorizationDataContract[] AuthorizationCollection { get; set; }

        #endregion Authorization

        #region Account

        /// <summary>
        /// Shallow like AuthorizationCollection. The array is new, but the account objects are
        /// shared with the source.
        /// </summary>
        [DataMember]
        [ObjectValidator]
        public AccountDataContract[] AccountCollection { get; set; }

        /// <summary>
        /// Unlike AccountCollection, this single account is cloned deeply in CopyTo, with an
        /// explicit cast instead of `as`.
        /// </summary>
        [DataMember]
        [ObjectValidator]
        public AccountDataContract PersonalAccount { get; set; }

        #endregion Account

        #region ProfessionalService

        [DataMember]
        [ObjectValidator]
        public PatientProfessionalServiceDataContract[] PatientProfessionalServiceCollection { get; set; }

        #endregion ProfessionnalService

        #region Personalization

        [DataMember]
        [ObjectValidator]
        [UssIncluded(Name = "PersonalizationCollection")]
        public BindingList<PatientPersonalizationDataContract> PersonalizationCollection { get; set; }

        #endregion Personalization

        #region Card

        [DataMember]
        [ObjectValidator]
        [UssIncluded(Name = "PatientCardCollection")]
        public PatientCardDataContract[] PatientCardCollection { get; set; }

        /// <summary>
        /// CopyTo copies this array shallowly, so the payment card objects are shared.
        /// PatientCardCollection, by contrast, is cloned element by element.
        /// </summary>
        [DataMember]
        [ObjectValidator]
        public PatientPaymentCardDataContract[] PatientPaymentCardCollection { get; set; }

        /// <summary>
        /// Most that the patient's payment cards may be charged, as the payment options screen sets it.
        /// </summary>
        [DataMember]
        public decimal? MaximumPaymentsAmount { get; set; }

        [DataMember]
        [ValidEnumValidator]
        public PaymentCardUsage PaymentCardUsage { get; set; }
        #endregion Card

        #region DIS

        [DataMember]
        [UssIncluded(Name = "DisPatient")]
        public ExternalPatientDataContract DisPatient { get; set; }

        /// <summary>
        /// This property contains the DIS profile notes of the patient data returned locally.
        /// It is ignored when the object is serialized to XML.
        /// </summary>
        [DataMember]
        [XmlIgnore]
        public DisProfileDataContract LocalDisProfileNoteData { get; set; }

        #endregion DIS

        #region TorsaTro

        [DataMember]
        public ExternalPatientDataContract TorsaTroPatient { get; set; }

        #endregion TorsaTro

        #region PharmacyLink
        [DataMember]
        public PharmacyLinkProfilesDataContract PharmacyLinkProfiles { get; set; }
        #endregion PharmacyLink

        #region AttachedImages

        /// <summary>
        /// Guid is a value type, so the Array.Clone in CopyTo yields a fully independent copy even
        /// though the clone is shallow.
        /// </summary>
        [DataMember]
        public Guid[] AttachedImages { get; set; }

        #endregion AttachedImages

        [DataMember]
        public DateTime? EffectiveTime { get; set; }

        [DataMember]
        public bool IsPatientNotFoundOnDis { get; set; }

        #region Patient Groups

        [DataMember]
        [ObjectValidator]
        [UssIncluded(Name = "PatientGroupCollection")]
        public PatientGroupDataContract[] PatientGroups { get; set; }

        [DataMember]
        [ObjectValidator]
        public PatientCareProviderDataContract[] PatientCareProviders { get; set; }

        /// <summary>
        /// HasFamily is stored apart from the Family array and is never derived from it. Nothing
        /// here keeps the two consistent, and CopyTo copies each one separately.
        /// </summary>
        [DataMember]
        [ObjectValidator]
        public bool HasFamily { get; set; }

        [DataMember]
        [ObjectValidator]
        public PatientCacheHistoryDisplayDataContract[] Family { get; set; }

        #endregion Patient Groups

        /// <summary>
        /// CopyTo copies this and ChronicServiceJustificationCollection with Array.Clone, so the
        /// justification objects are shared between source and copy.
        /// </summary>
        [DataMember]
        [ObjectValidator]
        public PillboxJustificationDataContract[] PillboxJustificationCollection { get; set; }

        [DataMember]
        [ObjectValidator]
        public ChronicServiceJustificationDataContract[] ChronicServiceJustificationCollection { get; set; }

        /// <summary>
        /// Unlike the justification arrays above it, each consent is cloned individually in CopyTo.
        /// </summary>
        [DataMember]
        [ObjectValidator]
        public PatientConsentDataContract[] StandardPatientConsentCollection { get; set; }

        #region TorsaTro Requests And Refills

        [DataMember]
        public TorsaTroNewRequestRefillDataContract[] TorsaTroRequestCollection { get; set; }

        [DataMember]
        public PatientPreAuthorizedRefillsDataContract PatientPreAuthorizedRefills { get; set; }

        #endregion TorsaTro Requests And Refills

        #region Compliance Pack Outputs

        /// <summary>
        /// This flag is not computed from CompliancePackOutputSummaries, and CopyTo copies it as a
        /// plain value. That summaries array is copied only shallowly.
        /// </summary>
        [DataMember]
        public bool HasCompliancePackOutput { get; set; }

        [DataMember]
        public CompliancePackOutputSummaryDataContract[] CompliancePackOutputSummaries { get; set; }

        #endregion Compliance Pack Outputs

        #region Telepharmacy Data

        /// <summary>
        /// This list has no DataMember, so it never crosses a serialization boundary. It still
        /// survives CopyTo, which builds a new list of the same strings with ToList.
        /// </summary>
        public List<string> SecondaryPhnList { get; set; }

        [DataMember]
        public ExternalPatientDataContract DataCollector { get; set; }

        #endregion

        #region Veterinary

        [DataMember]
        [UssIncluded(Name = "AnimalSpecies")]
        public AnimalSpecies AnimalSpecies { get; set; }

        /// <summary>
        /// Checked by the same 50-character null-string length validator as the name fields, with
        /// its own resource message.
        /// </summary>
        [DataMember]
        [NullStringLengthValidator(50, true, true, ErrorMessageResourceName = "AnimalBreedLength", ErrorMessageResourceType = typeof(PatientDataContractRes))]
        [UssIncluded(Name = "AnimalBreed")]
        public string AnimalBreed { get; set; }

        #endregion

        [DataMember]
        public string PriceCode { get; set; }

        [DataMember]
        public bool IsCompliancePackPreparationFeeAtPatientFile { get; set; }

        [DataMember]
        public decimal? CompliancePackPreparationFee { get; set; }

        [DataMember]
        public CompliancePackPreparationFeeType? CompliancePackPreparationFeeType { get; set; }

        /// <summary>
        /// CopyTo rebuilds this collection only when the source has one, by enumerating it and
        /// adding a clone of each task item.
        /// </summary>
        [DataMember]
        public TaskItemCollectionDataContract ActivePharmacyLinkTaskItems { get; set; }

        /// <summary>
        /// CopyTo copies Incidents and Vaccinations with Array.Clone, so the incident and
        /// vaccination objects are shared between source and copy.
        /// </summary>
        [DataMember]
        public PatientIncidentDataContract[] Incidents { get; set; }

        /// <summary>
        /// CopyTo copies these through the type's copy constructor, not through Clone.
        /// </summary>
        [DataMember]
        public PatientPersonalizationExternalProviderDataContract[] ExternalProviders { get; set; }

        [DataMember]
        public long? PatientFileNumber { get; set; }

        /// <summary>
        /// ObjectCollectionValidator runs validation on every vaccination entry, not only on the
        /// array reference.
        /// </summary>
        [DataMember]
        [ObjectCollectionValidator]
        public VaccinationDataContract[] Vaccinations { get; set; }

        /// <summary>
        /// None of the identity verification values is checked against another in this class.
        /// CopyTo copies all six as they stand.
        /// </summary>
        [DataMember]
        public PatientIdentityVerificationStatus IdentityVerificationStatus { get; set; }

        [DataMember]
        public DateTime? IdentityVerificationDate { get; set; }

        [DataMember]
        public Guid? IdentityVerificationUserUniqueId { get; set; }

        [DataMember]
        public string IdentityVerificationUserFullName { get; set; }

        [DataMember]
        public PatientIdentityVerificationMethod IdentityVerificationMethod { get; set; }

        [DataMember]
        public string IdentityVerificationComment { get; set; }

        [DataMember]
        [NullStringLengthValidator(50, true, true, ErrorMessageResourceName = "PatientSupportProgramNumberLength", ErrorMessageResourceType = typeof(PatientDataContractRes))]
        public string PatientSupportProgramNumber { get; set; }

        [DataMember]
        public ARPrePayMode? AutoRefillPrePayMode { get; set; }

        [DataMember]
        public decimal? AutoRefillMaxPaymentAmount { get; set; }

        [DataMember]
        public DeliveryRouteType? AutoRefillDeliveryRouteType { get; set; }

        #region ICloneable methods

        /// <summary>
        /// The method returns object to satisfy ICloneable, so callers must cast the result back.
        /// Because the target is brand new, properties that CopyTo skips or leaves unset stay at
        /// their defaults. Examples are MergeTo, MergeDate and any list that is null in the source.
        /// </summary>
        public object Clone()
        {
            PatientDataContract clone = new PatientDataContract();
            this.CopyTo(clone);

            return clone;
        }

        /// <summary>
        /// Copies this record's fields into an existing instance, deep-copying most nested data.
        /// Not every property is handled. MergeTo, MergeDate,
        /// PatientSupportProgramNumber's siblings aside, any property missing below keeps whatever
        /// value the target already had. Most nullable references are copied as null when the
        /// source is null. The four BindingList/collection blocks are the exception to that.
        /// </summary>
        public void CopyTo(PatientDataContract copyToPatient)
        {
            // Nothing checks copyToPatient first, so a null target throws NullReferenceException
            // on this first assignment, before anything has been copied. Id and UniqueId come from
            // DataContractBase.
            copyToPatient.Id = Id;
            copyToPatient.UniqueId = UniqueId;
            copyToPatient.ShortUniqueId = ShortUniqueId;
            copyToPatient.Initial = Initial;
            copyToPatient.FirstName = FirstName;
            copyToPatient.LastName = LastName;
            copyToPatient.Gender = Gender;
            copyToPatient.Language = Language;
            copyToPatient.MiddleName = MiddleName;
            copyToPatient.MaidenName = MaidenName;
            copyToPatient.Suffix = Suffix;
            copyToPatient.Title = Title;
            copyToPatient.Type = Type;
            // Establishment is a plain reference assignment, so both patients share the same
            // object. This is one of the few reference-type properties that is not cloned.
            copyToPatient.Establishment = Establishment;
            copyToPatient.BirthDate = BirthDate;
            copyToPatient.AlterFirstName = AlterFirstName;
            copyToPatient.AlterLastName = AlterLastName;
            copyToPatient.SecondaryLanguage = SecondaryLanguage;
            // The `as` cast means that if Status.Clone returns a non-Status object, the copy
            // receives null and no exception is thrown.
            copyToPatient.Status = Status == null ? null : Status.Clone() as Status;
            copyToPatient.EffectiveTime = EffectiveTime;
            copyToPatient.DiscountType = DiscountType;
            copyToPatient.Discount = Discount;
            copyToPatient.AnimalSpecies = AnimalSpecies;
            copyToPatient.AnimalBreed = AnimalBreed;
            copyToPatient.HasFamily = HasFamily;
            copyToPatient.PriceCode = PriceCode;
            copyToPatient.IsCompliancePackPreparationFeeAtPatientFile = IsCompliancePackPreparationFeeAtPatientFile;
            copyToPatient.CompliancePackPreparationFee = CompliancePackPreparationFee;
            copyToPatient.CompliancePackPreparationFeeType = CompliancePackPreparationFeeType;

            // Each provider is rebuilt through the copy constructor. ToArray runs the Select at
            // once, so later changes to the source array do not reach the copy.
            copyToPatient.ExternalProviders = ExternalProviders == null ? null : ExternalProviders.Select(ep => new PatientPersonalizationExternalProviderDataContract(ep)).ToArray();

            copyToPatient.PatientFileNumber = PatientFileNumber;

            copyToPatient.PatientSupportProgramNumber = PatientSupportProgramNumber;

            // A null source list skips the whole block, so the target keeps what it had. For
            // example, copying from a patient whose JobCollection is null onto one holding
            // ["Nurse"] leaves ["Nurse"] in place. The same applies to the three blocks that
            // follow.
            if (JobCollection != null)
            {
                // A new list is allocated, so adding or removing jobs on the copy never changes
                // the source's list.
                copyToPatient.JobCollection = new BindingList<string>();

                foreach (string job in this.JobCollection)
                {
                    copyToPatient.JobCollection.Add(job);
                }
            }

            copyToPatient.Picture = Picture == null ? null : Picture.Clone() as FileInfoDataContract;

            if (ContactInfoCollection != null)
            {
                copyToPatient.ContactInfoCollection = new BindingList<ContactInfoDataContract>();

                foreach (ContactInfoDataContract contactInfo in this.ContactInfoCollection)
                {
                    // Each contact is cloned before it is added. A null entry would throw
                    // NullReferenceException here and stop CopyTo partway, leaving the target
                    // partly updated.
                    copyToPatient.ContactInfoCollection.Add(contactInfo.Clone() as ContactInfoDataContract);
                }
            }

            if (PersonalizationCollection != null)
            {
                copyToPatient.PersonalizationCollection = new BindingList<PatientPersonalizationDataContract>();

                foreach (PatientPersonalizationDataContract personalization in this.PersonalizationCollection)
                {
                    copyToPatient.PersonalizationCollection.Add(personalization.Clone() as PatientPersonalizationDataContract);
                }
            }

            if (ActivePharmacyLinkTaskItems != null)
            {
                // A fresh collection is created and filled by enumerating the source, so the two
                // collections and their task items are independent.
                copyToPatient.ActivePharmacyLinkTaskItems = new TaskItemCollectionDataContract();
                foreach (var taskItem in this.ActivePharmacyLinkTaskItems)
                {
                    copyToPatient.ActivePharmacyLinkTaskItems.Add(taskItem.Clone() as TaskItemDataContract);
                }
            }

            // Select with ToArray builds a new array of clones. Any null element throws
            // NullReferenceException inside the lambda, and the `as` cast turns a wrongly typed
            // clone into null.
            copyToPatient.PhnCollection = PhnCollection == null ? null : PhnCollection.Select(phn => phn.Clone() as PhnDataContract).ToArray();
            copyToPatient.ClinicalInformation = ClinicalInformation == null ? null : ClinicalInformation.Clone() as ClinicalInformationDataContract;
            copyToPatient.AddressHome = AddressHome == null ? null : AddressHome.Clone() as AddressDataContract;
            copyToPatient.AddressDelivery = AddressDelivery == null ? null : AddressDelivery.Clone() as AddressDataContract;
            copyToPatient.AddressBilling = AddressBilling == null ? null : AddressBilling.Clone() as AddressDataContract;
            copyToPatient.AddressOther = AddressOther == null ? null : AddressOther.Clone() as AddressDataContract;
            copyToPatient.PharmacyDispensingOptionCollection = PharmacyDispensingOptionCollection == null ? null : PharmacyDispensingOptionCollection.Select(option => option.Clone() as PharmacyDispensingOptionDataContract).ToArray();
            copyToPatient.PharmacyCompliancePackCollection = PharmacyCompliancePackCollection == null ? null : PharmacyCompliancePackCollection.Select(option => option.Clone() as PharmacyCompliancePackDataContract).ToArray();
            // Array.Clone copies only the references, so the two AuthorizationCollection arrays
            // share their elements.
            copyToPatient.AuthorizationCollection = AuthorizationCollection == null ? null : AuthorizationCollection.Clone() as AuthorizationDataContract[];
            copyToPatient.AccountCollection = AccountCollection == null ? null : AccountCollection.Clone() as AccountDataContract[];
            // The explicit cast throws InvalidCastException when Clone returns another type,
            // whereas the `as` casts used elsewhere would silently give null.
            copyToPatient.PersonalAccount = PersonalAccount == null ? null : (AccountDataContract)PersonalAccount.Clone();
            copyToPatient.PatientPaymentCardCollection = PatientPaymentCardCollection == null ? null : PatientPaymentCardCollection.Clone() as PatientPaymentCardDataContract[];
            copyToPatient.MaximumPaymentsAmount = MaximumPaymentsAmount;
            copyToPatient.PaymentCardUsage = PaymentCardUsage;
            copyToPatient.PatientCardCollection = PatientCardCollection == null ? null : PatientCardCollection.Select(card => card.Clone() as PatientCardDataContract).ToArray();
            copyToPatient.PatientProfessionalServiceCollection = PatientProfessionalServiceCollection == null ? null : PatientProfessionalServiceCollection.Select(profService => profService.Clone() as PatientProfessionalServiceDataContract).ToArray();
            copyToPatient.DisPatient = DisPatient == null ? null : DisPatient.Clone() as ExternalPatientDataContract;
            copyToPatient.LocalDisProfileNoteData = LocalDisProfileNoteData == null ? null : LocalDisProfileNoteData.Clone();
            copyToPatient.TorsaTroPatient = TorsaTroPatient == null ? null : TorsaTroPatient.Clone() as ExternalPatientDataContract;
            copyToPatient.PharmacyLinkProfiles = PharmacyLinkProfiles == null ? null : PharmacyLinkProfiles.Clone() as PharmacyLinkProfilesDataContract;
            // The copy is shallow, but because Guid is a value type the copied identifiers are
            // fully separate values.
            copyToPatient.AttachedImages = AttachedImages == null ? null : AttachedImages.Clone() as Guid[];
            // ToList creates a new list, so the copy's SecondaryPhnList can be changed without
            // affecting the source.
            copyToPatient.SecondaryPhnList = SecondaryPhnList == null ? null : SecondaryPhnList.ToList();
            copyToPatient.IsPatientNotFoundOnDis = IsPatientNotFoundOnDis;
            copyToPatient.StandardPatientConsentCollection = StandardPatientConsentCollection == null ? null : StandardPatientConsentCollection.Select(c => c.Clone() as PatientConsentDataContract).ToArray();
            copyToPatient.PatientGroups = PatientGroups == null ? null : PatientGroups.Select(facility => facility.Clone() as PatientGroupDataContract).ToArray();
            copyToPatient.PatientCareProviders = PatientCareProviders == null ? null : PatientCareProviders.Select(facility => facility.Clone() as PatientCareProviderDataContract).ToArray();
            copyToPatient.PillboxJustificationCollection = PillboxJustificationCollection == null ? null : PillboxJustificationCollection.Clone() as PillboxJustificationDataContract[];
            copyToPatient.ChronicServiceJustificationCollection = ChronicServiceJustificationCollection == null ? null : ChronicServiceJustificationCollection.Clone() as ChronicServiceJustificationDataContract[];
            copyToPatient.CompliancePackOutputSummaries = CompliancePackOutputSummaries == null ? null : CompliancePackOutputSummaries.Clone() as CompliancePackOutputSummaryDataContract[];
            copyToPatient.HasCompliancePackOutput = HasCompliancePackOutput;
            copyToPatient.DataCollector = DataCollector == null ? null : DataCollector.Clone() as ExternalPatientDataContract;
            // Each family entry is cloned, so editing the copy's family entries leaves the
            // source's entries untouched.
            copyToPatient.Family = Family == null ? null : Family.Select(family => family.Clone() as PatientCacheHistoryDisplayDataContract).ToArray();
            // The TorsaTro request entries are shared between source and copy.
            copyToPatient.TorsaTroRequestCollection = TorsaTroRequestCollection == null ? null : TorsaTroRequestCollection.Clone() as TorsaTroNewRequestRefillDataContract[];
            // An explicit cast again, so a wrongly typed clone throws instead of becoming null.
            copyToPatient.PatientPreAuthorizedRefills = PatientPreAuthorizedRefills == null ? null : (PatientPreAuthorizedRefillsDataContract)PatientPreAuthorizedRefills.Clone();
            // Incidents and Vaccinations are copied with Array.Clone, so the copy holds the same
            // element objects as the source.
            copyToPatient.Incidents = Incidents == null ? null : Incidents.Clone() as PatientIncidentDataContract[];
            copyToPatient.Vaccinations = Vaccinations == null ? null : Vaccinations.Clone() as VaccinationDataContract[];

            copyToPatient.IdentityVerificationStatus = IdentityVerificationStatus;
            copyToPatient.IdentityVerificationDate = IdentityVerificationDate;
            copyToPatient.IdentityVerificationUserUniqueId = IdentityVerificationUserUniqueId;
            copyToPatient.IdentityVerificationUserFullName = IdentityVerificationUserFullName;
            copyToPatient.IdentityVerificationMethod = IdentityVerificationMethod;
            copyToPatient.IdentityVerificationComment = IdentityVerificationComment;
            // The three auto-refill values are nullable value types, so plain assignment copies
            // them completely.
            copyToPatient.AutoRefillPrePayMode = AutoRefillPrePayMode;
            copyToPatient.AutoRefillMaxPaymentAmount = AutoRefillMaxPaymentAmount;
            copyToPatient.AutoRefillDeliveryRouteType = AutoRefillDeliveryRouteType;
        }

        #endregion ICloneable methods

        /// <summary>
        /// Returns true only when DisPatient exists and its PatientKey is non-empty. A null
        /// DisPatient gives false, and so does a PatientKey of "". A PatientKey of "K1" gives true,
        /// and so does a key made only of spaces, because IsNullOrEmpty does not trim.
        /// </summary>
        public bool IsDisPatientLinked()
        {
            // The && short-circuits, so PatientKey is read only after DisPatient has been
            // confirmed non-null.
            return this.DisPatient != null && !String.IsNullOrEmpty(this.DisPatient.PatientKey);
        }
    }
}
