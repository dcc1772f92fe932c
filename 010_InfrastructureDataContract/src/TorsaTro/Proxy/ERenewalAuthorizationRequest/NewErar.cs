namespace Infrastructure.DataContract.TorsaTro.Proxy.ERenewalAuthorizationRequest
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Runtime.Serialization.DataContractAttribute(Name="NewErar", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Data")]
	public class NewErar : object, System.Runtime.Serialization.IExtensibleDataObject
	{
			
			private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
			
			private ErarPatient PatientField;
			
			private string PharmacistFirstnameField;
			
			private string PharmacistNameField;
			
			private string PharmacistLicenseField;
			
			private short UrgencyField;
			
			private short SourceField;
			
			private NewErarPrescription[] PrescriptionsField;
			
			private string ClinicOIDField;
			
			private string RequestPhysicianLicenseField;
			
			private bool IsPatientNotificationEnabledField;
			
			private string CommentField;
			
			private short PatientConsentStatusField;
			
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
			public ErarPatient Patient
			{
					get
					{
						return this.PatientField;
					}
					set
					{
						this.PatientField = value;
					}
			}
			
			[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
			public string PharmacistFirstname
			{
					get
					{
						return this.PharmacistFirstnameField;
					}
					set
					{
						this.PharmacistFirstnameField = value;
					}
			}
			
			[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
			public string PharmacistName
			{
					get
					{
						return this.PharmacistNameField;
					}
					set
					{
						this.PharmacistNameField = value;
					}
			}
			
			[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
			public string PharmacistLicense
			{
					get
					{
						return this.PharmacistLicenseField;
					}
					set
					{
						this.PharmacistLicenseField = value;
					}
			}
			
			[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
			public short Urgency
			{
					get
					{
						return this.UrgencyField;
					}
					set
					{
						this.UrgencyField = value;
					}
			}
			
			[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
			public short Source
			{
					get
					{
						return this.SourceField;
					}
					set
					{
						this.SourceField = value;
					}
			}
			
			[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
			public NewErarPrescription[] Prescriptions
			{
					get
					{
						return this.PrescriptionsField;
					}
					set
					{
						this.PrescriptionsField = value;
					}
			}
			
			[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
			public string ClinicOID
			{
					get
					{
						return this.ClinicOIDField;
					}
					set
					{
						this.ClinicOIDField = value;
					}
			}
			
			[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
			public string RequestPhysicianLicense
			{
					get
					{
						return this.RequestPhysicianLicenseField;
					}
					set
					{
						this.RequestPhysicianLicenseField = value;
					}
			}
			
			[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
			public bool IsPatientNotificationEnabled
			{
					get
					{
						return this.IsPatientNotificationEnabledField;
					}
					set
					{
						this.IsPatientNotificationEnabledField = value;
					}
			}
			
			[System.Runtime.Serialization.DataMemberAttribute(Order=10)]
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
			
			[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
			public short PatientConsentStatus
			{
					get
					{
						return this.PatientConsentStatusField;
					}
					set
					{
						this.PatientConsentStatusField = value;
					}
			}
	}
}
