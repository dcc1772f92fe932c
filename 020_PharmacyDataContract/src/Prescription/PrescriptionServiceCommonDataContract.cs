/*
 * Carries the drug-level data shared by a prescription as a serializable data contract: who
 * prescribed it, which product and pack, the form, the dosage instructions, the compound, coverage
 * and the product's state. Its members are serialized, checked by Enterprise Library validator
 * attributes when validation runs, and tagged for printing and for the UssIncluded mapping. Clone
 * builds a separate copy: nested contracts and arrays are rebuilt through their own Clone methods,
 * while strings, enums, Guids and nullable values are assigned directly. Equals judges sameness
 * from a fixed subset of prescriber, product and dosage fields, and hands the compound comparison
 * to CompoundEquals. IsCompound is worked out on each read by a static helper and is not a data
 * member.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Validator;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Interface;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Pharmacy.DataContract.Ressource.Prescription;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Représente les données communes en commun pour d'un médicament de type prescription.Cette classe pourrait être utilisé à la création du document, 
    /// ou a la serialisation pour l'import ou via l'extraction de la © (MedicationActivity)
    /// </summary>
    [DataContract]
    [UssIncluded(Name = "PrescriptionServiceCommon")]
    public class PrescriptionServiceCommonDataContract : IDataContract, ICloneable, IEquatable<PrescriptionServiceCommonDataContract>
    {
        /// <summary>
        /// Public constant that other code can compare against. Because it is const, its value is
        /// compiled into each referencing assembly, so a change takes effect there only after those
        /// assemblies are rebuilt.
        /// </summary>
        public const string SigValidationNullifiedWardStock = "AAu8z1x2c6R4tAA";
        /// <summary>
        /// Date utilisé lors du hachage de la prescription
        /// </summary>
        [DataMember]
        [PrintingMetaData(PrintingMetaDataItem.CreationDate)]
        public DateTime CreationDate { get; set; }

        /// <summary>
        /// Identifiant unique de l'utilisateur ayant créé la prescription
        /// </summary>
        [DataMember]
        public Guid CreationUserUniqueId { get; set; }

        /// <summary>
        /// Identifiant unique du professionnel de la santé prescripteur.
        /// </summary>
        [DataMember]
        [PrintingMetaData(PrintingMetaDataItem.PrescriberUniqueId)]
        [UssIncluded(Name = "PrescriberUniqueId")]
        public Guid PrescriberUniqueId { get; set; }

        /// <summary>
        /// Type de professionnel prescripteur au moment de son activité
        /// </summary>
        [DataMember]
        [UssIncluded(Name="PrescriberProfessionalType")]
        public ProfessionalTypeDataContract PrescriberProfessionalType { get; set; }

        /// <summary>
        /// Identifiant de l'établissement du professionnel prescripteur au moment ou la prescription est générée.
        /// </summary>
        [DataMember]
        public Guid? PrescriberEstablishmentUniqueId { get; set; }
                
        /// <summary>
        /// Identifiant du produit exact via son conditionnement.
        /// </summary>
        [DataMember]
        [PrintingMetaData(PrintingMetaDataItem.ProductPackUniqueId)]
        [UssIncluded(Name = "ProductPackUniqueId")]
        public Guid ProductPackUniqueId { get; set; }

        /// <summary>
        /// Identifiant du Produit
        /// </summary>
        [DataMember]
        [UssIncluded(Name = "ProductUniqueId")]
        public Guid? ProductUniqueId { get; set; }
        
        /// <summary>
        /// Identifiant de l'image du produit
        /// </summary>
        [DataMember]
        public Guid? ImageUniqueId { get; set; }

        /// <summary>
        /// Identifiant du produit
        /// </summary>
        [DataMember]
        [UssIncluded(Name = "ProductIdentifier")]
        [NullStringLengthValidator(20, true, true, MessageTemplate = "NullStringLengthValidator")]
        public string ProductIdentifier { get; set; }

        /// <summary>
        /// Nom générique du médicament
        /// </summary>
        [DataMember]
        [PrintingMetaData(PrintingMetaDataItem.MedicationGenericName)]
        [NullStringLengthValidator(250, true, true, MessageTemplate = "NullStringLengthValidator")]
        [UssIncluded(Name = "MedicationGenericName")]
        public string MedicationGenericName { get; set; }

        /// <summary>
        /// Nom complet du produit
        /// </summary>
        [DataMember]
        [PrintingMetaData(PrintingMetaDataItem.ProductName)]
        [NullStringLengthValidator(250, false, true, MessageTemplate = "NullStringLengthValidator")]
        [UssIncluded(Name = "ProductName")]
        public string ProductName { get; set; }

        /// <summary>
        /// Force ou teneur du médicament.
        /// </summary>
        [DataMember]
        [PrintingMetaData(PrintingMetaDataItem.MedicationStrength)]
        [NullStringLengthValidator(250, true, true, MessageTemplate = "NullStringLengthValidator")]
        [UssIncluded(Name = "MedicationStrength")]
        public string MedicationStrength { get; set; }

        /// <summary>
        /// Nom de la forme d'administration
        /// </summary>
        [DataMember]
        [PrintingMetaData(PrintingMetaDataItem.MedicationForm)]
        [NullStringLengthValidator(250, true, true, MessageTemplate = "NullStringLengthValidator")]
        [UssIncluded(Name = "MedicationForm")]
        public string MedicationForm { get; set; }

        /// <summary>
        /// Description pour la forme d'administration
        /// </summary>
        [DataMember]
        public StringDataContract MedicationFormDescription { get; set; }

        /// <summary>
        /// Identitifant unique pour la forme d'administration
        /// </summary>
        [DataMember]
        public Guid? MedicationFormUniqueId { get; set; }

        /// <summary>
        /// Nombre de jours pour la durée maximale du traitement.
        /// </summary>
        [DataMember]
        [NullShortRangeValidator(0, RangeBoundaryType.Inclusive, short.MaxValue, RangeBoundaryType.Inclusive, true, ErrorMessageResourceType = typeof(PrescriptionServiceCommonDataContractRes), ErrorMessageResourceName = "DaysSupplyInvalid")]
        [PrintingMetaData(PrintingMetaDataItem.DaysSupply)]
        [UssIncluded(Name = "DaysSupply")]
        public short? DaysSupply { get; set; }

        /// <summary>
        /// Posologie du médicament (Sig)
        /// </summary>
        [DataMember]
        [NullStringLengthValidator(200, ensureValue:false, ErrorMessageResourceType = typeof(PrescriptionServiceCommonDataContractRes), ErrorMessageResourceName = "SigRequiredAndMaxLength")]
        [PrintingMetaData(PrintingMetaDataItem.Sig)]
        [UssIncluded(Name = "Sig")]
        public string Sig { get; set; }

        /// <summary>
        /// Toutes les Sig du produit
        /// </summary>
        [DataMember]
        public ProductSigDataContract[] ProductSigs { get; set; }

        /// <summary>
        /// Posologie du médicament décodée
        /// </summary>
        [DataMember]
        [NotNullValidator( MessageTemplateResourceType = typeof( PrescriptionServiceCommonDataContractRes ), MessageTemplateResourceName = "SigDecodedNull" )]
        [UssIncluded(Name = "SigDecoded")]
        public string SigDecoded { get; set; }

        /// <summary>
        /// Posologie du médicament décodée non Latin
        /// </summary>
        [DataMember]
        [UssIncluded(Name = "SigDecodedNonLatin")]
        public string SigDecodedNonLatin { get; set; }

        /// <summary>
        /// Indication du médicament par le professionnel.
        /// </summary>
        [DataMember]
        [NullStringLengthValidator(200, true, true, MessageTemplate = "NullStringLengthValidator")]
        [UssIncluded(Name = "Indication")]
        public string Indication { get; set; }

        /// <summary>
        /// Indication du médicament par le professionnel, décodée.
        /// </summary>
        [DataMember]
        [UssIncluded(Name = "IndicationDecoded")]
        public string IndicationDecoded { get; set; }

        /// <summary>
        /// Si c'est une magistrale
        /// </summary>
        [DataMember]
        [ObjectValidator(MessageTemplate = "ObjectValidator")]
        [UssIncluded(Name = "Compound")]
        public PrescriptionCompoundDataContract Compound { get; set; }

        /// <summary>
        /// Si le med est pour "pro re nata"
        /// </summary>
        [DataMember]
        [UssIncluded(Name = "IsPrn")]
        public bool IsPrn { get; set; }

        /// <summary>
        /// indique que le médicament est un dispositif mécanique
        /// </summary>
        [DataMember]
        public bool IsDevice { get; set; }
        
        /// <summary>
        /// Au moment de la création de la prescription, le professionnel de la santé avait son permis actif ou pas
        /// </summary>
        [DataMember]
        public bool HealthProfessionalDisLicenseExistsAtImport { get; set; }
        
        /// <summary>
        /// Couverture pour les packs
        /// </summary>
        [DataMember]
        public PackCoverageDataContract[] PackCoverages { get; set; }
        
        /// <summary>
        /// Serialized with no validator, printing or UssIncluded attribute. Clone copies it, but
        /// Equals ignores it.
        /// </summary>
        [DataMember]
        public AdministrativeServiceType AdministrativeServiceType { get; set; }

        /// <summary>
        /// Nullable, so an unset legal status stays distinct from every enum value. Clone copies
        /// it, but it takes no part in Equals.
        /// </summary>
        [DataMember]
        public StandardLegalStatus? ProductLegalStatus { get; set; }
            
        /// <summary>
        /// Plain serialized flag that Equals leaves out, so two contracts differing only here still
        /// compare equal.
        /// </summary>
        [DataMember]
        public bool UseForDisActivate { get; set; }

        /// <summary>
        /// Has no DataMember, so it is not part of the serialized contract and Clone does not copy
        /// it; a clone recomputes it from its own copied fields.
        /// </summary>
        public bool IsCompound
        {
            get
            {
                // Nothing is cached, so each read reflects the object's state at that moment.
                return PrescriptionServiceCommonDataContractExtensions.IsCompound(this);
            }
        }

        /// <summary>
        /// Tagged for the UssIncluded mapping but, unlike the other medication text fields, it
        /// carries no length validator.
        /// </summary>
        [DataMember]
        [UssIncluded(Name = "MedicationManufacturer")]
        public string MedicationManufacturer { get; set; }

        /// <summary>
        /// Free text with no validator, so its length and content are not constrained here.
        /// </summary>
        [DataMember]
        public string MedicationPackSize { get; set; }

        /// <summary>
        /// Limited to 50 characters when validation runs, and passed to printing through
        /// PrintingMetaData.
        /// </summary>
        [DataMember]
        [PrintingMetaData(PrintingMetaDataItem.MedicationAppearance)]
        [NullStringLengthValidator(50, true, true, MessageTemplate = "NullStringLengthValidator")]
        [UssIncluded(Name = "MedicationAppearance")]
        public string MedicationAppearance { get; set; }

        /// <summary>
        /// Plain serialized flag that Clone copies and Equals ignores.
        /// </summary>
        [DataMember]
        public bool IsProductGenericImageVisible { get; set; }

        /// <summary>
        /// Unvalidated string that takes no part in Equals.
        /// </summary>
        [DataMember]
        public string GenericCode { get; set; }
        
        [DataMember]
        public bool OralSolid { get; set; }

        /// <summary>
        /// Text unit with no validator. PackUnitUniqueId below is held separately, and nothing here
        /// keeps the two consistent.
        /// </summary>
        [DataMember]
        public string PackUnit { get; set; }

        [DataMember]
        public Guid PackUnitUniqueId { get; set; }

        /// <summary>
        /// Clone copies it through the null-conditional operator, so a null professional stays null
        /// in the copy instead of throwing.
        /// </summary>
        [DataMember]
        [UssIncluded(Name = "HealthProfessional")]
        public HealthProfessionalDataContract HealthProfessional { get; set; }
        
        /// <summary>
        /// Clone rebuilds this array element by element. A null array stays null, while a null
        /// element inside it would make Clone throw a NullReferenceException.
        /// </summary>
        [DataMember]
        public HealthProfessionalRestrictionDataContract[] HealthProfessionalRestrictions { get; set; }
        
        /// <summary>
        /// Cloned element by element like the other arrays, with the same rule: a null array gives
        /// null, and a null element throws.
        /// </summary>
        [DataMember]
        public HealthProfessionalEstablishmentDataContract[] HealthProfessionalEstablishments { get; set; }
        
        /// <summary>
        /// Cloned element by element; none of the product categories take part in Equals.
        /// </summary>
        [DataMember]
        public ProductCategoryDataContract[] ProductCategories { get; set; }
        
        /// <summary>
        /// Product and pack activity are separate flags, and nothing here derives one from the
        /// other.
        /// </summary>
        [DataMember]
        public bool IsProductActive { get; set; }

        [DataMember]
        public bool IsPackActive { get; set; }

        /// <summary>
        /// IsRedirectPack and RedirectionPackUniqueId are independent members; this class does not
        /// require the identifier whenever the flag is true.
        /// </summary>
        [DataMember]
        public bool IsRedirectPack { get; set; }

        [DataMember]
        public Guid? RedirectionPackUniqueId { get; set; }

        /// <summary>
        /// Nullable enum, assigned by value in Clone.
        /// </summary>
        [DataMember]
        public PackDeactivationReason? PackDeactivationReason { get; set; }

        [DataMember]
        public bool HasInventoryDevice { get; set; }
        
        /// <summary>
        /// Cloned element by element, so the copy gets a new array of new warning-code objects.
        /// </summary>
        [DataMember]
        public ProductWarningCodeDataContract[] ProductWarningCodes { get; set; }

        /// <summary>
        /// Serialized flag; Clone copies it last.
        /// </summary>
        [DataMember]
        public bool InventoryManaged { get; set; }

        /// <summary>
        /// Returns the copy typed as object, as ICloneable requires, so callers must cast it back.
        /// ProductSigs, PackCoverages, the health-professional arrays, ProductCategories,
        /// ProductWarningCodes, Compound, PrescriberProfessionalType and HealthProfessional are
        /// rebuilt. Replacing or resizing the copy's arrays therefore never changes the original's
        /// arrays.
        /// </summary>
        public object Clone()
        {
            // Example: if ProductSigs holds two entries, the copy gets a new two-entry array of
            // two fresh clones; if ProductSigs is null, the copy's is null rather than empty. A
            // member added to the class must also be added here, or the copy silently keeps that
            // member's default.
            return new PrescriptionServiceCommonDataContract
                       {
                           CreationDate = CreationDate,
                           CreationUserUniqueId = CreationUserUniqueId,
                           PrescriberUniqueId = PrescriberUniqueId,
                           PrescriberEstablishmentUniqueId = PrescriberEstablishmentUniqueId,
                           ProductPackUniqueId = ProductPackUniqueId,
                           ProductIdentifier = ProductIdentifier,
                           MedicationGenericName = MedicationGenericName,
                           ProductName = ProductName,
                           ProductLegalStatus = ProductLegalStatus,
                           MedicationStrength = MedicationStrength,
                           MedicationAppearance = MedicationAppearance,
                           MedicationForm = MedicationForm,
                           MedicationFormDescription = MedicationFormDescription,
                           MedicationFormUniqueId = MedicationFormUniqueId,
                           DaysSupply = DaysSupply,
                           ProductUniqueId = ProductUniqueId,
                           ImageUniqueId = ImageUniqueId,
                           Sig = Sig,
                           ProductSigs = (ProductSigs != null) ? (ProductSigs.Select(ps => (ProductSigDataContract)ps.Clone())).ToArray() : null,
                           SigDecoded = SigDecoded,
                           SigDecodedNonLatin = SigDecodedNonLatin,
                           Indication = Indication,
                           IndicationDecoded = IndicationDecoded,
                           Compound = Compound == null ? null : (PrescriptionCompoundDataContract)Compound.Clone(), 
                           IsPrn = IsPrn,
                           PrescriberProfessionalType = PrescriberProfessionalType == null ? null : (ProfessionalTypeDataContract)PrescriberProfessionalType.Clone(),
                           IsDevice = IsDevice,
                           HealthProfessionalDisLicenseExistsAtImport = HealthProfessionalDisLicenseExistsAtImport,
                           MedicationManufacturer = MedicationManufacturer,
                           MedicationPackSize = MedicationPackSize,
                           IsProductGenericImageVisible = IsProductGenericImageVisible,
                           GenericCode = GenericCode,
                           OralSolid = OralSolid,
                           PackCoverages = (PackCoverages != null) ? (PackCoverages.Select(i => (PackCoverageDataContract)(i.Clone())).ToArray()) : null,
                           HealthProfessional = (HealthProfessionalDataContract)HealthProfessional?.Clone(),
                           HealthProfessionalRestrictions = (HealthProfessionalRestrictions != null) ? (HealthProfessionalRestrictions.Select(i => (HealthProfessionalRestrictionDataContract)(i.Clone()))).ToArray() : null,
                           HealthProfessionalEstablishments = (HealthProfessionalEstablishments != null) ? (HealthProfessionalEstablishments.Select(i => (HealthProfessionalEstablishmentDataContract)(i.Clone()))).ToArray() : null,
                           ProductCategories = (ProductCategories != null) ? (ProductCategories.Select(pc => (ProductCategoryDataContract)pc.Clone())).ToArray() : null,
                           AdministrativeServiceType = AdministrativeServiceType,
                           IsProductActive = IsProductActive,
                           IsPackActive = IsPackActive,
                           IsRedirectPack = IsRedirectPack,
                           RedirectionPackUniqueId = RedirectionPackUniqueId,
                           PackDeactivationReason = PackDeactivationReason,
                           HasInventoryDevice = HasInventoryDevice,
                           UseForDisActivate = UseForDisActivate,
                           ProductWarningCodes = (ProductWarningCodes != null) ? (ProductWarningCodes.Select(pwc => (ProductWarningCodeDataContract)pwc.Clone())).ToArray() : null,
                           PackUnit = PackUnit,
                           PackUnitUniqueId = PackUnitUniqueId,
                           InventoryManaged = InventoryManaged,
                       };
        }

        /// <summary>
        /// Only these are compared: prescriber, establishment, pack, product identifier, generic
        /// and product names, strength, form and form id, days supply, Sig, the PRN flag and the
        /// compound. CreationDate, SigDecoded, Indication, coverage, product-state flags and the
        /// other members are ignored. So two contracts for the same drug and Sig, created at
        /// different times by different users, compare equal.
        /// </summary>
        public bool Equals(PrescriptionServiceCommonDataContract common)
        {
            // A null argument is never equal. There is no reference-equality shortcut, so
            // comparing an instance with itself still walks the whole condition.
            if (common == null)
            {
                return false;
            }
            // String members use ordinal, case-sensitive ==, so "5 mg" and "5 MG" differ, and null
            // differs from an empty string. Nullable members compare lifted: null equals null, and
            // null never equals a value, so DaysSupply null against 30 gives false. The && chain
            // stops at the first mismatch, so CompoundEquals runs only when everything before it
            // matched.
            if (this.PrescriberUniqueId == common.PrescriberUniqueId &&
                this.PrescriberEstablishmentUniqueId == common.PrescriberEstablishmentUniqueId &&
                this.ProductPackUniqueId == common.ProductPackUniqueId &&
                this.ProductIdentifier == common.ProductIdentifier &&
                this.MedicationGenericName == common.MedicationGenericName &&
                this.ProductName == common.ProductName &&
                this.MedicationStrength == common.MedicationStrength &&
                this.MedicationForm == common.MedicationForm &&
                this.MedicationFormUniqueId == common.MedicationFormUniqueId &&
                this.DaysSupply == common.DaysSupply &&
                this.Sig == common.Sig &&
                this.IsPrn == common.IsPrn &&
                this.CompoundEquals(common.Compound))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Null-aware comparison of this instance's compound with the other's. Both null counts as
        /// equal, exactly one null counts as different, and otherwise the compound's own Equals
        /// decides.
        /// </summary>
        private bool CompoundEquals(PrescriptionCompoundDataContract compound)
        {
            if (this.Compound == null && compound == null)
            {
                return true;
            }
            // The null checks come first so that Equals is never called on a null Compound; if
            // only one side is null, the result is false.
            return this.Compound != null && compound != null && this.Compound.Equals(compound);
        }
    }
}
