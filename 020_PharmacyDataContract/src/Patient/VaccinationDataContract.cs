/*
 * Carries one vaccination record: the administered product and dose, up to three boosters, site
 * and route, the people involved, audit stamps and DisNumber. Besides the serialized members it
 * exposes read-only display texts that are built on each read from the current values, with the
 * current UI culture and the local time zone. DisplayText and the two recent texts switch to null
 * or a preset empty text while UniqueId is Guid.Empty. Clone copies the record member by member
 * into a new or a given instance; it clones some nested contracts and shares others by reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Note;
using Infrastructure.DataContract.Interface;
using System.ComponentModel.DataAnnotations;
using Infrastructure.DataContract.Resources.Validator;
using Infrastructure.DataContract.DIS;
using Pharmacy.DataContract.DIS;
using Infrastructure.DataContract.Helper;
using Pharmacy.DataContract.Interface;
using Infrastructure.DataContract;
using System.Globalization;
using Pharmacy.DataContract.Patient.Enum;
using Infrastructure.Common.Extension;
using Infrastructure.DataContract.Formatter;
using System.Threading;

namespace Pharmacy.DataContract.Patient
{
    /// <summary>
    /// KnownType and XmlInclude let the data contract serializer and XmlSerializer accept a
    /// DisVaccinationDataContract wherever this type is declared, such as in a list of
    /// vaccinations; without them, serializing a derived instance throws.
    /// </summary>
    [DataContract]
    [KnownType(typeof(Pharmacy.DataContract.DIS.DisVaccinationDataContract))]
    [XmlInclude(typeof(Pharmacy.DataContract.DIS.DisVaccinationDataContract))]
    public class VaccinationDataContract : DataContractBase, Infrastructure.DataContract.Interface.IDisDataContract, ICloneable, ICloneable<VaccinationDataContract>, IPatientProfileInfoWithNote
    {
        /// <summary>
        /// Patient holds only the base contract, while FullPatient holds the full record;
        /// PatientFullName and PatientPhoneNumber read FullPatient and ignore Patient.
        /// </summary>
        [DataMember]
        public DataContractBase Patient { get; set; }
        [DataMember]
        public PatientDataContract FullPatient { get; set; }
        [DataMember]
        public VaccineStatus Status { get; set; }
        [DataMember]
        [Required(ErrorMessageResourceType = typeof(StandardValidationMessage), ErrorMessageResourceName = "FieldIsRequired")]
        public DateTime AdministrationDate { get; set; }

        /// <summary>
        /// Each of the three boosters is stored as a period, a period type and a status. The three
        /// sets are independent of one another, and Clone copies all nine members.
        /// </summary>
        [DataMember]
        public short? BoosterPeriod { get; set; }

        [DataMember]
        public VaccineBoosterPeriodType? BoosterPeriodType { get; set; }

        [DataMember]
        public VaccineBoosterStatus BoosterStatus { get; set; }
        
        [DataMember]
        public short? SecondBoosterPeriod { get; set; }
        
        [DataMember]
        public VaccineBoosterPeriodType? SecondBoosterPeriodType { get; set; }

        [DataMember]
        public VaccineBoosterStatus SecondBoosterStatus { get; set; }

        [DataMember]
        public short? ThirdBoosterPeriod { get; set; }

        [DataMember]
        public VaccineBoosterPeriodType? ThirdBoosterPeriodType { get; set; }

        [DataMember]
        public VaccineBoosterStatus ThirdBoosterStatus { get; set; }

        [DataMember]
        [StringLength(250, ErrorMessageResourceType = typeof(StandardValidationMessage), ErrorMessageResourceName = "FieldIsTooLong")]
        public String Comment { get; set; }

        // Multi-types
        [DataMember]
        public string VaccineTypes { get; set; }

        [DataMember]
        public Guid? ProductPackUniqueId { get; set; }

        [DataMember]
        [Required(ErrorMessageResourceType = typeof(StandardValidationMessage), ErrorMessageResourceName = "FieldIsRequired")]
        [StringLength(250, ErrorMessageResourceType = typeof(StandardValidationMessage), ErrorMessageResourceName = "FieldIsTooLong")]
        public String ProductDescription { get; set; }

        [DataMember]
        public DateTime? ProductExpirationDate { get; set; }

        [DataMember]
        [StringLength(100, ErrorMessageResourceType = typeof(StandardValidationMessage), ErrorMessageResourceName = "FieldIsTooLong")]
        public string LotNumber { get; set; }

        [DataMember]
        [StringLength(200, ErrorMessageResourceType = typeof(StandardValidationMessage), ErrorMessageResourceName = "FieldIsTooLong")]
        public String Sig { get; set; }

        [DataMember]
        public string SigDecoded { get; set; }

        /// <summary>
        /// Range accepts 0 through 999999 inclusive, and a null quantity passes because
        /// RangeAttribute treats null as valid.
        /// </summary>
        [DataMember]
        [Range(0, 999999, ErrorMessageResourceType = typeof(StandardValidationMessage), ErrorMessageResourceName = "FieldIsOutOfRange")]
        public decimal? AdministeredQty { get; set; }
        
        /// <summary>
        /// The site is kept three ways: as free text in AdministrationSiteOldData, as an id, and as
        /// the resolved list item. Clone copies all three, the list item by reference.
        /// </summary>
        [DataMember]
        [StringLength(200, ErrorMessageResourceType = typeof(StandardValidationMessage), ErrorMessageResourceName = "FieldIsTooLong")]
        public String AdministrationSiteOldData { get; set; }
        [DataMember]
        public Guid? AdministrationSiteUniqueId { get; set; }

        [DataMember]
        public ListItemDataContract AdministrationSite { get; set; }

        [DataMember]
        public Guid? AdministrationRouteUniqueId { get; set; }
        
        [DataMember]
        public ListItemDataContract AdministrationRoute { get; set; }

        [DataMember]
        public Guid? VaccinatorUniqueId { get; set; }
        
        [DataMember]
        public HealthProfessionalDataContract Vaccinator { get; set; }

        [DataMember]
        public Guid? EstablishmentUniqueId { get; set; }

        [DataMember]
        public EstablishmentDataContract Establishment { get; set; }


        [DataMember]
        [StringLength(200, ErrorMessageResourceType = typeof(StandardValidationMessage), ErrorMessageResourceName = "FieldIsTooLong")]
        public string PatientReaction { get; set; }
        [DataMember]
        public bool IsPatientCouncellingGiven { get; set; }
        [DataMember]
        public Guid? InformedHealthProfessionalUniqueId { get; set; }
        [DataMember]
        public HealthProfessionalDataContract InformedHealthProfessional { get; set; }


        [DataMember]
        public InformantDataContract Reporter { get; set; }

        [DataMember]
        public Guid CreationUserUniqueId { get; set; }
        [DataMember]
        public String CreationUserFullName { get; set; }
        [DataMember]
        public DateTime CreationDate { get; set; }
        [DataMember]
        public Guid? ModificationUserUniqueId { get; set; }
        [DataMember]
        public String ModificationUserFullName { get; set; }
        [DataMember]
        public DateTime? ModificationDate { get; set; }
        [DataMember]
        public DateTime? Deleted { get; set; }

        [DataMember]
        public Guid? AssignToAppointmentAfterSave { get; set; }

        [DataMember]
        public bool SendAssignNotificationAfterSave { get; set; }

        /// <summary>
        /// Virtual so that a derived type can report another system; this type always returns
        /// Local. It has no DataMember, so it is not serialized.
        /// </summary>
        public virtual InformationSystem System
        {
            get
            {
                return InformationSystem.Local;
            }
        }

        [DataMember]
        public Guid? VaccinationRefusalReasonUniqueId { get; set; }

        [DataMember]
        public ListItemDataContract VaccinationRefusalReason { get; set; }

        [DataMember]
        public String DisNumber { get; set; }

        [DataMember]
        public string DisUndoMessageId { get; set; }

        [DataMember]
        public bool IsSetAsOfflineMode { get; set; }

        [DataMember]
        public Int16 DoseNumber { get; set; }

        [DataMember]
        public NoteDataContract Note { get; set; }

        /// <summary>
        /// Gives a one-line summary of a saved vaccination and null for one that has no UniqueId
        /// yet.
        /// </summary>
        public string DisplayText
        {
            get
            {

                if (UniqueId != Guid.Empty)
                {
                    List<String> elementsToDisplay = new List<string>();

                    // Parts in order: creation date, vaccine types, product description and
                    // localized status. Any part may come back empty.
                    elementsToDisplay.Add(CreationDate.GetLocalizedDate(Thread.CurrentThread.CurrentUICulture, TimeZoneInfo.Local));
                    elementsToDisplay.Add(VaccinationDataContractExtensions.DisplayVaccineTypes(this));
                    elementsToDisplay.Add(ProductDescription);
                    elementsToDisplay.Add(EnumHelper.GetLocalizedText(Status));                    
                    // Removing null, empty and whitespace parts keeps the separator from doubling;
                    // for example, parts "A", null, "C", "D" join to "A - C - D".
                    elementsToDisplay.RemoveAll(s => String.IsNullOrWhiteSpace(s));
                    return String.Join(" - ", elementsToDisplay);
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Has no DataMember, so it is not serialized and has to be set on each instance that
        /// should show it.
        /// </summary>
        public string EmptyRecentVaccineDisplayText { get; set; }

        public string RecentVaccineDisplayText
        {
            get
            {
                // A record without a UniqueId shows the preset empty text, which is null unless a
                // caller set it.
                if (UniqueId == Guid.Empty)
                {
                    return EmptyRecentVaccineDisplayText;
                }
                else
                {
                    // Unlike DisplayText, empty parts are kept, because String.Format writes null
                    // as an empty string; a null ProductDescription leaves a trailing " - ".
                    return String.Format("{0} - {1} - {2}", CreationDate.GetLocalizedDate(Thread.CurrentThread.CurrentUICulture, TimeZoneInfo.Local), VaccinationDataContractExtensions.DisplayVaccineTypes(this), ProductDescription);
                }

            }
        }

        /// <summary>
        /// Not serialized either, so it has to be set per instance, the same as
        /// EmptyRecentVaccineDisplayText.
        /// </summary>
        public String EmptyRecentAdministrationDisplayText { get; set; }
        public String RecentAdministrationDisplayText
        {
            get
            {
                if (UniqueId == Guid.Empty)
                {
                    return EmptyRecentAdministrationDisplayText;
                }
                else
                {
                    // The modification date is used once it has a value, otherwise the creation
                    // date; a record created on day 1 and modified on day 5 shows day 5, followed
                    // by product description and lot number.
                    return String.Format("{0} - {1} - {2}", (ModificationDate.HasValue ? ModificationDate.GetLocalizedDate(Thread.CurrentThread.CurrentUICulture, TimeZoneInfo.Local) : CreationDate.GetLocalizedDate(Thread.CurrentThread.CurrentUICulture, TimeZoneInfo.Local)), ProductDescription, LotNumber);
                }
            }
        }

        public String AdministrationTimeString
        {
            get
            {
                // Unlike the date texts, which use CurrentUICulture and TimeZoneInfo.Local, this
                // uses CurrentCulture and passes null for the time zone.
                return this.AdministrationDate.GetLocalizedTime(CultureInfo.CurrentCulture, null);
            }
        }

        public String PatientFullName
        {
            get
            {
                // Returns an empty string rather than null when no full patient is loaded, so
                // callers can concatenate the result without a null check.
                if (this.FullPatient == null)
                {
                    return String.Empty;
                }

                return this.FullPatient.FullName();
            }
        }
        public String PatientPhoneNumber
        {
            get
            {
                if (this.FullPatient == null)
                {
                    return String.Empty;
                }

                // Whatever DefaultPhoneNumber returns is handed to the formatter unchanged; an
                // empty string is returned only when FullPatient itself is null.
                var defaultPhoneNumber = this.FullPatient.DefaultPhoneNumber();

                return PhoneNumberFormatter.GetFormattedPhoneNumber(defaultPhoneNumber, true);
            }
        }

        /// <summary>
        /// Exposes the static helper's vaccine types text as an instance property.
        /// </summary>
        public String DisplayVaccineTypes
        {
            get
            {
                return VaccinationDataContractExtensions.DisplayVaccineTypes(this);
            }
        }

        #region Methode

        /// <summary>
        /// Always creates a base VaccinationDataContract and fills it through the virtual
        /// Clone(target). A derived instance therefore comes back as the base type unless the
        /// derived type overrides this method too.
        /// </summary>
        public virtual object Clone()
        {
            VaccinationDataContract vaccination = new VaccinationDataContract();
            this.Clone(vaccination);

            return vaccination;
        }

        /// <summary>
        /// Overwrites only the members assigned below. Every other member of the target keeps the
        /// value it already had, for example FullPatient, SendAssignNotificationAfterSave,
        /// DisUndoMessageId, IsSetAsOfflineMode and the empty display texts.
        /// </summary>
        public virtual void Clone(VaccinationDataContract vaccination)
        {
            // Id and UniqueId are copied as well, so the copy keeps the source's identity and
            // produces the same display texts instead of the empty ones.
            vaccination.Id = this.Id;
            vaccination.UniqueId = this.UniqueId;
            // Patient, AdministrationSite, AdministrationRoute and VaccinationRefusalReason are
            // assigned by reference, so the copy and the source share these objects, and a change
            // made through either one shows in both.
            vaccination.Patient = this.Patient;
            vaccination.Status = this.Status;
            vaccination.AdministrationDate = this.AdministrationDate;
            
            vaccination.BoosterPeriod = this.BoosterPeriod;
            vaccination.BoosterPeriodType = this.BoosterPeriodType;
            vaccination.BoosterStatus = this.BoosterStatus;
            vaccination.SecondBoosterPeriod = this.SecondBoosterPeriod;
            vaccination.SecondBoosterPeriodType = this.SecondBoosterPeriodType;
            vaccination.SecondBoosterStatus = this.SecondBoosterStatus;
            vaccination.ThirdBoosterPeriod = this.ThirdBoosterPeriod;
            vaccination.ThirdBoosterPeriodType = this.ThirdBoosterPeriodType;
            vaccination.ThirdBoosterStatus = this.ThirdBoosterStatus;
            vaccination.Comment = this.Comment;
            vaccination.VaccineTypes = this.VaccineTypes;
            vaccination.ProductPackUniqueId = this.ProductPackUniqueId;
            vaccination.ProductDescription = this.ProductDescription;
            vaccination.ProductExpirationDate = this.ProductExpirationDate;
            vaccination.LotNumber = this.LotNumber;
            vaccination.Sig = this.Sig;
            vaccination.SigDecoded = this.SigDecoded;
            vaccination.AdministeredQty = this.AdministeredQty;
            vaccination.AdministrationSiteOldData = this.AdministrationSiteOldData;
            vaccination.AdministrationSiteUniqueId = this.AdministrationSiteUniqueId;            
            vaccination.AdministrationSite = this.AdministrationSite;
            vaccination.AdministrationRouteUniqueId = this.AdministrationRouteUniqueId;
            vaccination.AdministrationRoute = this.AdministrationRoute;
            vaccination.VaccinatorUniqueId = this.VaccinatorUniqueId;
            // Vaccinator, Establishment, InformedHealthProfessional, Reporter and Note are cloned
            // when present and left null when absent; the as cast yields null if the nested Clone
            // returns some other type.
            vaccination.Vaccinator = this.Vaccinator != null ? this.Vaccinator.Clone() as HealthProfessionalDataContract : null;
            vaccination.EstablishmentUniqueId = this.EstablishmentUniqueId;
            vaccination.Establishment = this.Establishment != null ? this.Establishment.Clone() as EstablishmentDataContract : null;
            vaccination.PatientReaction = this.PatientReaction;
            vaccination.IsPatientCouncellingGiven = this.IsPatientCouncellingGiven;
            vaccination.InformedHealthProfessionalUniqueId = this.InformedHealthProfessionalUniqueId;
            vaccination.InformedHealthProfessional = this.InformedHealthProfessional != null ? this.InformedHealthProfessional.Clone() as HealthProfessionalDataContract : null;
            vaccination.Reporter = this.Reporter != null ? this.Reporter.Clone() as InformantDataContract : null;
            vaccination.CreationUserUniqueId = this.CreationUserUniqueId;
            vaccination.CreationUserFullName = this.CreationUserFullName;
            vaccination.CreationDate = this.CreationDate;
            vaccination.ModificationUserUniqueId = this.ModificationUserUniqueId;
            vaccination.ModificationUserFullName = this.ModificationUserFullName;
            vaccination.ModificationDate = this.ModificationDate;
            vaccination.Deleted = this.Deleted;
            // AssignToAppointmentAfterSave is copied, but its companion flag
            // SendAssignNotificationAfterSave is not among the assigned members.
            vaccination.AssignToAppointmentAfterSave = this.AssignToAppointmentAfterSave;
            vaccination.VaccinationRefusalReasonUniqueId = this.VaccinationRefusalReasonUniqueId;
            vaccination.VaccinationRefusalReason = this.VaccinationRefusalReason;
            vaccination.DisNumber = this.DisNumber;
            vaccination.DoseNumber = this.DoseNumber;
            vaccination.Note = this.Note != null ? this.Note.Clone() as NoteDataContract : null;
        }

        #endregion
    }
}
