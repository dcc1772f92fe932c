/*
 * Describes one prescription as a data contract. It carries status codes, the professionals and
 * locations involved, quantities each paired with an ObservationUnit, fill and refill figures,
 * dates, and arrays of dispenses, refusals and history entries. Every property is a [DataMember],
 * so the DataContractSerializer reads and writes it. The constructor pre-builds the nested
 * parties, locations, refills and an empty exception-code array. CloneInformationTo copies every
 * property declared here onto an existing instance, and Clone pairs a new instance with that
 * method. Both are virtual, so copying can be extended by overriding CloneInformationTo while
 * Clone keeps calling it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.DIS;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Prescription.Enum;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class DisPrescriptionSpecificDataContract : DataContractBase, ICloneable
    {
        /// <summary>
        /// Seven members get values up front: the five nested party and location objects,
        /// RemainingRefills and DrugExceptionCodes. DrugExceptionCodes is a zero-length array
        /// rather than null, so it can be enumerated at once, while Dispenses, Refusals and History
        /// start null and need a check. The DataContractSerializer skips this constructor on
        /// deserialization, so received data cannot rely on any of these defaults.
        /// </summary>
        public DisPrescriptionSpecificDataContract()
        {
            DesignatedPharmacyLocation = new DisServiceLocationDataContract();
            PrescriberLocation = new DisServiceLocationDataContract();
            HealthProfessional = new HealthProfessionalDataContract();
            DataEnterer = new HealthProfessionalDataContract();
            Supervisor = new HealthProfessionalDataContract();
            DrugExceptionCodes = new DisSpecialProgramDataContract[0];
            RemainingRefills = new RefillsDataContract();
        }
        [DataMember]
        public DisPrescriptionActionStatus DisStatusCode{ get; set; }    
    
        [DataMember]
        public string DisStatusReasonCode { get; set; }

        [DataMember]
        public HealthProfessionalDataContract HealthProfessional {get;set;}

        [DataMember]
        public string HealthProfessionalType { get; set; }

        [DataMember]
        public string HealthProfessionalDisLicense { get; set; }

        [DataMember]
        public HealthProfessionalDataContract DataEnterer { get; set; }

        [DataMember]
        public HealthProfessionalDataContract Supervisor { get; set; }

        [DataMember]
        public DisServiceLocationDataContract DesignatedPharmacyLocation { get; set; }

        [DataMember]
        public DisServiceLocationDataContract PrescriberLocation { get; set; }

        [DataMember]
        public string RouteCode { get; set; }

        [DataMember]
        public StringDataContract RouteCodeDescription { get; set; }

        [DataMember]
        public CodesetDataContract SubstitutionCode {get;set;}

        [DataMember]
        public DateTime? DispenseStartDate { get; set; }

        [DataMember]
        public DisDispenseDataContract[] Dispenses { get; set; }

        [DataMember]
        public DateTime? DispenseEndDate { get; set; }
        
        /// <summary>
        /// Starts null. It is a List rather than an array, so CloneInformationTo does not even copy
        /// the container, and both records share it.
        /// </summary>
        [DataMember]
        public List<DetailDispenseInstruction> DispenseInstructions { get; set; }

        [DataMember]
        public PrescriptionRefusalDataContract[] Refusals { get; set; }

        [DataMember]
        public DisMedicationPrescriptionHistDataContract[] History { get; set; }

        [DataMember]
        public PrescriptionIndicationsDataContract Indications { get; set; }

        [DataMember]
        public DisIssueManagementListDataContract IssueManagementList { get; set; }

        /// <summary>
        /// RemainingQty and the other Nullable&lt;decimal&gt; quantities use null for "not given",
        /// which is distinct from 0. Their units are separate ObservationUnit enum values, which
        /// fall back to their zero-valued member when unset.
        /// </summary>
        [DataMember]
        public Nullable<decimal> RemainingQty { get; set; }

        [DataMember]
        public ObservationUnit RemainingQtyUnit { get; set; }

        [DataMember]
        public Nullable<bool> NotEligibleForTrial {get;set;}

        
        /// <summary>
        /// Stored as text with a separate unit for each part, so working with numerator over
        /// denominator means parsing both strings first.
        /// </summary>
        [DataMember]
        public string MaximumDosageNumerator { get; set; }

        [DataMember]
        public ObservationUnit MaximumDosageNumeratorUnit { get; set; }

        [DataMember]
        public string MaximumDosageDenominator {get;set;}

        [DataMember]
        public ObservationUnit MaximumDosageDenominatorUnit { get; set; }

        [DataMember]
        public string DispenseInterval {get;set;}

        [DataMember]
        public ObservationUnit DispenseIntervalUnit { get; set; }

        [DataMember]
        public string TreatmentTypeCode {get;set;}

        [DataMember]
        public StringDataContract TreatmentTypeDescription { get; set; }

        [DataMember]
        public string AdditionalInstructions {get;set;}

        [DataMember]
        public string DispensableIndicator {get;set;}

        [DataMember]
        public string TransmissionMethod {get;set;}

        [DataMember]
        public Nullable<bool> AllowedSubstitution {get;set;}

        [DataMember]
        public CodesetDataContract MedicationSubstitutionReason {get;set;}

        [DataMember]
        public string MedicationDescription {get;set;}

        [DataMember]
        public Nullable<decimal> ContainerQty {get;set;}

        [DataMember]
        public ObservationUnit ContainerQtyUnit { get; set; }

        [DataMember]
        public string ContainerTypeCode { get; set; }

        [DataMember]
        public StringDataContract ContainerTypeDescription { get; set; }

        [DataMember]
        public Nullable<DateTime> AdministrationPeriodStart {get;set;}

        [DataMember]
        public Nullable<DateTime> AdministrationPeriodEnd {get;set;}

        [DataMember]
        public List<string> AdministrationSites { get; set; }

        [DataMember]
        public List<StringDataContract> AdministrationSitesDescription { get; set; }

        /// <summary>
        /// Nullable&lt;short&gt;: null means no value, and a set value lies between -32768 and
        /// 32767.
        /// </summary>
        [DataMember]
        public Nullable<short> FirstFillDuration { get; set; }

        [DataMember]
        public Nullable<decimal> FirstFillQty {get;set;}

        [DataMember]
        public ObservationUnit FirstFillQtyUnit { get; set; }

        [DataMember]
        public Nullable<DateTime> FirstDispensePickupDate { get; set; }

        [DataMember]
        public Nullable<DateTime> FirstFillStartDate {get;set;}

        [DataMember]
        public Nullable<short> FillDuration { get; set; }

        [DataMember]
        public Nullable<decimal> QtyIssued {get;set;}

        [DataMember]
        public RefillsDataContract RemainingRefills { get; set; }

        [DataMember]
        public Nullable<decimal> QtyTotalPrescribed {get;set;}

        [DataMember]
        public ObservationUnit QtyTotalPrescribedUnit { get; set; }

        [DataMember]
        public string Type {get;set;}

        [DataMember]
        public Nullable<decimal> LastDispenseQty {get;set;}

        [DataMember]
        public ObservationUnit LastDispenseQtyUnit { get; set; }

        [DataMember]
        public Nullable<DateTime> LastDispensePickupDate {get;set;}

        [DataMember]
        public Nullable<decimal> FirstDispenseQty {get;set;}

        [DataMember]
        public Nullable<decimal> QtyTotalIssued {get;set;}

        [DataMember]
        public ObservationUnit QtyTotalIssuedUnit { get; set; }

        [DataMember]
        public Nullable<int> TotalRefillsGiven {get;set;}

        [DataMember]
        public string RxDurationTime { get; set; }

        [DataMember]
        public ObservationUnit RxDurationTimeUnit { get; set; }

        /// <summary>
        /// Unlike the Nullable&lt;bool&gt; members, these plain bool flags cannot express
        /// "unknown": an unset flag reads as false after construction or deserialization.
        /// </summary>
        [DataMember]
        public bool IsUnfilledPrescription { get; set; }

        [DataMember]
        public string DispenseIndicator { get; set; }

        [DataMember]
        public bool InferredIndicator { get; set; }

        [DataMember]
        public bool IsSummary { get; set; }

        [DataMember]
        public DisSpecialProgramDataContract[] DrugExceptionCodes { get; set; }

        [DataMember]
        public bool IssueIndicator { get; set; }

        [DataMember]
        public Nullable<bool> AllowPharmacySubstitution { get; set; }

        [DataMember]
        public string PharmacySubstitutionDescription {get;set;}

        [DataMember]
        public string LotNumber { get; set; }

        [DataMember]
        public Nullable<DateTime> ExpirationTime { get; set; }

        [DataMember]
        public Nullable<DateTime> ActiveEndDate { get; set; }
        
        [DataMember]
        public Nullable<DateTime> ActivePeriodStart { get; set; }
        
        [DataMember]
        public Nullable<DateTime> ActivePeriodEnd { get; set; }

        [DataMember]
        public bool NoteIndicator { get; set; }

        [DataMember]
        public Nullable<DateTime> WrittenDate { get; set; }

        /// <summary>
        /// Only the nested people, locations, refills and indications get their own copies. The
        /// Dispenses, Refusals, History and DrugExceptionCodes arrays are copied shallowly: the
        /// copy holds a new array of the same element objects, so editing an element changes both
        /// records, while replacing an element in one array does not. IssueManagementList,
        /// DispenseInstructions, AdministrationSites and the description and codeset members are
        /// shared outright. Members not assigned here keep whatever the destination already held.
        /// </summary>
        public virtual void CloneInformationTo(DisPrescriptionSpecificDataContract destinationPrescription)
        {
            // Id and UniqueId come from DataContractBase. Copying them means the destination
            // carries the same identity values as the source rather than fresh ones.
            destinationPrescription.Id = Id;
            destinationPrescription.UniqueId = UniqueId;
            destinationPrescription.DisStatusCode = DisStatusCode;
            destinationPrescription.DisStatusReasonCode = DisStatusReasonCode;
            // Each nested party gets its own copy, replacing whatever the destination held,
            // including the objects its constructor built. A null source member sets the
            // destination to null rather than leaving the old object in place.
            destinationPrescription.HealthProfessional = HealthProfessional == null ? null : (HealthProfessionalDataContract)HealthProfessional.Clone();
            destinationPrescription.DataEnterer = DataEnterer == null ? null : (HealthProfessionalDataContract)DataEnterer.Clone();
            destinationPrescription.Supervisor = Supervisor == null ? null : (HealthProfessionalDataContract)Supervisor.Clone();
            destinationPrescription.DesignatedPharmacyLocation = DesignatedPharmacyLocation == null ? null : (DisServiceLocationDataContract)DesignatedPharmacyLocation.Clone();
            destinationPrescription.PrescriberLocation = PrescriberLocation == null ? null : (DisServiceLocationDataContract)PrescriberLocation.Clone();
            // Array.Clone makes a shallow copy. With two dispenses in the source, the destination
            // gets a new length-2 array pointing at the same two DisDispenseDataContract objects.
            // Changing a dispense's Qty through either record shows in both, while setting the
            // destination's Dispenses[0] to another object leaves the source untouched.
            destinationPrescription.Dispenses = Dispenses == null ? null : (DisDispenseDataContract[])Dispenses.Clone();
            destinationPrescription.IssueManagementList = IssueManagementList;
            destinationPrescription.Refusals = Refusals == null ? null : (PrescriptionRefusalDataContract[])Refusals.Clone();
            destinationPrescription.History = History == null ? null : (DisMedicationPrescriptionHistDataContract[])History.Clone();
            destinationPrescription.HealthProfessionalType = HealthProfessionalType;
            destinationPrescription.HealthProfessionalDisLicense = HealthProfessionalDisLicense;
            
            // Value-type and nullable members from here on are copied by value, so later edits
            // never cross between the two records. Strings are shared but immutable, which has the
            // same effect.
            destinationPrescription.RemainingQty = RemainingQty;
            destinationPrescription.RemainingQtyUnit = RemainingQtyUnit;
            // RemainingRefills is the one nested object besides the parties and locations that the
            // constructor creates. Here too the destination's own instance is dropped in favour of
            // a copy of the source's.
            destinationPrescription.RemainingRefills = RemainingRefills == null ? null : (RefillsDataContract)RemainingRefills.Clone();
            destinationPrescription.TreatmentTypeCode = TreatmentTypeCode;
            destinationPrescription.TreatmentTypeDescription = TreatmentTypeDescription;
            destinationPrescription.AdditionalInstructions = AdditionalInstructions;
            destinationPrescription.DispensableIndicator = DispensableIndicator;
            destinationPrescription.TransmissionMethod = TransmissionMethod;
            destinationPrescription.AllowedSubstitution = AllowedSubstitution;
            destinationPrescription.MedicationSubstitutionReason = MedicationSubstitutionReason;
            destinationPrescription.MedicationDescription = MedicationDescription;
            // Unlike the constructor-built members, Indications starts null on a new instance, so
            // a source that never set it leaves the destination with null.
            destinationPrescription.Indications = Indications == null ? null :(PrescriptionIndicationsDataContract)Indications.Clone();
            destinationPrescription.ContainerQty = ContainerQty;
            destinationPrescription.ContainerQtyUnit = ContainerQtyUnit;
            destinationPrescription.ContainerTypeCode = ContainerTypeCode;
            destinationPrescription.ContainerTypeDescription = ContainerTypeDescription;
            destinationPrescription.AdministrationPeriodStart = AdministrationPeriodStart;
            destinationPrescription.AdministrationPeriodEnd = AdministrationPeriodEnd;
            // AdministrationSites and AdministrationSitesDescription are the very same list
            // objects in both records, so an Add through the copy also appears in the source.
            destinationPrescription.AdministrationSites = AdministrationSites;
            destinationPrescription.AdministrationSitesDescription = AdministrationSitesDescription;
            destinationPrescription.FirstFillDuration = FirstFillDuration;
            destinationPrescription.FirstFillQty = FirstFillQty;
            destinationPrescription.FirstFillQtyUnit = FirstFillQtyUnit;
            destinationPrescription.FillDuration = FillDuration;
            destinationPrescription.QtyIssued = QtyIssued;
            destinationPrescription.FirstFillStartDate = FirstFillStartDate;
            destinationPrescription.Type = Type;
            destinationPrescription.RouteCode = RouteCode;
            destinationPrescription.RouteCodeDescription = RouteCodeDescription;
            destinationPrescription.SubstitutionCode = SubstitutionCode;
            destinationPrescription.LastDispenseQty = LastDispenseQty;
            destinationPrescription.LastDispenseQtyUnit = LastDispenseQtyUnit;
            destinationPrescription.LastDispensePickupDate = LastDispensePickupDate;
            destinationPrescription.FirstDispenseQty = FirstDispenseQty;
            destinationPrescription.QtyTotalIssued = QtyTotalIssued;
            destinationPrescription.QtyTotalIssuedUnit = QtyTotalIssuedUnit;
            destinationPrescription.TotalRefillsGiven = TotalRefillsGiven;
            destinationPrescription.NotEligibleForTrial = NotEligibleForTrial;
            destinationPrescription.MaximumDosageNumerator = MaximumDosageNumerator;
            destinationPrescription.MaximumDosageNumeratorUnit = MaximumDosageNumeratorUnit;
            destinationPrescription.MaximumDosageDenominator = MaximumDosageDenominator;
            destinationPrescription.MaximumDosageDenominatorUnit = MaximumDosageDenominatorUnit;
            destinationPrescription.DispenseInterval = DispenseInterval;
            destinationPrescription.DispenseIntervalUnit = DispenseIntervalUnit;
            destinationPrescription.RxDurationTime = RxDurationTime;
            destinationPrescription.RxDurationTimeUnit = RxDurationTimeUnit;
            destinationPrescription.IsUnfilledPrescription = IsUnfilledPrescription;
            destinationPrescription.IsSummary = IsSummary;
            destinationPrescription.DispenseIndicator = DispenseIndicator;
            destinationPrescription.InferredIndicator = InferredIndicator;
            // Written with as instead of a cast, but the outcome matches the other arrays.
            // Array.Clone returns the same array type, so a non-null source never becomes null
            // here, and the constructor's empty array clones to a new empty array.
            destinationPrescription.DrugExceptionCodes = DrugExceptionCodes != null? (DrugExceptionCodes.Clone() as DisSpecialProgramDataContract[]): null;
            destinationPrescription.DispenseInstructions = DispenseInstructions;
            destinationPrescription.IssueIndicator = IssueIndicator;
            destinationPrescription.AllowPharmacySubstitution = AllowPharmacySubstitution;
            destinationPrescription.PharmacySubstitutionDescription = PharmacySubstitutionDescription;
            destinationPrescription.FirstDispensePickupDate = FirstDispensePickupDate;
            destinationPrescription.QtyTotalPrescribed = QtyTotalPrescribed;
            destinationPrescription.QtyTotalPrescribedUnit = QtyTotalPrescribedUnit;
            destinationPrescription.LotNumber = LotNumber;
            destinationPrescription.ExpirationTime = ExpirationTime;
            destinationPrescription.DispenseStartDate = DispenseStartDate;
            destinationPrescription.DispenseEndDate = DispenseEndDate;
            destinationPrescription.ActiveEndDate = ActiveEndDate;
            destinationPrescription.ActivePeriodStart = ActivePeriodStart;
            destinationPrescription.ActivePeriodEnd = ActivePeriodEnd;
            destinationPrescription.NoteIndicator = NoteIndicator;
            // The assignments above cover every property declared in this class. A property added
            // later must also be copied here, or the destination keeps its previous value for it.
            destinationPrescription.WrittenDate = WrittenDate;
        }

        /// <summary>
        /// Always creates a DisPrescriptionSpecificDataContract, even when called on a derived
        /// instance. Because CloneInformationTo is virtual an override still runs, but it receives
        /// a base-typed destination, so a derived type that needs a copy of its own type must
        /// override Clone as well.
        /// </summary>
        public virtual object Clone()
        {
           DisPrescriptionSpecificDataContract destinationPrescription = new DisPrescriptionSpecificDataContract();
           CloneInformationTo(destinationPrescription);
           return destinationPrescription;
        }
    }
}
