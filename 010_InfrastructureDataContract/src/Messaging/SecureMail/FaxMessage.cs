/*
 * Full fax message built on MailMessageDataContract, adding recipient, sender, patient,
 * attachment, cover page and direction fields and an ICloneable copy. Clone creates an empty
 * FaxMessage and fills it through CopyTo, which calls CopyFrom on the new object with this
 * instance as the source.
 */
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Messaging.SecureMail
{
	[DataContract]
	public class FaxMessage : MailDataContract.MailMessageDataContract, ICloneable
	{
		[DataMember]
		public string To { get; set; }

		[DataMember]
		public string ToName { get; set; }

		[DataMember]
		public string PatientName { get; set; }

		[DataMember]
		public Guid PatientUniqueId { get; set; }

	    [DataMember]
	    public MailDataContract.AttachmentDataContract Attachment { get; set; }

		[DataMember]
		public bool CustomFaxCoverPage { get; set; }

		[DataMember]
		public string FromName { get; set; }

		[DataMember]
		public DateTime? SentDate { get; set; }

		[DataMember]
		public bool IsInbound { get; set; }

		[DataMember]
		public string FaxCoverPagePriority { get; set; }

		/// <summary>
		/// Copies the base message fields first through the base CopyFrom, then each fax field.
		/// Strings, Guids, bools and the nullable date are assigned directly.
		/// </summary>
		protected void CopyFrom(FaxMessage faxMessage)
		{
			base.CopyFrom(faxMessage);

			To = faxMessage.To;
			ToName = faxMessage.ToName;
			// The copy gets the object returned by Attachment.Clone rather than the source's
			// reference; a null attachment stays null.
			Attachment = faxMessage.Attachment == null ? null : (MailDataContract.AttachmentDataContract)faxMessage.Attachment.Clone();
			CustomFaxCoverPage = faxMessage.CustomFaxCoverPage;
		    PatientName = faxMessage.PatientName;
		    PatientUniqueId = faxMessage.PatientUniqueId;
			FromName = faxMessage.FromName;
			SentDate = faxMessage.SentDate;
			IsInbound = faxMessage.IsInbound;
			FaxCoverPagePriority = faxMessage.FaxCoverPagePriority;
		}

		/// <summary>
		/// Runs the copy in reverse: the target pulls from this instance, so Clone and CopyFrom
		/// share one body of copy code.
		/// </summary>
		protected void CopyTo(FaxMessage faxMessage)
		{
			faxMessage.CopyFrom(this);
		}

		public object Clone()
		{
			var cloned = new FaxMessage();
			CopyTo(cloned);
			return cloned;
		}
	}
}
