/*
 * Holds one dispense event of a prescription as a data contract. Every public property is marked
 * [DataMember], so the DataContractSerializer writes and reads each one by name. The constructor
 * gives a new instance three ready nested objects. Clone builds a copy that gets its own copies of
 * the four nested contracts it owns and shares the rest. Dispense records are held in the
 * Dispenses array of DisPrescriptionSpecificDataContract, whose copying duplicates that array
 * without calling this Clone.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Prescription.Enum;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class DisDispenseDataContract : DataContractBase, ICloneable
    {
        /// <summary>
        /// Only ServiceLocation, DataEnterer and Supervisor start non-null. DisNote, the
        /// StringDataContract and ListItemDataContract members and AdministrationSites start null,
        /// so code that reads them must check first. The DataContractSerializer does not run this
        /// constructor when it deserializes, so after a round trip these three can also be null if
        /// the payload left them out.
        /// </summary>
        public DisDispenseDataContract()
        {
            ServiceLocation = new DisServiceLocationDataContract();
            DataEnterer = new HealthProfessionalDataContract();
            Supervisor = new HealthProfessionalDataContract(); 
        }

        [DataMember]
        public string DispenseId { get; set;}

        [DataMember]
        public DisPrescriptionActionStatus Status { get; set; }

        [DataMember]
        public DateTime? ServiceDate { get; set; }

        [DataMember]
        public DateTime? PickupDate { get; set; }

        /// <summary>
        /// Quantities here are kept as text, not numbers, so any arithmetic needs parsing first;
        /// the unit travels separately in IssuedQtyUnit.
        /// </summary>
        [DataMember]
        public string IssuedQty { get; set; }

        [DataMember]
        public ObservationUnit IssuedQtyUnit { get; set; }

        [DataMember]
        public string DrugName { get; set; }

        [DataMember]
        public string DrugStrength { get; set; }

        [DataMember]
        public string DrugForm { get; set; }

        [DataMember]
        public StringDataContract DrugFormDescription {get;set;}

        [DataMember]
        public string Din { get; set; }

        [DataMember]
        public string Qty { get; set; }

        [DataMember]
        public NoteDataContract DisNote { get; set; }

        [DataMember]
        public string Responsible { get; set; }
        
        [DataMember]
        public DisServiceLocationDataContract ServiceLocation { get; set; }
        
        [DataMember]
        public HealthProfessionalDataContract DataEnterer { get; set; }

        [DataMember]
        public HealthProfessionalDataContract Supervisor { get; set; }

        /// <summary>
        /// A short, so the supply in days cannot exceed 32767. It reads 0 when unset, which cannot
        /// be told apart from an explicit zero.
        /// </summary>
        [DataMember]
        public short DaysSupply { get; set; }

        [DataMember]
        public string SusbtitutionProduct { get; set; }

        [DataMember]
        public string SubtitutionCode { get; set; }

        [DataMember]
        public StringDataContract SubstitutionDescription { get; set; } 

        [DataMember]
        public ListItemDataContract Subtitution { get; set; } 

        [DataMember]
        public string SubstitutionReasonCode { get; set; }

        [DataMember]
        public ListItemDataContract SubstitutionReason { get; set; }

        [DataMember]
        public string Description { get; set; } 

        [DataMember]
        public string Type { get; set; }

        [DataMember]
        public string QtyUnit { get; set; }

        [DataMember]
        public string ContainerType { get; set; }

        [DataMember]
        public string SigDecoded { get; set; }

        [DataMember]
        public string AdditionalInstructions { get; set; }

        [DataMember]
        public DateTime? AdministrationPeriodStart { get; set; }

        [DataMember]
        public DateTime? AdministrationPeriodEnd { get; set; }
        
        [DataMember]
        public string RouteCode { get; set; }

        /// <summary>
        /// Starts null rather than empty. Clone hands the same list to the copy, so a site added
        /// through either record appears in both.
        /// </summary>
        [DataMember]
        public List<string> AdministrationSites { get; set; }

        [DataMember]
        public string MaximumDoses { get; set; }

        [DataMember]
        public string DosageInstruction { get; set; }

        #region ICloneable Members

        /// <summary>
        /// ServiceLocation, DataEnterer, Supervisor and DisNote get their own copies, and each
        /// stays null when the source is null. Strings, dates, enums and AdministrationSites are
        /// shared or copied by value, IssuedQtyUnit among the enums; DrugFormDescription,
        /// Subtitution and SubstitutionReason are shared too. Any property missing from the
        /// initializer comes back at its default in the copy, so a new DataMember must be added
        /// here too.
        /// </summary>
        public object Clone()
        {
            // The new instance's constructor first builds its own ServiceLocation, DataEnterer and
            // Supervisor, and the initializer then overwrites them, so a null in the source gives
            // null in the copy rather than an empty object. SubstitutionDescription is also passed
            // by reference, so an edit to that StringDataContract through either record shows in
            // both. Each nested Clone returns object and is cast back; the cast throws if that
            // Clone ever returns another type.
            return new DisDispenseDataContract
                       {
                           Id = Id,
                           UniqueId = UniqueId,
                           DispenseId = DispenseId,
                           Status = Status,
                           ServiceDate = ServiceDate,
                           PickupDate = PickupDate,
                           IssuedQty = IssuedQty,
                           IssuedQtyUnit = IssuedQtyUnit,
                           DrugName = DrugName,
                           DrugForm = DrugForm,
                           DrugFormDescription = DrugFormDescription,
                           DrugStrength = DrugStrength,
                           Din = Din,
                           Qty = Qty,
                           Responsible = Responsible,
                           ServiceLocation = ServiceLocation == null? null: (DisServiceLocationDataContract)ServiceLocation.Clone(),
                           DataEnterer = DataEnterer == null? null: (HealthProfessionalDataContract)DataEnterer.Clone(),
                           Supervisor = Supervisor == null ? null : (HealthProfessionalDataContract)Supervisor.Clone(),
                           DisNote = DisNote == null? null : (NoteDataContract)DisNote.Clone(),
                           DaysSupply = DaysSupply,
                           SusbtitutionProduct = SusbtitutionProduct,
                           SubtitutionCode = SubtitutionCode,
                           SubstitutionDescription = SubstitutionDescription,
                           SubstitutionReasonCode = SubstitutionReasonCode,
                           Subtitution = Subtitution,
                           SubstitutionReason = SubstitutionReason,
                           Description = Description,
                           Type = Type,
                           ContainerType = ContainerType,
                           QtyUnit = QtyUnit,
                           SigDecoded = SigDecoded,
                           AdministrationPeriodStart = AdministrationPeriodStart,
                           AdministrationPeriodEnd = AdministrationPeriodEnd,
                           RouteCode = RouteCode,
                           AdministrationSites = AdministrationSites,
                           AdditionalInstructions = AdditionalInstructions,
                           MaximumDoses = MaximumDoses,
                           DosageInstruction = DosageInstruction
                       };
        }

        #endregion
    }
}
