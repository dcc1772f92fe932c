/*
 * Workflow message describing one request: its type, the Rx number, the product name and strength,
 * and the delivery choice and address. It also holds the release date, prescription comments, a
 * separate StringDataContract of comments and a phone number. Several members mirror
 * TorsaTroNewRequestRefillDataContract, but this message describes a single product instead of a
 * list.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Patient;
using Infrastructure.DataContract.Prescription;
using Pharmacy.DataContract.TorsaTro.Enum;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Common;

namespace Pharmacy.DataContract.TorsaTro
{
	[DataContract]
	public class TorsaTroRequestWorkflowMessage : WorkflowMessage
	{
		[DataMember]
		public TorsaTroRequestType RequestType { get; set; }

		[DataMember]
		public string RxNumber { get; set; }

		[DataMember]
		public string ProductName { get; set; }

		[DataMember]
		public string ProductStrength { get; set; }

		[DataMember]
		public bool Delivery { get; set; }

		[DataMember]
		public TorsaTroDeliveryDataContract DeliveryInfo { get; set; }

		[DataMember]
		public DateTime ReleaseDate { get; set; }

		[DataMember]
		public string PrescriptionComments { get; set; }

		[DataMember]
		public StringDataContract Comments { get; set; }

		[DataMember]
		public string PhoneNumber { get; set; }
	}
}
