namespace Infrastructure.DataContract.TorsaTro.Proxy.ERenewalAuthorizationRequest
{
	using System;
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Runtime.Serialization.DataContractAttribute(Name="ErarPrescription", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Data")]
	public class ErarPrescription : object, System.Runtime.Serialization.IExtensibleDataObject
	{
			
			private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
			
			private string OIDField;
			
			private short TypeField;
			
			private short StatusField;
			
			private string CommentField;
			
			private string DrugNameField;
			
			private string DrugStrengthField;
			
			private string DosageField;
			
			private string IndicationField;
			
			private string HoursField;
			
			private string SigField;
			
			private string DinField;
			
			private int QuantityPrescribedField;
			
			private int QuantityTotalField;
			
			private int NbRefillField;
			
			private System.Nullable<System.DateTime> ExpirationDateField;
			
			private System.DateTime LastFillDateField;
			
			private string DisIdField;
			
			private System.Nullable<System.DateTime> PrescriptionWritingDateField;
			
			private bool DoNotSubstituteField;
			
			private short RefillTypeField;
			
			private Erar ErarField;
			
			private ErarPrescriptionTherapeuticIndications ErarPrescriptionTherapeuticIndicationsField;
			
			private Physician OriginalPhysicianField;

			private string PharmacyPrescriptionOidField;
			private bool IsRenewedField;
			private string PharmacyNewPrescriptionOidField;
			private Nullable<int> NbOriginalRefillsField;
			private string QualifiedRefillsField;
			private string QuantityPrescribedUnitField;
			private string LastDispenseMedicationField;
			private string LastDispenseSigField;
			private Nullable<decimal> LastDispenseQtyField;
			private string LastDispenseQtyUnitField;
			private Nullable<decimal> LastDispenseDaysSupplyField;
			private Nullable<System.DateTime> LastDispenseWhenPreparedField;
			private Nullable<System.DateTime> LastDispenseWhenHandedOverField;
			private Nullable<int> LastDispenseRefillRemainingField;

			public System.Runtime.Serialization.ExtensionDataObject ExtensionData
			{
					get
					{
						return this.extensionDataField;
					}
					set
					{
						this.extensionDataField = value;
					}
			}
			
			[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
			public string OID
			{
					get
					{
						return this.OIDField;
					}
					set
					{
						this.OIDField = value;
					}
			}
			
			[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
			public short Type
			{
					get
					{
						return this.TypeField;
					}
					set
					{
						this.TypeField = value;
					}
			}
			
			[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
			public short Status
			{
					get
					{
						return this.StatusField;
					}
					set
					{
						this.StatusField = value;
					}
			}
			
			[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
			public string Comment
			{
					get
					{
						return this.CommentField;
					}
					set
					{
						this.CommentField = value;
					}
			}
			
			[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
			public string DrugName
			{
					get
					{
						return this.DrugNameField;
					}
					set
					{
						this.DrugNameField = value;
					}
			}
			
			[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
			public string DrugStrength
			{
					get
					{
						return this.DrugStrengthField;
					}
					set
					{
						this.DrugStrengthField = value;
					}
			}
			
			[System.Runtime.Serialization.DataMemberAttribute(Order=6)]
			public string Dosage
			{
					get
					{
						return this.DosageField;
					}
					set
					{
						this.DosageField = value;
					}
			}
			
			[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
			public string Indication
			{
					get
					{
						return this.IndicationField;
					}
					set
					{
						this.IndicationField = value;
					}
			}
			
			[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
			public string Hours
			{
					get
					{
						return this.HoursField;
					}
					set
					{
						this.HoursField = value;
					}
			}
			
			[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
			public string Sig
			{
					get
					{
						return this.SigField;
					}
					set
					{
						this.SigField = value;
					}
			}
			
			[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
			public string Din
			{
					get
					{
						return this.DinField;
					}
					set
					{
						this.DinField = value;
					}
			}
			
			[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
			public int QuantityPrescribed
			{
					get
					{
						return this.QuantityPrescribedField;
					}
					set
					{
						this.QuantityPrescribedField = value;
					}
			}
			
			[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
			public int QuantityTotal
			{
					get
					{
						return this.QuantityTotalField;
					}
					set
					{
						this.QuantityTotalField = value;
					}
			}
			
			[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
			public int NbRefill
			{
					get
					{
						return this.NbRefillField;
					}
					set
					{
						this.NbRefillField = value;
					}
			}
			
			[System.Runtime.Serialization.DataMemberAttribute(Order=14)]
			public System.Nullable<System.DateTime> ExpirationDate
			{
					get
					{
						return this.ExpirationDateField;
					}
					set
					{
						this.ExpirationDateField = value;
					}
			}
			
			[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=15)]
			public System.DateTime LastFillDate
			{
					get
					{
						return this.LastFillDateField;
					}
					set
					{
						this.LastFillDateField = value;
					}
			}
			
			[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=16)]
			public string DisId
			{
					get
					{
						return this.DisIdField;
					}
					set
					{
						this.DisIdField = value;
					}
			}
			
			[System.Runtime.Serialization.DataMemberAttribute(Order=17)]
			public System.Nullable<System.DateTime> PrescriptionWritingDate
			{
					get
					{
						return this.PrescriptionWritingDateField;
					}
					set
					{
						this.PrescriptionWritingDateField = value;
					}
			}
			
			[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=18)]
			public bool DoNotSubstitute
			{
					get
					{
						return this.DoNotSubstituteField;
					}
					set
					{
						this.DoNotSubstituteField = value;
					}
			}
			
			[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=19)]
			public short RefillType
			{
					get
					{
						return this.RefillTypeField;
					}
					set
					{
						this.RefillTypeField = value;
					}
			}
			
			[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=20)]
			public Erar Erar
			{
					get
					{
						return this.ErarField;
					}
					set
					{
						this.ErarField = value;
					}
			}
			
			[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=21)]
			public ErarPrescriptionTherapeuticIndications ErarPrescriptionTherapeuticIndications
			{
					get
					{
						return this.ErarPrescriptionTherapeuticIndicationsField;
					}
					set
					{
						this.ErarPrescriptionTherapeuticIndicationsField = value;
					}
			}
			
			[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=22)]
			public Physician OriginalPhysician
			{
					get
					{
						return this.OriginalPhysicianField;
					}
					set
					{
						this.OriginalPhysicianField = value;
					}
			}

			[System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 23)]
			public string PharmacyPrescriptionOid
			{
				get
				{
					return this.PharmacyPrescriptionOidField;
				}
				set
				{
					this.PharmacyPrescriptionOidField = value;
				}
			}

			[System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 24)]
			public bool IsRenewed
			{
				get
				{
					return this.IsRenewedField;
				}
				set
				{
					this.IsRenewedField = value;
				}
			}

			[System.Runtime.Serialization.DataMemberAttribute(Order = 25)]
			public string PharmacyNewPrescriptionOid
			{
				get
				{
					return this.PharmacyNewPrescriptionOidField;
				}
				set
				{
					this.PharmacyNewPrescriptionOidField = value;
				}
			}

			[System.Runtime.Serialization.DataMemberAttribute(Order = 26)]
			public Nullable<int> NbOriginalRefills
			{
				get
				{
					return this.NbOriginalRefillsField;
				}
				set
				{
					this.NbOriginalRefillsField = value;
				}
			}

			[System.Runtime.Serialization.DataMemberAttribute(Order = 27)]
			public string QualifiedRefills
			{
				get
				{
					return this.QualifiedRefillsField;
				}
				set
				{
					this.QualifiedRefillsField = value;
				}
			}

			[System.Runtime.Serialization.DataMemberAttribute(Order = 28)]
			public string QuantityPrescribedUnit
			{
				get
				{
					return this.QuantityPrescribedUnitField;
				}
				set
				{
					this.QuantityPrescribedUnitField = value;
				}
			}

			[System.Runtime.Serialization.DataMemberAttribute(Order = 29)]
			public string LastDispenseMedication
			{
				get
				{
					return this.LastDispenseMedicationField;
				}
				set
				{
					this.LastDispenseMedicationField = value;
				}
			}

			[System.Runtime.Serialization.DataMemberAttribute(Order = 30)]
			public string LastDispenseSig
			{
				get
				{
					return this.LastDispenseSigField;
				}
				set
				{
					this.LastDispenseSigField = value;
				}
			}

			[System.Runtime.Serialization.DataMemberAttribute(Order = 31)]
			public Nullable<decimal> LastDispenseQty
			{
				get
				{
					return this.LastDispenseQtyField;
				}
				set
				{
					this.LastDispenseQtyField = value;
				}
			}

			[System.Runtime.Serialization.DataMemberAttribute(Order = 32)]
			public string LastDispenseQtyUnit
			{
				get
				{
					return this.LastDispenseQtyUnitField;
				}
				set
				{
					this.LastDispenseQtyUnitField = value;
				}
			}

			[System.Runtime.Serialization.DataMemberAttribute(Order = 33)]
			public Nullable<decimal> LastDispenseDaysSupply
			{
				get
				{
					return this.LastDispenseDaysSupplyField;
				}
				set
				{
					this.LastDispenseDaysSupplyField = value;
				}
			}

			[System.Runtime.Serialization.DataMemberAttribute(Order = 34)]
			public Nullable<System.DateTime> LastDispenseWhenPrepared
			{
				get
				{
					return this.LastDispenseWhenPreparedField;
				}
				set
				{
					this.LastDispenseWhenPreparedField = value;
				}
			}

			[System.Runtime.Serialization.DataMemberAttribute(Order = 35)]
			public Nullable<System.DateTime> LastDispenseWhenHandedOver
			{
				get
				{
					return this.LastDispenseWhenHandedOverField;
				}
				set
				{
					this.LastDispenseWhenHandedOverField = value;
				}
			}

			[System.Runtime.Serialization.DataMemberAttribute(Order = 36)]
			public Nullable<int> LastDispenseRefillRemaining
			{
				get
				{
					return this.LastDispenseRefillRemainingField;
				}
				set
				{
					this.LastDispenseRefillRemainingField = value;
				}
			}
	}
}
