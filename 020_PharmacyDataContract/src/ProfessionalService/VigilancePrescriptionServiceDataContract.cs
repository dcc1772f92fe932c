using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.ProfessionalService
{
    /// <summary>
    /// Data contract for vigilance prescription service.
    /// </summary>
    /// <seealso cref="Infrastructure.DataContract.DataContractBase" />
    /// <seealso cref="System.ICloneable" />
    [DataContract]
    public class VigilancePrescriptionServiceDataContract : Infrastructure.DataContract.DataContractBase, ICloneable
    {
        /// <summary>
        /// Gets or sets the rx number.
        /// </summary>
        /// <value>The rx number.</value>
        [DataMember]
        public RxNumber RxNumber { get; set; }

        /// <summary>
        /// Gets or sets the rx status.
        /// </summary>
        /// <value>The rx status.</value>
        [DataMember]
        public RxStatus RxStatus { get; set; }

        /// <summary>
        /// Gets or sets the rx status date time.
        /// </summary>
        /// <value>The rx status date time.</value>
        [DataMember]
        public DateTime? RxStatusDateTime { get; set; }

        /// <summary>
        /// Gets or sets the attribute.
        /// </summary>
        /// <value>The attribute.</value>
        [DataMember]
        public PrescriptionAttribute Attribute { get; set; }

        /// <summary>
        /// Gets or sets the written date.
        /// </summary>
        /// <value>The written date.</value>
        [DataMember]
        public DateTime WrittenDate { get; set; }

        /// <summary>
        /// Gets or sets the stop date.
        /// </summary>
        /// <value>The stop date.</value>
        [DataMember]
        public DateTime? StopDate { get; set; }

        /// <summary>
        /// Gets or sets the rx expiry date.
        /// </summary>
        /// <value>The rx expiry date.</value>
        [DataMember]
        public DateTime? RxExpiryDate { get; set; }

        /// <summary>
        /// Gets or sets the service date.
        /// </summary>
        /// <value>The service date.</value>
        [DataMember]
        public DateTime? ServiceDate { get; set; }

        /// <summary>
        /// Gets or sets the index of the service.
        /// </summary>
        /// <value>The index of the service.</value>
        [DataMember]
        public int ServiceIndex { get; set; }

        /// <summary>
        /// Gets or sets the sig.
        /// </summary>
        /// <value>The sig.</value>
        [DataMember]
        public string Sig { get; set; }

        /// <summary>
        /// Gets or sets the sig decoded.
        /// </summary>
        /// <value>The sig decoded.</value>
        [DataMember]
        public string SigDecoded { get; set; }

        /// <summary>
        /// Gets or sets the days supply.
        /// </summary>
        /// <value>The days supply.</value>
        [DataMember]
        public short? DaysSupply { get; set; }

        /// <summary>
        /// Gets or sets the qty issued.
        /// </summary>
        /// <value>The qty issued.</value>
        [DataMember]
        public decimal? QtyIssued { get; set; }

        /// <summary>
        /// Gets or sets the qty total issued.
        /// </summary>
        /// <value>The qty total issued.</value>
        [DataMember]
        public decimal? QtyTotalIssued { get; set; }

        /// <summary>
        /// Gets or sets the qty prescribed.
        /// </summary>
        /// <value>The qty prescribed.</value>
        [DataMember]
        public decimal QtyPrescribed { get; set; }

        /// <summary>
        /// Gets or sets the qty total prescribed.
        /// </summary>
        /// <value>The qty total prescribed.</value>
        [DataMember]
        public decimal? QtyTotalPrescribed { get; set; }

        /// <summary>
        /// Gets or sets the number of refills.
        /// </summary>
        /// <value>The number of refills.</value>
        [DataMember]
        public int? NumberOfRefills { get; set; }

        /// <summary>
        /// Gets or sets the remaining qty.
        /// </summary>
        /// <value>The remaining qty.</value>
        [DataMember]
        public decimal? RemainingQty { get; set; }

        /// <summary>
        /// Gets or sets the treatment type unique identifier.
        /// </summary>
        /// <value>The treatment type unique identifier.</value>
        [DataMember]
        public Guid? TreatmentTypeUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the prescriber unique identifier.
        /// </summary>
        /// <value>The prescriber unique identifier.</value>
        [DataMember]
        public Guid PrescriberUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the patient unique identifier.
        /// </summary>
        /// <value>The patient unique identifier.</value>
        [DataMember]
        public Guid PatientUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the prescription identifier.
        /// </summary>
        /// <value>The prescription identifier.</value>
        [DataMember]
        public Guid PrescriptionIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the prescription unique identifier.
        /// </summary>
        /// <value>The prescription unique identifier.</value>
        [DataMember]
        public Guid PrescriptionUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the prescription service unique identifier.
        /// </summary>
        /// <value>The prescription service unique identifier.</value>
        [DataMember]
        public Guid PrescriptionServiceUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the product unique identifier.
        /// </summary>
        /// <value>The product unique identifier.</value>
        [DataMember]
        public Guid? ProductUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the product pack unique identifier.
        /// </summary>
        /// <value>The product pack unique identifier.</value>
        [DataMember]
        public Guid? ProductPackUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the product identifier.
        /// </summary>
        /// <value>The product identifier.</value>
        [DataMember]
        public string ProductIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the product selection.
        /// </summary>
        /// <value>The product selection.</value>
        [DataMember]
        public ProductSelection ProductSelection { get; set; }

        /// <summary>
        /// Gets or sets the rx authoritative source.
        /// </summary>
        /// <value>The rx authoritative source.</value>
        [DataMember]
        public RxAuthoritativeSource RxAuthoritativeSource { get; set; }

        /// <summary>
        /// Gets or sets the rx entry pharmacist unique identifier.
        /// </summary>
        /// <value>The rx entry pharmacist unique identifier.</value>
        [DataMember]
        public Guid? RxEntryPharmacistUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the compound.
        /// </summary>
        /// <value>The compound.</value>
        [DataMember]
        public IEnumerable<VigilanceCompound> Compound { get; set; }

        /// <summary>
        /// Gets or sets the last prescription service identifier.
        /// </summary>
        /// <value>The last prescription service identifier.</value>
        public long? LastPrescriptionServiceId { get; set; }

        /// <summary>
        /// Gets or sets the record status.
        /// </summary>
        /// <value>The record status.</value>
        [DataMember]
        public RecordStatus Status { get; set; }

        // Prescription service history.
        [DataMember]
        public int NextLastPrescriptionService { get; set; }

        /// <summary>
        /// Set to the date a transfer out finished. It sits apart from the other dates and is
        /// copied by CopyFrom like any other member.
        /// </summary>
        [DataMember]
        public DateTime? CompleteTransferOutDate { get; set; }

        /// <summary>
        /// Marks the one service in a prescription's history that is current. Nothing in this class
        /// keeps it unique among several services; the caller has to.
        /// </summary>
        [DataMember]
        public bool IsCurrentActiveService { get; set; }

        /// <summary>
        /// Gets or sets the Rx Dis number.
        /// </summary>
        /// <value>
        /// The number of the Rx Dis.
        /// </value>
        [DataMember]
        public string RxDisNumber { get; set; }

        /// <summary>
        /// Gets or sets the Dis health professional.
        /// </summary>
        /// <value>
        /// The Dis health professional.
        /// </value>
        [DataMember]
        public HealthProfessionalDataContract DisHealthProfessional { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the rx is Dis.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is Dis; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool IsRxDis { get; set; }

        /// <summary>
        /// Gets or sets the dispensed product.
        /// </summary>
        /// <value>
        /// The dispensed product.
        /// </value>
        [DataMember]
        public ProductDataContract DisProduct { get; set; }

        /// <summary>
        /// Gets or sets the name of the product
        /// </summary>
        /// <value>
        /// The name of the prodct.
        /// </value>
        [DataMember]
        public string ProductName { get; set; }

        /// <summary>
        /// Strength and form are kept as text for display and are copied as they stand, with no
        /// link to DisProduct.
        /// </summary>
        [DataMember]
        public string MedicationStrength { get; set; }

        [DataMember]
        public string MedicationForm { get; set; }

        /// <summary>
        /// Not a DataMember, so it is lost when the contract crosses the service boundary. CopyFrom
        /// still copies it, so it survives Clone within one process.
        /// </summary>
        public long PrescriptionId { get; set; }

        /// <summary>
        /// These three members hold the prescription service's own days supply, decoded sig and
        /// prescriber. They are kept beside DaysSupply, SigDecoded and PrescriberUniqueId, and the
        /// two sets can differ.
        /// </summary>
        [DataMember]
        public short? PrescriptionServiceDaysSupply { get; set; }
        [DataMember]
        public string PrescriptionServiceSigDecoded { get; set; }
        [DataMember]
        public Guid PrescriptionServicePrescriberUniqueId { get; set; }

        /// <summary>
        /// Read and write the HaveHistory bit inside NextLastPrescriptionService. The other bits of
        /// that int are kept as they are, so other flags stored there survive a set.
        /// </summary>
        public bool HaveHistory
        {
            get
            {
                // The int is cast straight to the flags enum. Bits that the enum does not name are
                // allowed and do not affect HasFlag.
                PrescriptionServiceHistory prescriptionServiceHistory = (PrescriptionServiceHistory)NextLastPrescriptionService;
                return prescriptionServiceHistory.HasFlag(PrescriptionServiceHistory.HaveHistory);
            }
            set
            {
                if (value)
                {
                    // Setting ORs the bit in, so setting true twice changes nothing.
                    NextLastPrescriptionService |= (int)PrescriptionServiceHistory.HaveHistory;
                }
                else
                {
                    // Clearing ANDs with the complement, which clears only this bit. For example,
                    // with the flag as 1, a value of 3 becomes 2.
                    NextLastPrescriptionService &= ~((int)PrescriptionServiceHistory.HaveHistory);
                }
            }
        }

        /// <summary>
        /// Builds a new instance and fills it through CopyFrom. The copy is shallow: reference
        /// members such as RxNumber, DisProduct, DisHealthProfessional and the Compound sequence
        /// stay shared with the source. Clone on a transfer instance returns the base type, and the
        /// transfer members are dropped.
        /// </summary>
        public object Clone()
        {
            VigilancePrescriptionServiceDataContract prescriptionServiceClone = new VigilancePrescriptionServiceDataContract();
            prescriptionServiceClone.CopyFrom(this);
            return prescriptionServiceClone;
        }

        /// <summary>
        /// Copies member by member from the source. A null source throws NullReferenceException on
        /// the first line. Compound is not among the copied members, so it keeps whatever value
        /// this instance already had. A new DataMember added to the class must also be added here,
        /// or Clone will drop it.
        /// </summary>
        public void CopyFrom(VigilancePrescriptionServiceDataContract prescriptionServiceSummary)
        {
            // Id and UniqueId come from the base class. They are copied so that the clone keeps
            // the same identity as the source.
            Id = prescriptionServiceSummary.Id;
            UniqueId = prescriptionServiceSummary.UniqueId;
            PrescriptionUniqueId = prescriptionServiceSummary.PrescriptionUniqueId;
            PrescriptionIdentifier = prescriptionServiceSummary.PrescriptionIdentifier;
            RxNumber = prescriptionServiceSummary.RxNumber;
            ServiceDate = prescriptionServiceSummary.ServiceDate;
            LastPrescriptionServiceId = prescriptionServiceSummary.LastPrescriptionServiceId;
            Attribute = prescriptionServiceSummary.Attribute;
            WrittenDate = prescriptionServiceSummary.WrittenDate;
            PrescriptionId = prescriptionServiceSummary.PrescriptionId;
            ProductIdentifier = prescriptionServiceSummary.ProductIdentifier;
            PrescriberUniqueId = prescriptionServiceSummary.PrescriberUniqueId;
            RxStatus = prescriptionServiceSummary.RxStatus;
            RxStatusDateTime = prescriptionServiceSummary.RxStatusDateTime;
            StopDate = prescriptionServiceSummary.StopDate;
            ServiceIndex = prescriptionServiceSummary.ServiceIndex;
            DaysSupply = prescriptionServiceSummary.DaysSupply;
            QtyIssued = prescriptionServiceSummary.QtyIssued;
            QtyTotalIssued = prescriptionServiceSummary.QtyTotalIssued;
            QtyPrescribed = prescriptionServiceSummary.QtyPrescribed;
            NumberOfRefills = prescriptionServiceSummary.NumberOfRefills;
            QtyTotalPrescribed = prescriptionServiceSummary.QtyTotalPrescribed;
            Sig = prescriptionServiceSummary.Sig;
            SigDecoded = prescriptionServiceSummary.SigDecoded;
            RemainingQty = prescriptionServiceSummary.RemainingQty;
            RxAuthoritativeSource = prescriptionServiceSummary.RxAuthoritativeSource;
            RxExpiryDate = prescriptionServiceSummary.RxExpiryDate;
            // The whole history int is copied, so HaveHistory and any other bits carry over.
            NextLastPrescriptionService = prescriptionServiceSummary.NextLastPrescriptionService;
            ProductUniqueId = prescriptionServiceSummary.ProductUniqueId;
            ProductPackUniqueId = prescriptionServiceSummary.ProductPackUniqueId;
            ProductSelection = prescriptionServiceSummary.ProductSelection;
            CompleteTransferOutDate = prescriptionServiceSummary.CompleteTransferOutDate;
            PatientUniqueId = prescriptionServiceSummary.PatientUniqueId;
            PrescriptionServiceUniqueId = prescriptionServiceSummary.PrescriptionServiceUniqueId;
            RxEntryPharmacistUniqueId = prescriptionServiceSummary.RxEntryPharmacistUniqueId;
            TreatmentTypeUniqueId = prescriptionServiceSummary.TreatmentTypeUniqueId;
            Status = prescriptionServiceSummary.Status;
            IsCurrentActiveService = prescriptionServiceSummary.IsCurrentActiveService;
            RxDisNumber = prescriptionServiceSummary.RxDisNumber;
            IsRxDis = prescriptionServiceSummary.IsRxDis;
            DisHealthProfessional = prescriptionServiceSummary.DisHealthProfessional;
            DisProduct = prescriptionServiceSummary.DisProduct;
            PrescriptionServiceDaysSupply = prescriptionServiceSummary.PrescriptionServiceDaysSupply;
            PrescriptionServiceSigDecoded = prescriptionServiceSummary.PrescriptionServiceSigDecoded;
            PrescriptionServicePrescriberUniqueId = prescriptionServiceSummary.PrescriptionServicePrescriberUniqueId;
            ProductName = prescriptionServiceSummary.ProductName;
            MedicationStrength = prescriptionServiceSummary.MedicationStrength;
            MedicationForm = prescriptionServiceSummary.MedicationForm;
        }
    }
}
