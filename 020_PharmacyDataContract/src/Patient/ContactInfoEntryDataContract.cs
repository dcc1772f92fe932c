/*
 * One contact point, either an email address or a phone number, described by four enum kinds, the
 * value itself, an extension, a comment and notification-consent data. It serves as a notification
 * recipient: TypeValue is the address, and Category picks email or SMS delivery. Clone copies
 * every member directly, because each one is an enum, a byte, a bool, a nullable date or a string.
 */
using System;
using Infrastructure.DataContract.Validator;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Interface;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Ressource.Validator;
using Pharmacy.DataContract.Notification.Enum;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;

namespace Pharmacy.DataContract.Patient
{
	[DataContract]
	[UssIncluded(Name = "ContactInfoEntry")]
	public class ContactInfoEntryDataContract : ICloneable, INotificationRecipient
	{
		[DataMember]
		[ValidEnumValidator]
		[UssIncluded(Name = "Category")]
		public CategoryContactInfo Category { get; set; }

		[DataMember]
		[ValidEnumValidator]
		[UssIncluded(Name = "TypeEmail")]
		public TypeEmailContactInfo TypeEmail { get; set; }

		[DataMember]
		[ValidEnumValidator]
		[UssIncluded(Name = "TypePhone")]
		public TypePhoneContactInfo TypePhone { get; set; }

		[DataMember]
		[ValidEnumValidator]
		[UssIncluded(Name = "ContactType")]
		public ContactTypeContactInfo ContactType { get; set; }

		/// <summary>
		/// NotNullValidator rejects only null, so an empty string passes here even though this
		/// value becomes the notification Recipient.
		/// </summary>
		[DataMember]
		[NotNullValidator]
		[UssIncluded(Name = "TypeValue")]
		public string TypeValue { get; set; }

		[DataMember]
		[UssIncluded(Name = "DefaultPhone")]
		public byte DefaultPhone { get; set; }

		[DataMember]
		[UssIncluded(Name = "PhoneExtension")]
		public string PhoneExtension { get; set; }

		/// <summary>
		/// The DataAnnotations StringLength caps Comment at 150 characters. The error text comes
		/// from the CommentFieldIsTooLong resource on ContactInfoEntryValidator.
		/// </summary>
		[DataMember]
		[StringLength(150, ErrorMessageResourceType = typeof(ContactInfoEntryValidator),
		   ErrorMessageResourceName = "CommentFieldIsTooLong")]
		[UssIncluded(Name = "Comment")]
		public string Comment { get; set; }

		/// <summary>
		/// Unlike the members above, the three consent members carry no UssIncluded attribute.
		/// </summary>
		[DataMember]
		public bool HasReceivedNotificationConsent { get; set; }

		[DataMember]
		public DateTime? NotificationRegistrationDate { get; set; }

		[DataMember]
		public DateTime? NotificationUnsubscribeDate { get; set; }

		/// <summary>
		/// A member-by-member copy is enough here: there are no nested reference objects to clone,
		/// and strings cannot be changed in place.
		/// </summary>
		public object Clone()
		{
			return new ContactInfoEntryDataContract
			{
				Category = this.Category,
				TypeEmail = this.TypeEmail,
				TypePhone = this.TypePhone,
				TypeValue = this.TypeValue,
				ContactType = this.ContactType,
				DefaultPhone = this.DefaultPhone,
				PhoneExtension = this.PhoneExtension,
				Comment = this.Comment,
				HasReceivedNotificationConsent = this.HasReceivedNotificationConsent,
				NotificationRegistrationDate = this.NotificationRegistrationDate,
				NotificationUnsubscribeDate = this.NotificationUnsubscribeDate
			};
		}

		public string Recipient
		{
			get { return TypeValue;  }
		}

		public NotificationRecipientType RecipientType
		{
			get {
				// Only Category Email yields an Email recipient. Every other value, including
				// phone categories or an undefined enum value, falls through to Sms. For example,
				// Category Email with TypeValue holding an address returns Email; any phone
				// category returns Sms.
				if (Category == CategoryContactInfo.Email)
				{
					return NotificationRecipientType.Email;
				}

				return NotificationRecipientType.Sms;
			}
		}
	}
}
