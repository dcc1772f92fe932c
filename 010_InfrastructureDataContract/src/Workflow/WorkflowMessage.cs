/*
 * Contracts for prompts sent to a workflow client: button lists keyed by Guid, an optional
 * text-input box, a default and a cancel button, and an optional notification link. Subclasses add
 * an owner id or a typed payload, and one contract has no members at all.
 */
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Workflow.Notification;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Workflow
{
	[DataContract]
	public class OwnedWorkflowMessage : WorkflowMessage
	{
		[DataMember]
		public Guid OwnerUniqueId { get; set; }
	}

	[DataContract]
	public class WorkflowMessage
	{
		public WorkflowMessage()
		{
			// Each message built in code gets a fresh id. DataContractSerializer does not run
			// constructors, so a received message keeps the id it was sent with.
			MessageId = Guid.NewGuid();
		}

		[DataMember]
		public Guid MessageId { get; set; }

		[DataMember]
		public WorkflowMessageType MessageType { get; set; }

		[DataMember]
		public string RequestName { get; set; }

		[DataMember]
		public WorkflowMessageTypeResponse MessageTypeResponse { get; set; }

		/// <summary>
		/// Each entry maps a button or choice id to its captions, description and key, and the
		/// Guids in MessageTypeListResponse refer to the same kind of id.
		/// </summary>
		[DataMember]
		public Dictionary<Guid, WorkflowMessageListValue> MessageTypeListRequest { get; set; }

		/// <summary>
		/// Exemple of sending string as value
		/// </summary>
		[DataMember]
		public Dictionary<Guid, string> MessageTypeListResRequest { get; set; }

		[DataMember]
		public List<Guid> MessageTypeListResponse { get; set; }

		/// <summary>
		/// Display as horizontal or vertical button list (only relevant with MessageBoxString or MessageBoxStringList)
		/// </summary>
		[DataMember]
		public bool IsHorizontallyOriented { get; set; }

		#region InputMessageBox

		[DataMember]
		public bool IsInputMessageBox { get; set; }

		[DataMember]
		public string InputMessageText { get; set; }

		[DataMember]
		public List<Guid> InputMessageBoxOptionalButton { get; set; }

		#region Notification

		/// <summary>
		/// Nullable, so a message can be sent without linking it to any notification.
		/// </summary>
		[DataMember]
		public NotificationIdentifier? NotificationIdentifier { get; set; }

		#endregion Notification

		#endregion InputMessageBox

		[DataMember]
		public string DefaultButton { get; set; }

		[DataMember]
		public Guid? CancelButton { get; set; }
	}

	/// <summary>
	/// The generic subclass adds one typed payload and keeps all base fields.
	/// </summary>
	[DataContract]
	public class WorkflowMessage<TData> : WorkflowMessage
	{
		[DataMember]
		public TData Data { get; set; }
	}

	[DataContract]
	public class WorkflowMessageListValue
	{
		[DataMember]
		public StringDataContract Caption { get; set; }

		[DataMember]
		public StringDataContract CaptionAll { get; set; }

		[DataMember]
		public StringDataContract Description { get; set; }

		/// <summary>
		/// Typed as object, so whatever runtime type is placed here must be known to the
		/// serializer.
		/// </summary>
		[DataMember]
		public object Key { get; set; }
	}

	/// <summary>
	/// This contract has no members, so only its type is sent.
	/// </summary>
	[DataContract]
	public class KillWorkflowMessage
	{
	}
}
