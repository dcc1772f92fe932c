namespace Infrastructure.DataContract.TorsaTro.Proxy.ERenewalAuthorizationRequest
{
	using System;
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Runtime.Serialization.DataContractAttribute(Name="EstablishmentOpeningHour", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Data")]
	public class EstablishmentOpeningHour : object, System.Runtime.Serialization.IExtensibleDataObject
	{
			
			private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
			
			private System.DayOfWeek WeekDayField;
			
			private System.TimeSpan HourFromField;
			
			private System.TimeSpan HourToField;
			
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
			public System.DayOfWeek WeekDay
			{
					get
					{
						return this.WeekDayField;
					}
					set
					{
						this.WeekDayField = value;
					}
			}
			
			[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
			public System.TimeSpan HourFrom
			{
					get
					{
						return this.HourFromField;
					}
					set
					{
						this.HourFromField = value;
					}
			}
			
			[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
			public System.TimeSpan HourTo
			{
					get
					{
						return this.HourToField;
					}
					set
					{
						this.HourToField = value;
					}
			}
	}
}
