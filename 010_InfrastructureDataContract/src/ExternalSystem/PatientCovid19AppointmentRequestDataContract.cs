/*
 * Describes a notification that a COVID-19 appointment was created, optionally for an online
 * guest. It stores the local start and end set through SetStartAndEndDateLocal, and it relies on
 * the base guest flag for both the reported version and an extra parameter. Parameters formats the
 * time window at read time.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ExternalSystem.Interface;
using Infrastructure.DataContract.ExternalSystem.NotificationRequest;
using Infrastructure.DataContract.Formatter;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.ExternalSystem
{
	[DataContract]
	public class PatientCovid19AppointmentRequestDataContract : OnlineGuestCommunicationRequestDataContract,
		ICommunicationRequestSetStartAndEndDateLocalAttribute
	{
		[DataMember] public DateTime StartDateLocal;
		[DataMember] public DateTime EndDateLocal;

		[Obsolete("Do not use this constructor, only for serialization")]
		public PatientCovid19AppointmentRequestDataContract()
		{
		}

		public PatientCovid19AppointmentRequestDataContract(
			CommunicationRequestSettings notificationSettings) : base(notificationSettings)
		{
		}

		public override PatientCommunicationNotificationMessageType MessageType =>
			PatientCommunicationNotificationMessageType.AppointmentReminder;

		public override PatientCommunicationNotificationMessageSubType MessageSubType =>
			PatientCommunicationNotificationMessageSubType.AppointmentReminder_ImmunizationCovidCreated;

		public override CommunicationNotificationMessageType CommunicationNotificationMessageType =>
			CommunicationNotificationMessageType.Covid19Appointment;

		public override int EscalationLevel => 0;

		/// <summary>
		/// Depends on IsOnlineGuest, so SetOnlineGuest must be called before this is read: 5 for a
		/// guest, 4 otherwise.
		/// </summary>
		public override int Version => IsOnlineGuest ? 5 : 4;

		/// <summary>
		/// The window text uses the base culture; unset fields format as DateTime.MinValue.
		/// </summary>
		public string EventDateTimeText =>
			DateTimeFormatter.ToAppointmentString(StartDateLocal, LanguageCultureInfo, EndDateLocal);

		public void SetStartAndEndDateLocal(DateTime startDateLocal, DateTime endDateLocal)
		{
			StartDateLocal = startDateLocal;
			EndDateLocal = endDateLocal;
		}

		/// <summary>
		/// Builds five entries and, when the guest flag is on, appends AppointmentClientReference
		/// as a sixth. Union keeps the original order, and none of these pairs collide, so nothing
		/// is dropped.
		/// </summary>
		public override KeyValuePair<string, string>[] Parameters => new KeyValuePair<string, string>[]
		{
			new KeyValuePair<string, string>("StoreName", StoreName), new KeyValuePair<string, string>("StorePhone", PhoneNumberFormatter.GetFormattedPhoneNumber(StorePhone, true)),
			new KeyValuePair<string, string>("PatFirstName", FirstName ?? string.Empty),
			new KeyValuePair<string, string>("PatLastName", LastName ?? string.Empty),
			new KeyValuePair<string, string>("EventDateTimeText", EventDateTimeText)
		}.Union(IsOnlineGuest
			? new[] { new KeyValuePair<string, string>("AppointmentClientReference", AppointmentClientReference) }
			: Array.Empty<KeyValuePair<string, string>>()).ToArray();
	}
}
