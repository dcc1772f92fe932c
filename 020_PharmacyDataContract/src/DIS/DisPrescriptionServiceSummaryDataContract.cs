using System;
using System.Collections.Generic;
using System.Linq;

using System.Runtime.Serialization;

using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Patient;
using Infrastructure.DataContract.Prescription;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;

namespace Pharmacy.DataContract.DIS
{
	/// <summary>
	/// Prescription summary extended with registry-only data; CopyFrom and Clone must list every
	/// property added here.
	/// </summary>
	[DataContract]
	public class DisPrescriptionServiceSummaryDataContract : PrescriptionServiceSummaryDataContract
	{
		#region Fields
		
		#endregion

		#region Properties
		[DataMember]
		public string DisRxVersion { get; set; }

		[DataMember]
		public bool? AllowPharmacySubstitution { get; set; }

		[DataMember]
		public string PharmacySubstitutionDescription { get; set; }

		[DataMember]
		public string DispenseIndicator { get; set; }

		[DataMember]
        public List<PrescriptionRefusalDataContract> Refusals { get; set; }

		[DataMember]
		public PrescriptionIndicationsDataContract Indications { get; set; }

		[DataMember]
		public List<DisIngredient> Ingredients { get; set; }

		[DataMember]
		public string TreatmentTypeCode { get; set; }

		[DataMember]
		public StringDataContract TreatmentTypeDescription { get; set; }

		/// <summary>
		/// Non-nullable, so it is false when the source gives no value.
		/// </summary>
		[DataMember]
		public bool InferredIndicator { get; set; }
	
		[DataMember]
		public HealthProfessionalDataContract Prescriber { get; set; }

		[DataMember]
		public DisServiceLocationDataContract PrescriberLocation { get; set; }

		[DataMember]
		public string PrescriberDisLicence { get; set; }

		/// <summary>
		/// alias for old ProxyPrescriptionService ProxyPrescriptionIndicator.  Could be moved into ProxyPrescriptionService.
		///bool -IsUnfilled, -MTPFilled, + + MTPUnfilled + PRNUnfilled + PRN, CEDD, Device
		/// </summary>
		[DataMember]
		public bool IsUnfilledPrescription { get; set; }

        [DataMember]
        public string PrescriptionType { get; set; }

		/// <summary>
		/// Calculated at Service side and added to the response (not persisted to DB)
		/// </summary>
		[DataMember]
		public int DurIssues { get; set; }


		/// <summary>
		/// Calculated at Service side and added to the response (not persisted to DB)
		/// </summary>
		[DataMember]
		public int DurIssuesManaged { get; set; }


		[DataMember]
		public DisServiceLocationDataContract DesignatedPharmacyLocation { get; set; }

		[DataMember]
		public DateTime? DispensingAllowedPeriodEnd { get; set; }

		[DataMember]
		public StandardList? LocalRxStatusCategory { get; set; }

        /// <summary>
        /// The end result Rx status calculated by the method CalculateState at the Dis Service. 
        /// It takes into account the current DIS state of the rx in addition to the collected changes from the client.
        /// This Status shouldn't be saved in DB.
        /// </summary>
		[DataMember]
		public RxStatus? CalculatedLocalRxStatus { get; set; }

		[DataMember]
		public string DisRxStatusReasonCode { get; set; }

		[DataMember]
		public string MedicationDescription { get; set; }

		#region Container
        /// <summary>
        /// Minimum dose or amount of a substance. https://www.nlm.nih.gov/research/umls/rxnorm/docs/rxcui.html#format.
        /// Part of RxCui = <strength><space><strength unit>
        /// DIS3.0 – the quantity of the syringe in mL; if the supply is more than 1 syringe, this will be a multiple of 1 mL. 
        /// DIS3.1 after Feb 18, 2015 – the quantity of the syringe in mL e.g. 1 
        ///<value id="378" context="DIS-2.0 PDO PRD-378"><s idref="CS_REFILL_CONTENT">Container of 2 mL in quantity of 1.</s></value>
        ///<value id="363" context="DIS-2.0 PDO PRD-363"><s idref="CS_MEDICATION_INFO">Container, quantity</s></value>
        ///<value id="448" context="DIS-2.0 PDO PRD-448"><s idref="CS_DRUG_PRODUCT">Container quantity</s></value>
        /// </summary>
		[DataMember]
		public decimal? ContainerQty { get; set; }

		[DataMember]
		public ObservationUnit ContainerQtyUnit { get; set; }

        /// <summary>
        /// Form of a dispensable material in which a medication is manufactured and distributed. https://www.nlm.nih.gov/research/umls/rxnorm/docs/rxcui.html.
        /// Part of RxCui = <container type> e.g. Kit,Syringe 
        ///<value id="405" context="DIS-2.0 PDO PRD-405"><s idref="CS_MEDICATION_INFO">Container, type.</s></value>
        ///<value id="448" context="DIS-2.0 PDO PRD-448"><s idref="CS_DRUG_PRODUCT">Container type</s> DIS3.1 replace by the container-form (e.g., syringe, cartridge, etc.) </value>
        /// </summary>
		[DataMember]
		public string ContainerTypeCode { get; set; }

		[DataMember]
		public StringDataContract ContainerTypeDescription { get; set; }

		#endregion

		[DataMember]
		public string DisRegistrySource { get; set; }

		[DataMember]
		public List<DosageInstruction> DosageInstructions { get; set; }


        /// <summary>
		/// One DetailDispenseInstruction per dispense format
		/// </summary>
		[DataMember]
		public List<DetailDispenseInstruction> DispenseInstructions { get; set; }

		[DataMember]
		public bool IssueIndicator { get; set; }

		/// <summary>
		/// Runs only the base Clone, so the copy holds base data and none of the DIS properties.
		/// </summary>
		public PrescriptionServiceSummaryDataContract CloneToBase()
		{
            		// Calls base.Clone directly and so skips the overridden Clone in this class.
            		return (PrescriptionServiceSummaryDataContract)base.Clone();
		}

        /// <summary>
        /// DIS3.1: /*
        ///In DIS 2.0, there are 3 supply quantity-related elements within the RegenericInContainerQtySupplyQty group (Fill Quantity, Total Fill Quantity and Total Supply Quantity) 
        ///and 3 related DIS requirements (R194, R197 and R201), which will be replaced by the following requirements from DIS 3.0’s regeneric service’s NewPrescription: */
        ///<auth-prd-prescrip supply-quantity="{SplyQty} SplyQtyUnit" auth-prd-prescrip-initial-fill-qty="{SplyDyFnDrugQtyCupl} SplyDyFnDrugQtyUnit"> Quantity{SplyQty} ShipmentMeasureCode in the
        ///<regeneric-in-container-qty-supply-qty list="" supply-quantity-total="" supply-day-fill-quantity="" shipment-fill-quantity="" />
        ///<value id="161"><s idref="CS_PROD_CATALOG_INFO">Drug quantity </s><s idref="CS_PST_RX"> Quantity</s></value>
        ///<value id="473"><s idref="CS_DRUG_PRUDUCT">Drug picked/demanded/shipped quantity</s><s idref="CS_GENEREIC_IN_CTNR">Supply/quantity</s></value>
        [DataMember]
        public decimal? FirstFillQty { get; set; }

		[DataMember]
		public ObservationUnit FirstFillQtyUnit { get; set; }

        /// <summary>
        /// DIS3.0 PDO PRD-541-- DIS Needs Data Element PDO PRD-393 – Total refill given
        /// </summary>
		[DataMember]
		public int? TotalRefillsGiven { get; set; }

		[DataMember]
		public DateTime? FirstDispensePickupDate { get; set; }

		[DataMember]
		public bool? AllowedSubstitution { get; set; }

		[DataMember]
		public HealthProfessionalDataContract Supervisor { get; set; }

		[DataMember]
		public bool NoteIndicator { get; set; }

		#endregion

		#region Constructor

		#endregion

		#region Methods
		/// <summary>
		/// Most fields are copied by reference, so the copy shares Prescriber, Refusals,
		/// Ingredients and the other objects and lists. Only DosageInstructions gets new items.
		/// </summary>
		public void CopyFrom(DisPrescriptionServiceSummaryDataContract prescriptionServiceSummary)
		{
			// The base copy runs first; DisStatusCode is then assigned again below.
			base.CopyFrom(prescriptionServiceSummary);

			MedicationDescription = prescriptionServiceSummary.MedicationDescription;
			Prescriber = prescriptionServiceSummary.Prescriber;
			DisRxVersion = prescriptionServiceSummary.DisRxVersion;
			DisStatusCode = prescriptionServiceSummary.DisStatusCode;
			IsUnfilledPrescription = prescriptionServiceSummary.IsUnfilledPrescription;
            PrescriptionType = prescriptionServiceSummary.PrescriptionType;
			DurIssues = prescriptionServiceSummary.DurIssues;
			DurIssuesManaged = prescriptionServiceSummary.DurIssuesManaged;
			DesignatedPharmacyLocation = prescriptionServiceSummary.DesignatedPharmacyLocation;
			DispensingAllowedPeriodEnd = prescriptionServiceSummary.DispensingAllowedPeriodEnd;
			LocalRxStatusCategory = prescriptionServiceSummary.LocalRxStatusCategory;
			PrescriberLocation = prescriptionServiceSummary.PrescriberLocation;
			InferredIndicator = prescriptionServiceSummary.InferredIndicator;
			TreatmentTypeCode = prescriptionServiceSummary.TreatmentTypeCode;
			TreatmentTypeDescription = prescriptionServiceSummary.TreatmentTypeDescription;
			DispenseIndicator = prescriptionServiceSummary.DispenseIndicator;
			Refusals = prescriptionServiceSummary.Refusals;
			Indications = prescriptionServiceSummary.Indications;
			Ingredients = prescriptionServiceSummary.Ingredients;
			ContainerQty = prescriptionServiceSummary.ContainerQty;
			ContainerQtyUnit = prescriptionServiceSummary.ContainerQtyUnit;
			ContainerTypeCode = prescriptionServiceSummary.ContainerTypeCode;
			ContainerTypeDescription = prescriptionServiceSummary.ContainerTypeDescription;
			DisRegistrySource = prescriptionServiceSummary.DisRegistrySource;
			// Each instruction is cloned, so editing the copy's dosage list leaves the source
			// unchanged. A null list stays null.
			DosageInstructions = prescriptionServiceSummary.DosageInstructions != null ? prescriptionServiceSummary.DosageInstructions.Select(di => di.Clone() as DosageInstruction).ToList() : null;
			IssueIndicator = prescriptionServiceSummary.IssueIndicator;
			
			AllowPharmacySubstitution = prescriptionServiceSummary.AllowPharmacySubstitution;
			PharmacySubstitutionDescription = prescriptionServiceSummary.PharmacySubstitutionDescription;
			FirstFillQty = prescriptionServiceSummary.FirstFillQty;
			FirstFillQtyUnit = prescriptionServiceSummary.FirstFillQtyUnit;
			TotalRefillsGiven = prescriptionServiceSummary.TotalRefillsGiven;
			FirstDispensePickupDate = prescriptionServiceSummary.FirstDispensePickupDate;
			CalculatedLocalRxStatus = prescriptionServiceSummary.CalculatedLocalRxStatus;
			DisRxStatusReasonCode = prescriptionServiceSummary.DisRxStatusReasonCode;
			AllowedSubstitution = prescriptionServiceSummary.AllowedSubstitution;
			Supervisor = prescriptionServiceSummary.Supervisor;
			NoteIndicator = prescriptionServiceSummary.NoteIndicator;
		}

		/// <summary>
		/// Builds a DIS instance and fills it through CopyFrom, so any sharing done in CopyFrom
		/// applies to the clone as well.
		/// </summary>
		public override object Clone()
		{
			var newObj = new DisPrescriptionServiceSummaryDataContract();

			newObj.CopyFrom(this);

			return newObj;
		}

		/// <summary>
		/// Pushes registry-side state onto a local summary and leaves its other fields untouched.
		/// </summary>
		public void RefreshTo(PrescriptionServiceSummaryDataContract prescriptionServiceSummaryDataContract)
		{
			prescriptionServiceSummaryDataContract.IsDevice = IsDevice;
			prescriptionServiceSummaryDataContract.DisStatusCode = DisStatusCode;
			prescriptionServiceSummaryDataContract.RxDisNumber = RxDisNumber;
			// An empty transaction number does not overwrite one the target already holds.
			if (!string.IsNullOrEmpty(TxDisNumber))
			{
				prescriptionServiceSummaryDataContract.TxDisNumber = TxDisNumber;
			}

			// The target's RxStatus changes only when a calculated status exists.
			if (CalculatedLocalRxStatus.HasValue)
			{
				prescriptionServiceSummaryDataContract.RxStatus = CalculatedLocalRxStatus.Value;
			}

			// The sync flag is always copied, including a false value.
			prescriptionServiceSummaryDataContract.DisPrescriptionRequireSync = DisPrescriptionRequireSync;
		}
		#endregion

		/// <summary>
		/// Returns an empty string when there is no prescriber, so callers do not need a null
		/// check; the prescriber's own FirstName may still be null.
		/// </summary>
		public override string PrescriberFirstName
		{
			get 
			{
				if (this.Prescriber == null)
				{
					return string.Empty;
				}

				return this.Prescriber.FirstName;
			}
		}

		/// <summary>
		/// Same fallback as the first name: an empty string when there is no prescriber.
		/// </summary>
		public override string PrescriberLastName
		{
			get 
			{
				if (this.Prescriber == null)
				{
					return string.Empty;
				}

				return this.Prescriber.LastName;
			}
		}
	}
}
