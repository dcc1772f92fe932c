namespace Infrastructure.DataContract.TorsaTro.Proxy.ERenewalAuthorizationRequest
{
	using System;
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Runtime.Serialization.DataContractAttribute(Name="ErarComment", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Data")]
	public class ErarComment : object, System.Runtime.Serialization.IExtensibleDataObject
	{
			
			private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
			
			private string CommentField;
			
			private System.DateTime CreatedField;
			
			private short SourceField;
			
			private short TypeField;
			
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
			
			[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
			public System.DateTime Created
			{
					get
					{
						return this.CreatedField;
					}
					set
					{
						this.CreatedField = value;
					}
			}
			
			[System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
	}
}
