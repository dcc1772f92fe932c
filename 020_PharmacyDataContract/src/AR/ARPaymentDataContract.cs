/*
 * Carries one payment against an invoice, including the card used and the host's response codes
 * and timestamps. It also derives whether the payment is a refund, a void, or already processed.
 */
using Infrastructure.DataContract;
using Pharmacy.DataContract.AR.Enum;
using Pharmacy.DataContract.Patient;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.AR
{
    [DataContract]
	public class ARPaymentDataContract : DataContractBase
	{
		/// <summary>
		/// Only objects built in code start with the Standard context. DataContractSerializer does
		/// not run constructors, so a deserialized payment takes Context from its data.
		/// </summary>
		public ARPaymentDataContract()
        { 
			Context = ARPaymentContext.Standard; 

        }

		[DataMember]
		public DataContractBase Invoice { get; set; }

        [DataMember]
        public PatientPaymentCardDataContract PaymentCard { get; set; }

		[DataMember]
		public long PaymentNum { get; set; }

		[DataMember]
		public ARPaymentStatus Status { get; set; }

		[DataMember]
		public decimal Amount { get; set; }

		[DataMember]
		public string ResponseTransactionNumber { get; set; }

		[DataMember]
		public string ResponseCode { get; set; }

		[DataMember]
		public string AuthorizationCode { get; set; }

		[DataMember]
		public string PaymentMessage { get; set; }

		[DataMember]
		public string ReferenceNum { get; set; }

		[DataMember]
		public DateTime? HostProcessingDateTime { get; set; }

		[DataMember]
		public DateTime? ResponseImportDateTime { get; set; }

		[DataMember]
		public Guid? OriginalPaymentUniqueId { get; set; }

        [DataMember]
        public Guid? RefundSessionId { get; set; }

        [DataMember]
        public ARPaymentContext Context { get; set; }

		[DataMember]
		public Guid CreationUserUniqueId { get; set; }

        [DataMember]
        public DateTime CreationDate { get; set; }

        [DataMember]
        public Guid? ModificationUserUniqueId { get; set; }

        [DataMember]
        public DateTime? ModificationDate { get; set; }

        [DataMember]
		public DateTime? Deleted { get; set; }

		[DataMember]
		public Guid WorkOrderUniqueId { get; set; }

		/// <summary>
		/// Unlike the invoice's IsRefund, this looks at the sign of Amount alone and ignores
		/// Status.
		/// </summary>
		public bool IsRefund => Amount < decimal.Zero;

		/// <summary>
		/// A payment that references another payment is treated as that payment's void.
		/// </summary>
		public bool IsVoid => OriginalPaymentUniqueId.HasValue;

		/// <summary>
		/// Any status other than these three counts as still pending.
		/// </summary>
		public bool IsProcessed => Status == ARPaymentStatus.Accepted || Status == ARPaymentStatus.Declined || Status == ARPaymentStatus.Error;
	}
}
